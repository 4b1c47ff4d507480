/*
 * Exercises the admin pages for nutrients and their two-level types, ingredient types, ingredients
 * and friendly links, mixing browser postbacks with direct checks through the BLL models and raw
 * SQL. Uploads use the site's own nopic.jpg bytes as the picture, and each uploaded file is
 * deleted from the site folder once it has been checked. The nutrient test empties
 * SposNutritionType first, so it changes data shared with any other test that uses that table.
 */
using System.Collections.Generic;
using System.IO;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 后台的营养素及其分类、食材及其分类、友情链接
    /// </summary>
    public class AdminNutritionStuffLinkTests
    {
        /// <summary>
        /// Read once for the class from the site folder; the stored upload is later compared byte
        /// for byte with this content.
        /// </summary>
        private static readonly byte[] Picture = File.ReadAllBytes(Path.Combine(Browser.SiteFolder, "images/nopic.jpg"));

        [Fact]
        public void NutrientIsSavedUnderAChildTypeShownWithItsPathEditedAndDeleted()
        {
            string top = Db.Unique("维生素"), child = Db.Unique("B族"), name = Db.Unique("叶酸");
            Browser browser = Browser.SignIn();
            // Clearing every nutrient type before opening the add page checks that the page still
            // answers 200 when there are no types to list.
            Db.Scalar("delete from SposNutritionType");
            browser.Get("Admin/SposNutritionAdd.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, browser.Response.StatusCode);
            browser.Get("Admin/SposNutritionTypeAdd.aspx");
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", top } });
            // ParentID=0 picks out the top-level row that the first add created.
            int topId = Db.Int("select ID from SposNutritionType where Name=@p0 and ParentID=0", top);
            browser.Get("Admin/SposNutritionTypeAdd.aspx");
            // Posting ddlParentID before btnSubmit makes the second add a child of topId.
            browser.Submit("ddlParentID", new Dictionary<string, string> { { "ddlParentID", topId.ToString() } });
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", child } });
            int childId = Db.Int("select ID from SposNutritionType where Name=@p0 and ParentID=@p1", child, topId);

            browser.Get("Admin/SposNutritionAdd.aspx");
            browser.Submit("ddlParentID", new Dictionary<string, string> { { "ddlParentID", topId.ToString() } });
            browser.Submit("ddlParentID2", new Dictionary<string, string> { { "ddlParentID2", childId.ToString() } });
            // A .txt name is refused even with an image content type and real JPEG bytes, and only
            // the name differs from the accepted upload, so the refusal rests on the file name;
            // txtPic stays empty.
            browser.Submit("lbtnUpdatePic", null, "File1", "folate.txt", "image/jpeg", Picture);
            Assert.Contains("请选择图片文件", browser.Html);
            Assert.Equal("", browser.Value("txtPic"));
            browser.Submit("lbtnUpdatePic", null, "File1", "folate.jpg", "image/jpeg", Picture);
            Assert.Contains("上传文件成功", browser.Html);
            string pic = browser.Value("txtPic");
            // The stored path is file/nut/Pic/ plus twelve digits and the extension of the
            // uploaded name, and the file on disk must equal the uploaded bytes unchanged.
            Assert.Matches("^file/nut/Pic/\\d{12}\\.jpg$", pic);
            Assert.Equal(Picture, File.ReadAllBytes(Path.Combine(Browser.SiteFolder, pic)));
            // Only the name and food sources go with the save; the type and picture come from the
            // earlier postbacks held in the page.
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name }, { "txtFoodSources", "绿叶蔬菜" } });
            Assert.Contains("添加食谱营养素成功", browser.Html);
            int id = Db.Int("select ID from SposNutrition where Name=@p0", name);
            Model.Spos.SposNutrition saved = BLL.Spos.SposNutrition.GetModel(id);
            Assert.Equal(childId, saved.SposNutritionTypeID);
            Assert.Equal(pic, saved.Pic);
            Assert.Equal("绿叶蔬菜", saved.FoodSources);
            File.Delete(Path.Combine(Browser.SiteFolder, pic));

            browser.Get("Admin/SposNutrition.aspx?t=" + System.Uri.EscapeDataString(name));
            // The list shows the type path as top&gt;child, with the > HTML-escaped.
            Assert.Contains("<td>" + top + "&gt;" + child + "</td>", browser.Html);

            // CreateDT is set to a fixed value directly in the database so the edit can be shown
            // to leave it untouched.
            Db.Scalar("update SposNutrition set CreateDT='2026-01-01 08:00:00' where ID=@p0", id);
            browser.Get("Admin/SposNutritionAdd.aspx?id=" + id + "&p=1");
            Assert.Equal(name, browser.Value("txtName"));
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name + "改" } });
            Assert.Contains("修改食谱营养素成功", browser.Html);
            Assert.Equal(name + "改", BLL.Spos.SposNutrition.GetModel(id).Name);
            Assert.Equal(new System.DateTime(2026, 1, 1, 8, 0, 0), BLL.Spos.SposNutrition.GetModel(id).CreateDT);
            Assert.Equal(childId, BLL.Spos.SposNutrition.GetModel(id).SposNutritionTypeID);

            browser.Get("Admin/SposNutritionType.aspx?t=" + System.Uri.EscapeDataString(child));
            // Deleting the child type does not remove the nutrient that uses it.
            browser.Submit(browser.PostBackTarget("SposNutritionTypeAdd.aspx?id=" + childId + "&amp;", "lbtnDelete"));
            Assert.Null(BLL.Spos.SposNutritionType.GetModel(childId));
            browser.Get("Admin/SposNutrition.aspx?t=" + System.Uri.EscapeDataString(name));
            // With its type gone, the nutrient's row shows an empty type cell instead of failing.
            Assert.Contains("<td>&nbsp;</td>", browser.Html);
            browser.Submit(browser.PostBackTarget("SposNutritionAdd.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Null(BLL.Spos.SposNutrition.GetModel(id));
        }

        [Fact]
        public void IngredientTypeIsAddedListedEditedAndDeleted()
        {
            string name = Db.Unique("菌菇");
            Browser browser = Browser.SignIn();
            browser.Get("Admin/SposStuffTypeAdd.aspx");
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name } });
            Assert.Contains("添加食谱原料分类成功", browser.Html);
            int id = Db.Int("select ID from SposStuffType where Name=@p0", name);
            // btnBreak returns to the list page, which must already link to the new type's edit
            // page.
            browser.Submit("btnBreak");
            Assert.Equal("Admin/SposStuffType.aspx", browser.Path);
            Assert.Contains("SposStuffTypeAdd.aspx?id=" + id + "&amp;", browser.Html);

            browser.Get("Admin/SposStuffTypeAdd.aspx?id=" + id + "&p=1");
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name + "类" } });
            Assert.Equal(name + "类", BLL.Spos.SposStuffType.GetModel(id).Name);

            // The child is created through BLL, not the page, with the type about to be deleted as
            // its ParentID.
            int child = BLL.Spos.SposStuffType.Add(new Model.Spos.SposStuffType { Name = name + "子", ParentID = id });
            browser.Get("Admin/SposStuffType.aspx");
            Assert.Contains("<td>" + name + "类</td>", browser.Html);
            browser.Submit(browser.PostBackTarget("SposStuffTypeAdd.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Contains("删除食谱原料分类成功", browser.Html);
            Assert.Null(BLL.Spos.SposStuffType.GetModel(id));
            // 上级分类已删除的分类仍能打开修改
            browser.Get("Admin/SposStuffTypeAdd.aspx?id=" + child);
            Assert.Equal(name + "子", browser.Value("txtName"));
        }

        [Fact]
        public void IngredientListFindsAndDeletesAndTheIngredientPageSavesANutrientWithItsPicture()
        {
            string stuff = Db.Unique("香菇");
            // SposStuffTypeID 0 puts the ingredient under no type; the list search must still find
            // and highlight it.
            int id = Db.Int("insert into SposStuff(SposStuffTypeID,Name,SortID) values (0,@p0,1); select last_insert_id()", stuff);
            Browser browser = Browser.SignIn();
            browser.Get("Admin/SposStuff.aspx?t=" + System.Uri.EscapeDataString(stuff));
            Assert.Contains("<font color='red'>" + stuff + "</font>", browser.Html);
            browser.Submit(browser.PostBackTarget("SposStuffAdd.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Null(BLL.Spos.SposStuff.GetModel(id));

            string name = Db.Unique("膳食纤维");
            browser.Get("Admin/SposStuffAdd.aspx");
            // On the ingredient add page the upload goes to file/stuff/Pic and keeps the .png from
            // the file name even though the bytes are JPEG.
            browser.Submit("lbtnUpdatePic", null, "File1", "fibre.png", "image/png", Picture);
            string pic = browser.Value("txtPic");
            Assert.Matches("^file/stuff/Pic/\\d{12}\\.png$", pic);
            Assert.True(File.Exists(Path.Combine(Browser.SiteFolder, pic)));
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name } });
            // The saved picture is read back from SposNutrition by name, so the save on this page
            // is checked to write a SposNutrition row with that path.
            Assert.Equal(pic, Db.Scalar("select Pic from SposNutrition where Name=@p0", name));
            File.Delete(Path.Combine(Browser.SiteFolder, pic));
        }

        [Fact]
        public void LinkIsAddedVisibleWithAPictureFoundEditedAndDeleted()
        {
            string name = Db.Unique("美食论坛");
            Browser browser = Browser.SignIn();
            browser.Get("Admin/sitelinksAdd.aspx");
            // Both flags are posted as the strings True and False used as dropdown values.
            browser.Submit("btnSubmit", new Dictionary<string, string>
            {
                { "txtSiteName", name }, { "txtSiteURL", "http://example.net/" }, { "txtSiteLogo", "images/nopic.jpg" }, { "ddlIsPic", "True" }, { "ddlIsVisible", "True" }
            });
            Assert.Contains("添加友情链接成功", browser.Html);
            int id = Db.Int("select ID from SiteLinks where SiteName=@p0", name);
            Model.SiteLinks.SiteLinks link = BLL.SiteLinks.SiteLinks.GetModel(id);
            Assert.True(link.IsPic && link.IsVisible);
            // An anonymous Browser must see the visible picture link on the home page as an img
            // with the logo path and the site name as alt text.
            Assert.Contains("<img src=\"images/nopic.jpg\" alt=\"" + name + "\"", new Browser().Get("Default.aspx"));

            browser.Get("Admin/sitelinks.aspx?t=" + System.Uri.EscapeDataString(name));
            Assert.Contains("sitelinksAdd.aspx?id=" + id + "&amp;", browser.Html);
            browser.Get("Admin/sitelinksAdd.aspx?id=" + id + "&p=1");
            Assert.Equal("True", browser.Value("ddlIsPic"));
            // The edit posts only the name and visibility; IsPic must keep the True it got when
            // added.
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtSiteName", name + "网" }, { "ddlIsVisible", "False" } });
            link = BLL.SiteLinks.SiteLinks.GetModel(id);
            Assert.Equal(name + "网", link.SiteName);
            Assert.True(link.IsPic);
            Assert.False(link.IsVisible);

            browser.Get("Admin/sitelinks.aspx?t=" + System.Uri.EscapeDataString(name));
            // The delete link is found beside this link's edit URL in the filtered list.
            browser.Submit(browser.PostBackTarget("sitelinksAdd.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Contains("删除友情链接成功", browser.Html);
            Assert.Null(BLL.SiteLinks.SiteLinks.GetModel(id));
        }
    }
}
