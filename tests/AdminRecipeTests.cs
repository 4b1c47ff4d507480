/*
 * Covers the admin recipe and article pages: adding, editing, finding and deleting recipes with
 * checkbox categories and tags, uploading pictures with a second reduced copy, the ingredient
 * picker dialog, and article tags. Checkbox-list fields are posted under the generated names that
 * Item finds in the page HTML. Pictures are built in memory by Jpeg, so the upload tests need no
 * files of their own. Each test creates uniquely named data, and files written by uploads are
 * either removed through the page or checked to be absent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 后台的食谱与资讯：列表、添加修改、标签、原料选择、图片
    /// </summary>
    public class AdminRecipeTests
    {
        /// <summary>
        /// 复选框列表中值为 value 的那一项的名称
        /// </summary>
        private static string Item(Browser browser, string list, object value)
        {
            // Returns the name of the input whose name is list$N and whose value attribute equals
            // value: for ddlCategory and 12, a tag with name="ddlCategory$3" and value="12" gives
            // ddlCategory$3. The name must come before value in the same tag, and when nothing
            // matches the failed Match yields an empty string.
            return Regex.Match(browser.Html, "name=\"(" + list + "\\$\\d+)\"[^>]*value=\"" + value + "\"").Groups[1].Value;
        }

        /// <summary>
        /// Builds a solid-colour JPEG of the given size in memory, so each test controls the source
        /// dimensions.
        /// </summary>
        private static byte[] Jpeg(int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                // The Graphics is disposed before Save, so the fill is complete when the bitmap is
                // encoded.
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.SteelBlue);
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        [Fact]
        public void RecipeIsAddedEditedFoundAndDeleted()
        {
            string c1 = Db.Unique("汤"), c2 = Db.Unique("素");
            // Two categories are added through BLL so that their IDs can be ticked in the checkbox
            // list by value.
            int id1 = BLL.Spos.SposCategory.Add(new Model.Spos.SposCategory { Name = c1 });
            int id2 = BLL.Spos.SposCategory.Add(new Model.Spos.SposCategory { Name = c2 });
            string title = Db.Unique("番茄蛋汤");
            Browser browser = Browser.SignIn();
            browser.Get("Admin/SposAdd.aspx");
            // Categories and season are checkbox items posted as on under their generated names;
            // the tags go as one comma-separated string with a space after the comma.
            browser.Submit("btnSubmit", new Dictionary<string, string>
            {
                { "txtTitle", title }, { Item(browser, "ddlCategory", id1), "on" }, { Item(browser, "ddlCategory", id2), "on" },
                { Item(browser, "ddlFitSeason", "夏"), "on" }, { "txtSposTag", "清淡, 快手菜" }, { "txtAuthor", "张三" },
                { "txtMakeMethods", "<p>番茄切块</p>" }, { "txtTogethersSposStuffIDs", "番茄2个" }
            });
            Assert.Contains("添加食谱成功", browser.Html);
            int id = Db.Int("select ID from Spos where Title=@p0", title);
            Model.Spos.Spos saved = BLL.Spos.Spos.GetModel(id);
            // CategoryIDs is stored wrapped in commas, e.g. ,5,6, for IDs 5 and 6, while
            // CategoryName joins the names with plain commas.
            Assert.Equal("," + id1 + "," + id2 + ",", saved.CategoryIDs);
            Assert.Equal(c1 + "," + c2, saved.CategoryName);
            Assert.Equal("夏", saved.FitSeason);
            Assert.Equal("<p>番茄切块</p>", saved.MakeMethods);
            Assert.Equal("番茄2个", saved.TogethersSposStuffIDs);
            // The tag text is split on the comma and trimmed, so "清淡, 快手菜" gives exactly these two
            // tags in this order.
            Assert.Equal(new[] { "清淡", "快手菜" }, BLL.Spos.SposTag.GetModelList("SposID=" + id).ConvertAll(t => t.TagName));
            // The user ID set on add is kept to check that editing does not replace it.
            int author = saved.UserID;

            browser.Get("Admin/SposAdd.aspx?id=" + id + "&p=1");
            // The edit page must tick the second category: the regex takes that item's whole input
            // tag and looks for checked within it.
            Assert.Contains("checked=\"checked\"", Regex.Match(browser.Html, "<input[^>]*name=\"" + Regex.Escape(Item(browser, "ddlCategory", id2)) + "\"[^>]*>").Value);
            Assert.Contains("清淡", browser.Html);
            // Only the title is posted on edit; author, owner and season must come back unchanged.
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtTitle", title + "改" } });
            Assert.Contains("修改食谱成功", browser.Html);
            saved = BLL.Spos.Spos.GetModel(id);
            Assert.Equal(title + "改", saved.Title);
            Assert.Equal("张三", saved.Author);
            Assert.Equal(author, saved.UserID);
            Assert.Equal("夏", saved.FitSeason);

            browser.Get("Admin/Spos.aspx?t=" + System.Uri.EscapeDataString(title));
            Assert.Contains("SposAdd.aspx?id=" + id + "&amp;p=1", browser.Html);
            // The search highlights the original title inside the edited one, leaving the 改 suffix
            // outside the font tag.
            Assert.Contains("<font color='red'>" + title + "</font>改", browser.Html);
            browser.Submit(browser.PostBackTarget("SposAdd.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Contains("删除食谱成功", browser.Html);
            Assert.Null(BLL.Spos.Spos.GetModel(id));
        }

        [Fact]
        public void PictureUploadWritesTheMarkedPictureAndThumbnailAndRemovalDeletesThem()
        {
            byte[] original = Jpeg(400, 300);
            Browser browser = Browser.SignIn();
            browser.Get("Admin/SposAdd.aspx");
            // With cbxSY and cbxSLT ticked, the stored picture must differ from the upload and a
            // second file must be exactly txtSLTW by txtSLTH, here 120 by 90.
            browser.Submit("lbtnUpdatePic", new Dictionary<string, string> { { "cbxSY", "on" }, { "txtSYFont", "Norvalin" }, { "cbxSLT", "on" }, { "txtSLTW", "120" }, { "txtSLTH", "90" } },
                "File1", "dish.jpg", "image/jpeg", original);
            Assert.Contains("上传文件成功", browser.Html);
            string pic = browser.Value("txtPic");
            Assert.Matches("^file/spu/Pic/Max/\\d{12}\\.jpg$", pic);
            // The second file's path is the picture path with /Max/ replaced by /Min/.
            string max = Path.Combine(Browser.SiteFolder, pic), min = Path.Combine(Browser.SiteFolder, pic.Replace("/Max/", "/Min/"));
            Assert.NotEqual(original, File.ReadAllBytes(max));
            // Image.FromFile keeps the file open, so the using block releases it before the page
            // is asked to delete it.
            using (Image thumb = Image.FromFile(min)) Assert.Equal(new Size(120, 90), thumb.Size);

            // Submitting imgPic removes both files and clears txtPic.
            browser.Submit("imgPic");
            Assert.False(File.Exists(max));
            Assert.False(File.Exists(min));
            Assert.Equal("", browser.Value("txtPic"));

            // An upload is refused both for a text type and for a .txt name carrying image bytes,
            // and no .txt file may be left in the picture folder.
            browser.Submit("lbtnUpdatePic", null, "File1", "notes.txt", "text/plain", new byte[] { 65, 66 });
            Assert.Contains("请选择图片文件", browser.Html);
            Assert.Equal("", browser.Value("txtPic"));
            browser.Submit("lbtnUpdatePic", null, "File1", "dish.txt", "image/jpeg", original);
            Assert.Contains("请选择图片文件", browser.Html);
            Assert.Equal("", browser.Value("txtPic"));
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(max), "*.txt"));
        }

        [Fact]
        public void IngredientDialogReturnsTheTickedIngredientsWithTheirAmounts()
        {
            int typeId = BLL.Spos.SposStuffType.Add(new Model.Spos.SposStuffType { Name = Db.Unique("肉类") });
            string pork = Db.Unique("猪肉"), beef = Db.Unique("牛肉");
            Db.Scalar("insert into SposStuff(SposStuffTypeID,Name) values (@p0,@p1),(@p0,@p2)", typeId, pork, beef);
            Browser browser = Browser.SignIn();
            // The s parameter seeds txtText with the ingredients already chosen.
            browser.Get("Admin/SposStuffSelect.aspx?s=" + System.Uri.EscapeDataString("盐5克"));
            Assert.Equal("盐5克", browser.Value("txtText"));

            browser.Submit("btnLoad", new Dictionary<string, string> { { "ddlSposStuffType", typeId.ToString() } });
            // The pork checkbox name is taken from the HTML by its label; its amount box has the
            // same name with txtNum in place of cbxSposStuff.
            string porkBox = Regex.Match(browser.Html, "name=\"([^\"]*cbxSposStuff)\"[^>]*/><label[^>]*>" + pork + "<").Groups[1].Value;
            Assert.Contains(beef, browser.Html);
            browser.Submit("btnAdd", new Dictionary<string, string> { { porkBox, "on" }, { porkBox.Replace("cbxSposStuff", "txtNum"), "200克" } });
            // btnAdd appends the ticked name and its amount after a comma: 盐5克 plus pork with 200克
            // gives 盐5克,<pork>200克.
            Assert.Equal("盐5克," + pork + "200克", browser.Value("txtText"));

            browser.Submit("btnSubmit");
            // btnSubmit hands the text back to the opener through setDialogValue and closes the
            // window.
            Assert.Contains("window.opener.setDialogValue('盐5克," + pork + "200克');", browser.Html);
            Assert.Contains("window.close();", browser.Html);
        }

        [Fact]
        public void ArticleIsAddedEditedItsTickedTagDeletedAndTheArticleDeleted()
        {
            int category = BLL.Article.SposArticleCategory.Add(new Model.Article.SposArticleCategory { Name = Db.Unique("养生") });
            string title = Db.Unique("春季饮食");
            Browser browser = Browser.SignIn();
            browser.Get("Admin/SposArticleAdd.aspx");
            // The article page refuses a .txt name in the same way as the recipe page.
            browser.Submit("lbtnUpdatePic", null, "File1", "spring.txt", "image/jpeg", Jpeg(40, 30));
            Assert.Contains("请选择图片文件", browser.Html);
            Assert.Equal("", browser.Value("txtPic"));
            browser.Submit("btnSubmit", new Dictionary<string, string>
            {
                { "txtTitle", title }, { "ddlCategoryID", category.ToString() }, { "txtSposTag", "春季,饮食" }, { "txtContent", "<p>多吃蔬菜</p>" }
            });
            Assert.Contains("添加资讯成功", browser.Html);
            int id = Db.Int("select ID from SposArticle where Title=@p0", title);
            Assert.Equal(category, BLL.Article.SposArticle.GetModel(id).CategoryID);
            // The comma-separated tag field gives two SposArticleTag rows.
            Assert.Equal(2, BLL.Article.SposArticleTag.GetModelList("SposArticleID=" + id).Count);

            browser.Get("Admin/SposArticleAdd.aspx?id=" + id + "&p=1");
            // The delete box for the 春季 tag is found by its label, and lblDeleteTag removes only
            // that tag at once, before the article is saved again.
            string springBox = Regex.Match(browser.Html, "name=\"([^\"]*cbxDel)\"[^>]*/><label[^>]*>春季<").Groups[1].Value;
            browser.Submit("lblDeleteTag", new Dictionary<string, string> { { springBox, "on" } });
            Assert.Equal(new[] { "饮食" }, BLL.Article.SposArticleTag.GetModelList("SposArticleID=" + id).ConvertAll(t => t.TagName));
            Assert.DoesNotContain(">春季<", browser.Html);
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtTitle", title + "改" } });
            Assert.Contains("修改资讯成功", browser.Html);
            Assert.Equal(title + "改", BLL.Article.SposArticle.GetModel(id).Title);
            // Content is not posted on edit and must stay as it was added.
            Assert.Equal("<p>多吃蔬菜</p>", BLL.Article.SposArticle.GetModel(id).Content);

            browser.Get("Admin/SposArticle.aspx?t=" + System.Uri.EscapeDataString(title));
            browser.Submit(browser.PostBackTarget("SposArticleAdd.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Contains("删除资讯成功", browser.Html);
            Assert.Null(BLL.Article.SposArticle.GetModel(id));
        }
    }
}
