// 站点公用脚本：顶部搜索框
function goSearch(inputId) {
    var t = document.getElementById(inputId).value.replace(/^\s+|\s+$/g, "");
    if (t.length > 0) location.href = "Search.aspx?t=" + encodeURIComponent(t);
    return false;
}
