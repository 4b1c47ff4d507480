/*
 * Checks the Ajax category lookup as an anonymous visitor, and checks that the not-found page
 * answers with a 404 status.
 */
using System.Net;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 分类查询 Ajax/TagAjax.aspx 与 404 页
    /// </summary>
    public class AjaxAndNotFoundTests
    {
        [Fact]
        public void TagAjaxListsTheCategoriesWhoseNameContainsT()
        {
            // The unique token sits at the end of one name and the start of the other, so both
            // must match a contains search.
            string token = Db.Unique("t");
            int first = BLL.Spos.SposCategory.Add(new Model.Spos.SposCategory { Name = "川菜" + token });
            int second = BLL.Spos.SposCategory.Add(new Model.Spos.SposCategory { Name = token + "粤菜" });
            Browser browser = new Browser();

            string xml = browser.Get("Ajax/TagAjax.aspx?t=" + token);
            Assert.Equal("text/xml", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Contains("川菜" + token, xml);
            // Carriage returns are removed so that the ID element matches whether the XML uses
            // CRLF or LF line breaks.
            Assert.Contains("<ID>\n" + first + "\n</ID>", xml.Replace("\r", ""));
            Assert.Contains(token + "粤菜", xml);
            Assert.Contains("<ID>\n" + second + "\n</ID>", xml.Replace("\r", ""));

            // A blank term returns no Category element.
            Assert.DoesNotContain("<Category>", browser.Get("Ajax/TagAjax.aspx?t=%20"));
            // A backslash followed by an apostrophe in t must still get a 200 answer.
            browser.Get("Ajax/TagAjax.aspx?t=%5C%27");
            Assert.Equal(HttpStatusCode.OK, browser.Response.StatusCode);
        }

        [Fact]
        public void NotFoundPageAnswers404()
        {
            Browser browser = new Browser();
            browser.Get("_04.aspx");
            Assert.Equal(HttpStatusCode.NotFound, browser.Response.StatusCode);
        }
    }
}
