/*
 * Drives the admin add, edit, search and delete pages of five category tables through a signed-in
 * Browser, seeding parent rows with Db and checking the database after each step. The theory's
 * table name is concatenated into both the SQL and the page paths, so each InlineData row must
 * name a table that also has matching Admin pages. Each run creates uniquely named rows and
 * deletes only the third-level category it added, leaving its two parents in place.
 */
using System.Collections.Generic;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 后台五种分类：在两级上级之下添加、修改、按名称查找、删除
    /// </summary>
    public class AdminCategoryTests
    {
        /// <summary>
        /// The two flags in each row say whether the page has a main-category dropdown, checked
        /// against CategoryID, and a type field, checked against TypeID; SposArticleCategory has
        /// neither.
        /// </summary>
        [Theory]
        [InlineData("SposCategory", false, true)]
        [InlineData("SposLocalCategory", true, true)]
        [InlineData("SposFunctionCategory", true, true)]
        [InlineData("SposOtherCategory", true, true)]
        [InlineData("SposArticleCategory", false, false)]
        public void CategoryIsAddedUnderTwoLevelsEditedFoundAndDeleted(string table, bool mainCategory, bool typed)
        {
            // Two parent levels are seeded directly so the add page's dropdowns have a known top
            // and second entry; last_insert_id in the same command returns the new ID.
            int top = Db.Int("insert into " + table + "(ParentID,Name,SortID) values (0,@p0,1); select last_insert_id()", Db.Unique("一级"));
            int second = Db.Int("insert into " + table + "(ParentID,Name,SortID) values (@p0,@p1,1); select last_insert_id()", top, Db.Unique("二级"));
            // The main category always goes into SposCategory, whatever table is under test; when
            // the flag is off main stays 0 and is never posted.
            int main = mainCategory ? Db.Int("insert into SposCategory(ParentID,Name,SortID) values (0,@p0,1); select last_insert_id()", Db.Unique("主分类")) : 0;
            string name = Db.Unique("三级");
            Browser browser = Browser.SignIn();

            browser.Get("Admin/" + table + "Add.aspx");
            // ddlParentID2 is posted only after the ddlParentID postback has returned, so the page
            // has rebuilt its form with the top selection before the second level is chosen.
            browser.Submit("ddlParentID", new Dictionary<string, string> { { "ddlParentID", top.ToString() } });
            browser.Submit("ddlParentID2", new Dictionary<string, string> { { "ddlParentID2", second.ToString() } });
            Dictionary<string, string> values = new Dictionary<string, string> { { "txtName", name } };
            if (typed)
            {
                // Posting -1 in ddlTypeID is its own postback before the save; the free-text
                // txtTypeID then carries the 7 that the row's TypeID is checked for.
                browser.Submit("ddlTypeID", new Dictionary<string, string> { { "ddlTypeID", "-1" } });
                values["txtTypeID"] = "7";
            }
            if (mainCategory) values["ddlMCategory"] = main.ToString();
            browser.Submit("btnSubmit", values);
            Assert.Contains("成功", browser.Html);
            // The unique name lets the new row be found without knowing which ID the page
            // assigned.
            int id = Db.Int("select ID from " + table + " where Name=@p0", name);
            Assert.Equal(second, Db.Int("select ParentID from " + table + " where ID=@p0", id));
            if (typed) Assert.Equal(7, Db.Int("select TypeID from " + table + " where ID=@p0", id));
            if (mainCategory) Assert.Equal(main, Db.Int("select CategoryID from " + table + " where ID=@p0", id));

            browser.Get("Admin/" + table + "Add.aspx?id=" + id + "&p=1");
            Assert.Equal(name, browser.Value("txtName"));
            // The edited name adds an ampersand and a backslash for the later search check; only
            // txtName is posted, so ParentID and TypeID must survive the edit unchanged.
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name + "&\\改" } });
            // The pattern allows any text without quotes between 修改 and 分类成功, because each table's
            // message names its own kind of category.
            Assert.Matches("修改[^'\"]*分类成功", browser.Html);
            Assert.Equal(name + "&\\改", Db.Scalar("select Name from " + table + " where ID=@p0", id));
            Assert.Equal(second, Db.Int("select ParentID from " + table + " where ID=@p0", id));
            if (typed) Assert.Equal(7, Db.Int("select TypeID from " + table + " where ID=@p0", id));

            // Searching for the name plus & must highlight exactly that prefix: for a name N the
            // page shows <font color='red'>N&amp;</font>\改, with the matched part HTML-escaped and
            // the rest left as typed.
            browser.Get("Admin/" + table + ".aspx?t=" + System.Uri.EscapeDataString(name + "&"));
            Assert.Contains("<font color='red'>" + name + "&amp;</font>\\改", browser.Html);
            // PostBackTarget picks the delete link beside this row's edit URL, written with &amp;
            // as it appears in the HTML, so only the new category is deleted.
            browser.Submit(browser.PostBackTarget(table + "Add.aspx?id=" + id + "&amp;", "lbtnDelete"));
            Assert.Matches("删除[^'\"]*分类成功", browser.Html);
            Assert.Equal(0, Db.Int("select count(*) from " + table + " where ID=@p0", id));
        }

        [Fact]
        public void LocalCategoryOfMainCategoryOneIsInThePublicMenu()
        {
            Db.Scalar("insert ignore into SposCategory(ID,ParentID,Name,SortID) values (1,0,'家常菜',1)");
            string name = Db.Unique("湘菜");
            Browser browser = Browser.SignIn();
            browser.Get("Admin/SposLocalCategoryAdd.aspx");
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtName", name }, { "txtNickName", "湖南菜" }, { "ddlMCategory", "1" } });
            int id = Db.Int("select ID from SposLocalCategory where Name=@p0", name);

            string menu = new Browser().Get("Default.aspx");
            Assert.Contains("spulist.aspx?lid=" + id + "\" title=\"" + name + "(湖南菜)\"", menu);
        }
    }
}
