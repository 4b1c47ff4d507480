/*
 * Visits the public pages anonymously through Browser and checks their HTML against rows seeded
 * with Db.AddRecipe and the BLL classes. Section cuts a page down to the part between two marker
 * texts, so assertions about a list or sidebar do not match the same title elsewhere on the page.
 * Each test uses Db.Unique names so that it can find its own rows among whatever else the database
 * holds.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 前台各页面，按访客的用法经 HTTP 访问
    /// </summary>
    public class PublicSiteTests
    {
        /// <summary>
        /// Returns html from the first occurrence of from up to, but not including, the first to
        /// after it, with from kept: "a[x]b" with [ and ] gives "[x". A missing from or to makes
        /// IndexOf return -1, and the Substring or IndexOf call then throws, so a missing marker
        /// fails the test.
        /// </summary>
        private static string Section(string html, string from, string to)
        {
            int start = html.IndexOf(from, System.StringComparison.Ordinal);
            return html.Substring(start, html.IndexOf(to, start, System.StringComparison.Ordinal) - start);
        }

        [Fact]
        public void HomePageShowsTheSlideshowAndTheRecommendedRecipes()
        {
            // The slide title carries double quotes so the test can see them escaped as \" inside
            // the script call.
            string slide = Db.Unique("轮播") + "\"老张\"", top = Db.Unique("推荐");
            int slideId = Db.AddRecipe(slide, m => { m.IsIndexPic = true; m.Pic = "images/nopic.jpg"; });
            Db.AddRecipe(top, m => m.IsTop = true);

            string html = new Browser().Get("Default.aspx");
            // The addItem line holds the escaped title, the recipe URL and the picture URL, both
            // URLs rooted at Browser.Root.
            Assert.Contains("PImgPlayer.addItem( \"" + slide.Replace("\"", "\\\"") + "\", \"" + Browser.Root + "spushow.aspx?id=" + slideId + "\", \"" + Browser.Root + "images/nopic.jpg\");", html);
            Assert.Contains(top, Section(html, "推荐食谱", "最新图片"));
            // The slideshow recipe is not recommended, so it must be absent from the part between
            // 推荐食谱 and 最新图片.
            Assert.DoesNotContain(slide, Section(html, "推荐食谱", "最新图片"));
        }

        [Fact]
        public void RecipeListShowsOneCategoryInPages()
        {
            string name = Db.Unique("家常菜");
            int cid = BLL.Spos.SposCategory.Add(new Model.Spos.SposCategory { Name = name });
            string prefix = Db.Unique("list");
            // Eleven recipes share one category: page 1 holds number 11 but not number 1, and page
            // 2 holds number 1 but not number 2.
            for (int i = 1; i <= 11; i++)
                Db.AddRecipe(prefix + "-" + i + "号", m => { m.CategoryIDs = "," + cid + ","; m.CategoryName = name; });
            // A recipe without the category must not appear on either page.
            Db.AddRecipe(prefix + "-other");
            Browser browser = new Browser();

            string first = Section(browser.Get("spulist.aspx?cid=" + cid), "class=\"list\"", "class=\"side\"");
            Assert.Contains(prefix + "-11号", first);
            Assert.DoesNotContain(prefix + "-1号", first);
            Assert.DoesNotContain(prefix + "-other", first);
            string second = Section(browser.Get("spulist.aspx?cid=" + cid + "&page=2"), "class=\"list\"", "class=\"side\"");
            Assert.Contains(prefix + "-1号", second);
            Assert.DoesNotContain(prefix + "-2号", second);
            // List entries show the category name in square brackets.
            Assert.Contains("[" + name + "]", second);
        }

        [Fact]
        public void AllLocalDishesAreTheRecipesWithALocalCategory()
        {
            string local = Db.Unique("地方"), plain = Db.Unique("普通");
            // lid=0 lists every recipe that has any local category; one recipe is seeded with ,1,
            // and the other with none.
            Db.AddRecipe(local, m => m.LocalCategoryIDs = ",1,");
            Db.AddRecipe(plain);
            string html = new Browser().Get("spulist.aspx?lid=0");
            Assert.Contains(local, html);
            Assert.DoesNotContain(plain, html);
        }

        [Fact]
        public void RecipePageCountsViewsAndOneCheckAVisitorAndIsRememberedAsRecent()
        {
            string title = Db.Unique("水煮鱼");
            int id = Db.AddRecipe(title, m => { m.MakeMethods = "<p>先腌鱼片</p>"; m.FitSeason = "冬"; });
            Browser visitor = new Browser();

            string html = visitor.Get("spushow.aspx?id=" + id);
            Assert.Contains("<h1>" + title + "</h1>", html);
            Assert.Contains("先腌鱼片", html);
            Assert.Contains("适合季节：冬", html);
            // Two visits by the same browser raise BrowseHot to 2 but ChkHot only to 1.
            visitor.Get("spushow.aspx?id=" + id);
            Assert.Equal(2, Db.Int("select BrowseHot from Spos where ID=@p0", id));
            Assert.Equal(1, Db.Int("select ChkHot from Spos where ID=@p0", id));

            Browser full = new Browser();
            // The cookRecently cookie is filled with 200 URL-encoded id|title|day entries joined
            // by &, cut to 4000 characters. The page must answer 200 with this full, truncated
            // cookie and still count a check for the new visitor.
            full.Cookies["cookRecently"] = WebUtility.UrlEncode(string.Join("&", Enumerable.Range(1, 200).Select(i => i + "|t" + i + "|2026-12-01"))).Substring(0, 4000);
            full.Get("spushow.aspx?id=" + id);
            Assert.Equal(HttpStatusCode.OK, full.Response.StatusCode);
            Assert.Equal(2, Db.Int("select ChkHot from Spos where ID=@p0", id));

            // The first visitor's recent list on spulist.aspx shows the recipe between 最近浏览 and
            // 推荐食谱.
            Assert.Contains(title, Section(visitor.Get("spulist.aspx"), "最近浏览", "推荐食谱"));
        }

        [Fact]
        public void UnknownRecipeGivesAnEmptyPage()
        {
            Browser browser = new Browser();
            // An ID with no row still answers 200 with an empty title heading.
            string html = browser.Get("spushow.aspx?id=99999999");
            Assert.Equal(HttpStatusCode.OK, browser.Response.StatusCode);
            Assert.Contains("<h1></h1>", html);
        }

        [Fact]
        public void RankingIsOrderedByChecks()
        {
            int low = Db.AddRecipe(Db.Unique("少"));
            int high = Db.AddRecipe(Db.Unique("多"));
            // Counts close to the int maximum put both recipes above any other, and the recipe
            // with more checks must be listed first.
            Db.Scalar("update Spos set ChkHot=@p0 where ID=@p1", 2000000000, low);
            Db.Scalar("update Spos set ChkHot=@p0 where ID=@p1", 2000000001, high);
            string list = Section(new Browser().Get("Sputop.aspx"), "class=\"list\"", "class=\"side\"");
            int highAt = list.IndexOf("spushow.aspx?id=" + high + "\""), lowAt = list.IndexOf("spushow.aspx?id=" + low + "\"");
            Assert.True(highAt >= 0 && lowAt > highAt);
        }

        [Fact]
        public void SearchFindsByTitleWordOrByTag()
        {
            string word = Db.Unique("w"), tag = Db.Unique("tag");
            int byTitle = Db.AddRecipe("麻婆" + word + "豆腐");
            int byTag = Db.AddRecipe(Db.Unique("回锅肉"));
            BLL.Spos.SposTag.Add(new Model.Spos.SposTag { SposID = byTag, TagName = tag });
            Browser browser = new Browser();

            // A search on the title word finds the title match and highlights the word in a red
            // font tag, but it does not find the recipe that has the term only as a tag.
            string html = browser.Get("Search.aspx?t=" + word);
            Assert.Contains("spushow.aspx?id=" + byTitle + "\"", html);
            Assert.Contains("<font color=\"Red\">" + word + "</font>", html);
            Assert.DoesNotContain("spushow.aspx?id=" + byTag + "\"", html);
            html = browser.Get("Search.aspx?t=" + tag);
            Assert.Contains("spushow.aspx?id=" + byTag + "\"", html);
            Assert.DoesNotContain("spushow.aspx?id=" + byTitle + "\"", html);
            // 标题与标签都找到时，推荐食谱中仍只有推荐的
            int topByTitle = Db.AddRecipe(tag + "汤", m => m.IsTop = true), plainByTitle = Db.AddRecipe(tag + "面");
            // The tag term now also matches both new titles, yet the recommended section must
            // still list only the IsTop recipe.
            string recommended = Section(browser.Get("Search.aspx?t=" + tag), "推荐食谱", "点击排行");
            Assert.Contains("spushow.aspx?id=" + topByTitle + "\"", recommended);
            Assert.DoesNotContain("spushow.aspx?id=" + plainByTitle + "\"", recommended);
            // A term that matches nothing leaves the list without any recipe links.
            Assert.DoesNotContain("spushow.aspx?id=", Section(browser.Get("Search.aspx?t=" + Db.Unique("none")), "class=\"list\"", "class=\"side\""));
            // A backslash followed by an apostrophe in the search term must not break the page.
            browser.Get("Search.aspx?t=%5C%27");
            Assert.Equal(HttpStatusCode.OK, browser.Response.StatusCode);
        }

        [Fact]
        public void IngredientListAndPageShowAnIngredient()
        {
            string type = Db.Unique("水产"), name = Db.Unique("鲈鱼");
            int typeId = BLL.Spos.SposStuffType.Add(new Model.Spos.SposStuffType { Name = type });
            // The row is inserted by SQL with empty strings in the text columns that this test
            // does not check.
            int id = Db.Int("insert into SposStuff(SposStuffTypeID,Name,NickName,Content,NutritionalAnalysis,RelatedGroups,Tips,GramsFood,Pic) values (@p0,@p1,'花鲈','肉质细嫩','','','100克','',''); select last_insert_id()", typeId, name);
            Browser browser = new Browser();

            string list = browser.Get("stufflist.aspx");
            // The list groups ingredients under their type heading, with the link immediately
            // after the closing h3 apart from whitespace.
            Assert.Matches(type + "</h3>\\s*<a href=\"stuffshow.aspx\\?id=" + id + "\">" + name + "</a>", list);
            string html = browser.Get("stuffshow.aspx?id=" + id);
            Assert.Contains("<h1>" + name + "</h1>", html);
            Assert.Contains("别名：花鲈", html);
            Assert.Contains("肉质细嫩", html);
        }

        [Fact]
        public void ArticleListShowsAnArticle()
        {
            string title = Db.Unique("饮食资讯");
            // Tags are stripped from the preview, so 多喝水 is followed directly by the 236
            // full-width stops and the div closes right after them; 少吃盐, which comes after the
            // stops, is cut off.
            string cut = new string('。', 236);
            BLL.Article.SposArticle.Add(new Model.Article.SposArticle { Title = title, Content = "<p>多喝水</p>" + cut + "<span style=\"color:red\">少吃盐</span>", CreateDT = System.DateTime.Now, UpdateDT = System.DateTime.Now });
            string html = new Browser().Get("atllist.aspx");
            Assert.Contains("<strong>" + title + "</strong>", html);
            Assert.Contains("多喝水" + cut + "</div>", html);
        }

        [Fact]
        public void SiteMapListsEachKindOfCategory()
        {
            string name = Db.Unique("分类");
            int cid = BLL.Spos.SposCategory.Add(new Model.Spos.SposCategory { Name = name + "c" });
            int lid = BLL.Spos.SposLocalCategory.Add(new Model.Spos.SposLocalCategory { Name = name + "l" });
            int fid = BLL.Spos.SposFunctionCategory.Add(new Model.Spos.SposFunctionCategory { Name = name + "f" });
            int oid = BLL.Spos.SposOtherCategory.Add(new Model.Spos.SposOtherCategory { Name = name + "o" });
            string html = new Browser().Get("map.aspx");
            // Each kind of category links to spulist.aspx with its own parameter: cid, lid, fid or
            // oid.
            Assert.Contains("spulist.aspx?cid=" + cid + "\">" + name + "c<", html);
            Assert.Contains("spulist.aspx?lid=" + lid + "\">" + name + "l<", html);
            Assert.Contains("spulist.aspx?fid=" + fid + "\">" + name + "f<", html);
            Assert.Contains("spulist.aspx?oid=" + oid + "\">" + name + "o<", html);
        }

        [Fact]
        public void LinkApplicationIsSavedAsNotVisible()
        {
            string name = Db.Unique("美食站");
            Browser browser = new Browser();
            browser.Get("sitelinksreg.aspx?from=Tom's");
            string html = browser.Submit("btnSubmit", new System.Collections.Generic.Dictionary<string, string>
            {
                { "txtSiteName", name }, { "txtSiteURL", "http://example.org/" }, { "txtSiteDesc", "菜谱大全" }, { "cbxIsPic", "on" }
            });
            Assert.Contains("添加成功", html);
            Assert.Contains("window.location.replace('" + Browser.Root + "sitelinksreg.aspx?from=Tom\\u0027s')", html);
            // An application is saved with IsVisible 0 even though the visitor posts no visibility
            // field, while the ticked cbxIsPic sets IsPic to 1.
            Assert.Equal(0, Db.Int("select IsVisible from SiteLinks where SiteName=@p0", name));
            Assert.Equal(1, Db.Int("select IsPic from SiteLinks where SiteName=@p0", name));
            Assert.Equal("http://example.org/", Db.Scalar("select SiteURL from SiteLinks where SiteName=@p0", name));
        }
    }
}
