// 首页图片轮播：addItem 加入图片，init 在指定的图片与文字元素中轮流显示
var PImgPlayer = {
    items: [],
    index: 0,
    addItem: function (title, link, picture) {
        this.items.push({ title: title, link: link, picture: picture });
    },
    init: function (pictureElementId, textElementId, width, height) {
        var player = this;
        var start = function () {
            var pic = document.getElementById(pictureElementId), text = document.getElementById(textElementId);
            if (!pic || player.items.length == 0) return;
            var show = function () {
                var item = player.items[player.index];
                pic.innerHTML = '<a href="' + item.link + '"><img src="' + item.picture + '" width="' + width + '" height="' + height + '" alt="" /></a>';
                text.innerHTML = '<a href="' + item.link + '">' + item.title + '</a>';
                player.index = (player.index + 1) % player.items.length;
            };
            show();
            setInterval(show, 4000);
        };
        if (document.readyState == "loading") document.addEventListener("DOMContentLoaded", start);
        else start();
    }
};
