/*
 * Drives the admin back office end to end through Browser and checks the returned pages and the
 * stored rows. It covers the picture code and sign-in cookies, remember-me expiry, and refusal of
 * a wrong code or password. It also covers redirects for visitors and for removed accounts,
 * logout, password change, the two settings pages that rewrite Web.config, and the crawler log
 * report. Tests that touch files restore or delete them in finally blocks, so a failed assertion
 * leaves the site as it was. Tests that change passwords create their own account through
 * NewAdmin, so the shared admin password stays as the other tests expect.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using LTP.Common.DEncrypt;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 后台登录、退出、修改密码、网站设置、安装设置与搜索引擎日志
    /// </summary>
    public class AdminAccountTests
    {
        /// <summary>
        /// Stores the password as DEncrypt.Encrypt of the plain text, the same form the Password
        /// column is checked against in the password test. SignIn can then use the plain password.
        /// </summary>
        private static string NewAdmin(string password)
        {
            string account = Db.Unique("editor");
            Db.Scalar("insert into Admin(Account,Password) values (@p0,@p1)", account, DEncrypt.Encrypt(password));
            return account;
        }

        [Fact]
        public async Task SigningInWithThePictureCodeSetsTheCookiesAndOpensTheBackOffice()
        {
            Browser picture = new Browser();
            picture.Get("Admin/yzm.aspx");
            Assert.Equal("image/png", picture.Response.Content.Headers.ContentType.MediaType);
            // These are the first four bytes of the PNG signature, so the body is a real PNG and
            // not an error page sent with the right header.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, (await picture.Response.Content.ReadAsByteArrayAsync()).Take(4));

            Browser browser = Browser.SignIn();
            // After following the redirects, a successful sign-in ends at Default.aspx, which
            // embeds Main.aspx.
            Assert.Equal("Admin/Default.aspx", browser.Path);
            Assert.Contains("Main.aspx", browser.Html);
            Assert.Equal("admin", browser.Cookies["Admin_cook_AdminName"]);
            // The ID cookie must hold the numeric ID of the admin row, not the account name.
            Assert.Equal(Db.Int("select ID from Admin where Account='admin'").ToString(), browser.Cookies["Admin_cook_AdminID"]);
        }

        [Fact]
        public void RememberMeKeepsTheCookiesForAMonth()
        {
            // Redirects are not followed, so the 302 response and its Set-Cookie headers can be
            // inspected.
            Browser session = Browser.SignIn(followRedirects: false);
            Assert.Equal(HttpStatusCode.Found, session.Response.StatusCode);
            // Without remember, no cookie carries an expiry, so the cookies last only as long as
            // the browser session.
            Assert.DoesNotContain(session.Response.Headers.GetValues("Set-Cookie"), c => c.ToLower().Contains("expires"));
            Browser remembered = Browser.SignIn(followRedirects: false, remember: true);
            // With remember, exactly three Admin_cook_ cookies must carry an expiry. Only the
            // presence of an expiry is checked, not its length.
            Assert.Equal(3, remembered.Response.Headers.GetValues("Set-Cookie").Count(c => c.StartsWith("Admin_cook_") && c.ToLower().Contains("expires")));
        }

        [Fact]
        public void AWrongCodeOrPasswordIsRefused()
        {
            Browser browser = new Browser();
            string code = browser.PictureCode();
            browser.Get("Admin/Logon.aspx");
            // Appending "1" makes a five-digit code, which can never match the four-digit picture
            // code.
            browser.Submit("ibtnSubmit", new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtPassword", "admin" }, { "txtCode", code + "1" } });
            Assert.Contains("验证码错误", browser.Html);
            Assert.False(browser.Cookies.ContainsKey("Admin_cook_AdminID"));

            browser = new Browser();
            code = browser.PictureCode();
            browser.Get("Admin/Logon.aspx");
            // This time the code is right and only the password is wrong, so the second message
            // must appear.
            browser.Submit("ibtnSubmit", new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtPassword", "not-the-password" }, { "txtCode", code } });
            Assert.Contains("用户名或密码错误", browser.Html);
            Assert.False(browser.Cookies.ContainsKey("Admin_cook_AdminID"));
            // 一张图上的验证码只能用一次
            browser.Submit("ibtnSubmit", new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtPassword", "admin" }, { "txtCode", code } });
            // The right password still fails here, which shows that the failed attempt above used
            // up the code.
            Assert.Contains("验证码错误", browser.Html);
            Assert.False(browser.Cookies.ContainsKey("Admin_cook_AdminID"));
        }

        [Fact]
        public void AdminPagesSendVisitorsAwayAndLogoutClearsTheCookies()
        {
            Browser visitor = new Browser(false);
            visitor.Get("Admin/Main.aspx");
            // Pages at different depths, the root admin folder and its Admin subfolder, must all
            // send a visitor to Logout.aspx.
            Assert.Equal("/Admin/Logout.aspx", visitor.RedirectPath);
            visitor.Get("Admin/Admin/SysSetting.aspx");
            Assert.Equal("/Admin/Logout.aspx", visitor.RedirectPath);
            visitor.Get("Admin/SposFunctionCategoryAdd.aspx");
            Assert.Equal("/Admin/Logout.aspx", visitor.RedirectPath);
            // 只有管理员ID的 Cookie、没有登录时签发的票据，不算登录
            visitor.Cookies["Admin_cook_AdminID"] = Db.Int("select ID from Admin where Account='admin'").ToString();
            visitor.Get("Admin/Logon.aspx");
            // The logon page still answers 200 instead of treating the lone cookie as a signed-in
            // session.
            Assert.Equal(HttpStatusCode.OK, visitor.Response.StatusCode);
            visitor.Get("Admin/Main.aspx");
            Assert.Equal("/Admin/Logout.aspx", visitor.RedirectPath);

            string account = NewAdmin("pw");
            Browser removed = Browser.SignIn(account, "pw", followRedirects: false);
            // The account is deleted after sign-in, so its cookies name a row that no longer
            // exists.
            Db.Scalar("delete from Admin where Account=@p0", account);
            removed.Get("Admin/Main.aspx");
            Assert.Equal(HttpStatusCode.Found, removed.Response.StatusCode);
            // A vanished account is sent to the site root, not to Logout.aspx as a visitor is.
            Assert.Equal("/", removed.RedirectPath);

            Browser admin = Browser.SignIn();
            admin.Get("Admin/Logout.aspx");
            Assert.Equal("Admin/Logon.aspx", admin.Path);
            // Logout must clear the ID cookie and finish on the logon page after its redirect.
            Assert.False(admin.Cookies.ContainsKey("Admin_cook_AdminID"));
            admin.Get("Admin/Main.aspx");
            // Main.aspx now ends at the logon page too, so the cleared cookies no longer grant
            // access.
            Assert.Equal("Admin/Logon.aspx", admin.Path);
        }

        [Fact]
        public void PasswordChangeNeedsTheOldPasswordAndANewOne()
        {
            string account = NewAdmin("old-pw");
            Browser browser = Browser.SignIn(account, "old-pw");
            browser.Get("Admin/Admin/UpdatePassword.aspx");
            // The page fills in the signed-in account name itself.
            Assert.Equal(account, browser.Value("txtUserName"));

            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtoldPassword", "wrong" }, { "txtnewPassword", "new-pw" }, { "txtnewPassword2", "new-pw" } });
            Assert.Contains("旧密码错误", browser.Html);
            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtoldPassword", "old-pw" }, { "txtnewPassword", "" }, { "txtnewPassword2", "" } });
            Assert.Contains("新密码不能为空", browser.Html);
            // Neither refused attempt may touch the stored password.
            Assert.Equal(DEncrypt.Encrypt("old-pw"), Db.Scalar("select Password from Admin where Account=@p0", account));

            browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtoldPassword", "old-pw" }, { "txtnewPassword", "new-pw" }, { "txtnewPassword2", "new-pw" } });
            Assert.Contains("修改密码成功", browser.Html);
            Assert.Equal("Admin/Default.aspx", Browser.SignIn(account, "new-pw").Path);
            // After the change the new password works and the old one is refused.
            Assert.Contains("用户名或密码错误", Browser.SignIn(account, "old-pw").Html);
        }

        [Theory]
        [InlineData("Admin/Admin/SysSetting.aspx")]
        [InlineData("Setup.aspx")]
        public void SettingsPagesShowAndSaveWebConfig(string page)
        {
            string config = Path.Combine(Browser.SiteFolder, "Web.config");
            // Both pages write the live Web.config, so the original text is kept for the finally
            // block to put back.
            string original = File.ReadAllText(config);
            try
            {
                Browser browser = Browser.SignIn();
                browser.Get(page);
                Assert.Equal("Norvalin美食网", browser.Value("txtSiteName"));
                Assert.Equal("http://127.0.0.1:8080/", browser.Value("txtUrl"));
                Assert.Equal("norvalin", browser.Value("txtDataBase"));
                Assert.Equal("App_Data/Data.MDF", browser.Value("txtDataPath"));
                Assert.Contains("未附加", browser.Html);

                string name = Db.Unique("美食网");
                // Only the site name changes; the dataPath and connection string lines checked
                // below must come back as they were.
                browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtSiteName", name } });
                Assert.Contains("修改成功", browser.Html);
                string saved = File.ReadAllText(config);
                Assert.Contains("<add key=\"Title\" value=\"" + name + "\" />", saved);
                Assert.Contains("<add key=\"dataPath\" value=\"App_Data/Data.MDF\" />", saved);
                Assert.Contains("connectionString=\"server=127.0.0.1;uid=norvalin;pwd=norvalin;database=norvalin;\"", saved);

                // Web.config 中缺了要改的一项时不能报告成功
                File.WriteAllText(config, original.Replace("<add key=\"dataAccPath\" value=\"App_Data/Data.mdb\" />", ""));
                browser = Browser.SignIn();
                browser.Get(page);
                browser.Submit("btnSubmit", new Dictionary<string, string> { { "txtSiteName", name } });
                // The save must report failure and must not also show the success text.
                Assert.Contains("失败", browser.Html);
                Assert.DoesNotContain("修改成功", browser.Html);
            }
            finally
            {
                // The original is restored even when an assertion fails, so later tests see the
                // usual settings.
                File.WriteAllText(config, original);
            }
        }

        [Fact]
        public void LogReadingCountsTheCrawlerVisits()
        {
            string name = Db.Unique("w3c") + ".log";
            string file = Path.Combine(Browser.SiteFolder, "file", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Four W3C extended log lines: two Baiduspider visits, one Googlebot visit and one
            // ordinary browser.
            File.WriteAllLines(file, new[]
            {
                "#Fields: date time s-sitename s-ip cs-method cs-uri-stem cs-uri-query s-port cs-username c-ip cs(User-Agent) sc-status sc-substatus sc-win32-status",
                "2026-12-01 01:00:00 W3SVC1 10.0.0.1 GET /spushow.aspx id=1 80 - 1.2.3.4 Baiduspider+(+http://www.baidu.com/search/spider.htm) 200 0 0",
                "2026-12-01 01:05:00 W3SVC1 10.0.0.1 GET /map.aspx - 80 - 1.2.3.5 Mozilla/5.0+(compatible;+Baiduspider/2.0) 200 0 0",
                "2026-12-01 02:00:00 W3SVC1 10.0.0.1 GET /Default.aspx - 80 - 5.6.7.8 Googlebot/2.1+(+http://www.google.com/bot.html) 304 0 0",
                "2026-12-01 03:00:00 W3SVC1 10.0.0.1 GET /Default.aspx - 80 - 9.9.9.9 Mozilla/5.0+(X11;+Linux) 200 0 0",
            });
            try
            {
                Browser browser = Browser.SignIn();
                browser.Get("Admin/Log.aspx");
                // The path is given relative to the page's own folder, hence "../file/".
                // "btnSumit" is the button name the page uses.
                string html = browser.Submit("btnSumit", new Dictionary<string, string> { { "txtDirPath", "../file/" + name } });
                Assert.Contains("百度 2 次", html);
                Assert.Contains("Google 1 次", html);
                Assert.Contains("雅虎 0 次", html);
                Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(html, "<tr").Count);
                Assert.Contains("/map.aspx", html);
                Assert.DoesNotContain("9.9.9.9", html);
            }
            finally
            {
                // The log file is deleted even when an assertion fails, so it doesn't pile up in
                // the site folder.
                File.Delete(file);
            }
        }
    }
}
