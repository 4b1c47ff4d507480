/*
 * Checks how DataAgent.getRecentlydt turns the recently viewed cookie into table rows. Each test
 * builds a raw cookie string and hands it to Read, which runs CookieReader in a throwaway
 * application domain. CookieReader fakes a request that carries the cookie, installs it as the
 * current context and returns the table. The assertions fix the format: entries are split by '&'
 * and fields by '|', with the first field as ID, the last as CDate and everything between as
 * Title.
 */
using System;
using System.IO;
using System.Web;
using Norvalin.WebUI.Common;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// DataAgent.getRecentlydt 读取最近浏览的 Cookie
    /// </summary>
    public class RecentlyViewedTests
    {
        private static System.Data.DataTable Read(string cookie)
        {
            // System.Web 一旦在本应用域中启用，ConfigurationManager 就改读站点配置，
            // 其后的数据库测试便找不到连接字符串，所以在单独的应用域中读取
            AppDomain domain = AppDomain.CreateDomain("cookie", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // CookieReader derives from MarshalByRefObject, so this is a proxy and the call
                // runs in the other domain; only the returned DataTable crosses back, by
                // serialization.
                CookieReader reader = (CookieReader)domain.CreateInstanceAndUnwrap(typeof(CookieReader).Assembly.FullName, typeof(CookieReader).FullName);
                return reader.Read(cookie);
            }
            finally
            {
                // Unloading in finally discards the web context even when the read throws.
                AppDomain.Unload(domain);
            }
        }

        public class CookieReader : MarshalByRefObject
        {
            public System.Data.DataTable Read(string cookie)
            {
                // The request has no file or query; only its cookies matter to the reader.
                HttpRequest request = new HttpRequest("", "http://localhost/spulist.aspx", "");
                // A null cookie means the request carries no cookie at all; the value is
                // URL-encoded so '&', '|' and non-ASCII text travel intact.
                if (cookie != null)
                    request.Cookies.Add(new HttpCookie("cookRecently", HttpUtility.UrlEncode(cookie)));
                // getRecentlydt takes no arguments, so it finds the request only through
                // HttpContext.Current.
                HttpContext.Current = new HttpContext(request, new HttpResponse(new StringWriter()));
                return DataAgent.getRecentlydt();
            }
        }

        [Fact]
        public void EntriesBecomeRows()
        {
            System.Data.DataTable dt = Read("7|红烧肉|2026-12-01 10:00:00&12|a|b|2026-12-02");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("7", dt.Rows[0]["ID"]);
            Assert.Equal("红烧肉", dt.Rows[0]["Title"]);
            Assert.Equal("2026-12-01 10:00:00", dt.Rows[0]["CDate"]);
            // The middle fields of an entry with four parts are joined back with '|' into one
            // Title.
            Assert.Equal("a|b", dt.Rows[1]["Title"]);
        }

        [Fact]
        public void OnlyTheFirstTenEntriesAreRead()
        {
            string cookie = "";
            // Twelve entries with a trailing '&'; row ten having ID 10 shows entries keep their
            // order and the extra ones are dropped.
            for (int i = 1; i <= 12; i++) cookie += i + "|t" + i + "|d&";
            System.Data.DataTable dt = Read(cookie);
            Assert.Equal(10, dt.Rows.Count);
            Assert.Equal("10", dt.Rows[9]["ID"]);
        }

        [Fact]
        public void EntriesWithoutATitleAndAMissingCookieGiveNoRows()
        {
            // A two-field entry, a blank entry and an empty title are all skipped, leaving only
            // the entry with ID 3.
            System.Data.DataTable dt = Read("1|d& &2||d&3|x|d");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("3", dt.Rows[0]["ID"]);
            Assert.Equal(0, Read(null).Rows.Count);
        }
    }
}
