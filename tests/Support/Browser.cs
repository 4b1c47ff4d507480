/*
 * Drives the running site over HTTP the way a browser does, for page tests. Send is the single
 * path for every request: it attaches the stored cookies, records Set-Cookie replies, optionally
 * follows redirects and leaves the final Response, Path and Html in place. Submit, Value and
 * PostBackTarget all parse the current Html, so they act on whatever page the last Get or Submit
 * returned. SignIn chains these calls and reads the captcha digits by redrawing candidates and
 * comparing pixels.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Norvalin.Tests.Support
{
    /// <summary>
    /// 测试用的浏览器：像浏览器那样保存 Cookie（值中可有逗号）、跟随转向，取页面，回发页面上的表单
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Paths are appended straight to this value, so they are written without a leading slash.
        /// </summary>
        public static readonly string Root = ConfigurationManager.AppSettings["SiteUrl"];
        public readonly Dictionary<string, string> Cookies = new Dictionary<string, string>();
        /// <summary>
        /// Automatic cookies and redirects are off so Send can see every hop and keep the cookie
        /// dictionary itself.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false });
        private readonly bool followRedirects;

        public HttpResponseMessage Response { get; private set; }
        public string Html { get; private set; }
        public string Path { get; private set; }

        /// <summary>
        /// 转向回应所指的路径（如 /Admin/Logout.aspx）
        /// </summary>
        public string RedirectPath
        {
            // Location may be relative, so it is resolved against the URI that produced the
            // redirect.
            get { return new Uri(Response.RequestMessage.RequestUri, Response.Headers.Location).AbsolutePath; }
        }

        /// <summary>
        /// 站点的文件夹 Norvalin.WebUI/src
        /// </summary>
        public static readonly string SiteFolder = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Norvalin.WebUI/src/"));

        /// <summary>
        /// 经 Admin/Logon.aspx 登录的浏览器：取验证码图片 Admin/yzm.aspx，填入图上的数字
        /// </summary>
        public static Browser SignIn(string account = "admin", string password = "admin", bool followRedirects = true, bool remember = false)
        {
            Browser browser = new Browser(followRedirects);
            // The captcha is fetched first because it replaces Html with image bytes; the logon
            // page is loaded afterwards so Submit parses its form.
            string code = browser.PictureCode();
            browser.Get("Admin/Logon.aspx");
            // When remember is false, cbCook is null and therefore omitted, as an unticked box
            // would be.
            browser.Submit("ibtnSubmit", new Dictionary<string, string>
            {
                { "txtUserName", account }, { "txtPassword", password }, { "txtCode", code }, { "cbCook", remember ? "on" : null }
            });
            return browser;
        }

        /// <summary>
        /// 取验证码图片 Admin/yzm.aspx 并读出图上的四位数字：逐位以图片所用的字体画出各个候选数字，取与图片最接近的一个
        /// </summary>
        public string PictureCode()
        {
            Get("Admin/yzm.aspx");
            using (Bitmap picture = new Bitmap(new System.IO.MemoryStream(Response.Content.ReadAsByteArrayAsync().Result)))
            {
                string code = "";
                // Digits are chosen greedily: for the third digit, with "47" already fixed, "470"
                // to "479" are drawn and the one with the fewest differing pixels wins. Digits
                // still unread add the same mismatch to every candidate, so only the prefix
                // decides; on a tie OrderBy keeps the smaller digit.
                for (int i = 0; i < 4; i++)
                    code += Enumerable.Range(0, 10).OrderBy(d => Difference(picture, code + d)).First();
                return code;
            }
        }

        private static long Difference(Bitmap picture, string text)
        {
            using (Bitmap bmp = new Bitmap(picture.Width, picture.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                // The result is a pixel count that is lowest when font, colour and offset match
                // how the picture was drawn; a mismatch in any of them inflates every candidate.
                g.DrawString(text, font, Brushes.DarkRed, 6, 2);
                long difference = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() != picture.GetPixel(x, y).ToArgb()) difference++;
                return difference;
            }
        }

        public Browser(bool followRedirects = true)
        {
            this.followRedirects = followRedirects;
        }

        public string Get(string path)
        {
            return Send(path, new HttpRequestMessage(HttpMethod.Get, Root + path));
        }

        /// <summary>
        /// 回发当前页的表单：先取表单原有的值，再按 values 改写（键可只写控件 ID，值为 null 时不提交），
        /// button 为提交按钮（图片按钮附坐标）或 __doPostBack 的目标
        /// </summary>
        public string Submit(string button, Dictionary<string, string> values = null, string fileField = null, string fileName = null, string contentType = null, byte[] file = null)
        {
            List<KeyValuePair<string, string>> fields = Fields(out List<string> allNames, out Dictionary<string, string> types);
            // Lets callers write a control ID such as txtCode for a full name like
            // ctl00$Main$txtCode; an unknown key is posted under its own name.
            Func<string, string> resolve = key => allNames.FirstOrDefault(n => n == key || n.EndsWith("$" + key)) ?? key;
            foreach (KeyValuePair<string, string> v in values ?? new Dictionary<string, string>())
            {
                string name = resolve(v.Key);
                // Existing entries for the name are dropped first, so a value replaces the form's
                // own rather than being posted twice.
                fields.RemoveAll(f => f.Key == name);
                // 勾选复选框时如浏览器一样提交它自己的 value
                string value = v.Value == "on" && types.TryGetValue(name, out string t) && t == "checkbox" ? Attr(Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>").Value, "value") ?? "on" : v.Value;
                // A null value removes the field, which is how a checkbox is unticked.
                if (value != null) fields.Add(new KeyValuePair<string, string>(name, value));
            }
            if (button != null)
            {
                string name = resolve(button);
                types.TryGetValue(name, out string type);
                // Fields never includes buttons, so only the one named here is posted, as when it
                // is clicked.
                if (type == "submit")
                    fields.Add(new KeyValuePair<string, string>(name, Attr(Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>").Value, "value") ?? ""));
                else if (type == "image")
                {
                    fields.Add(new KeyValuePair<string, string>(name + ".x", "1"));
                    fields.Add(new KeyValuePair<string, string>(name + ".y", "1"));
                }
                else
                {
                    // Any other name is treated as a __doPostBack target and replaces the hidden
                    // field's current value.
                    fields.RemoveAll(f => f.Key == "__EVENTTARGET");
                    fields.Add(new KeyValuePair<string, string>("__EVENTTARGET", name));
                }
            }
            // The action attribute is HTML-encoded in markup, so entities such as &amp; are
            // decoded before use.
            string action = WebUtility.HtmlDecode(Attr(Regex.Match(Html, "<form[^>]*>").Value, "action") ?? "");
            // A relative action is taken from the current page's folder: on Admin/Spos/List.aspx,
            // "./Edit.aspx?id=3" becomes Admin/Spos/Edit.aspx?id=3.
            string target = action.StartsWith("/") ? action.Substring(1) : Path.Substring(0, Path.LastIndexOf('/') + 1) + action.TrimStart('.', '/');
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Root + target);
            if (file == null)
                request.Content = new FormUrlEncodedContent(fields);
            else
            {
                MultipartFormDataContent content = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> f in fields)
                    content.Add(new StringContent(f.Value), "\"" + f.Key + "\"");
                ByteArrayContent part = new ByteArrayContent(file);
                part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
                // The file field goes through the same ID resolution as other keys.
                content.Add(part, "\"" + resolve(fileField) + "\"", "\"" + fileName + "\"");
                request.Content = content;
            }
            return Send(target, request);
        }

        /// <summary>
        /// 页面中 marker 之后第一个 __doPostBack 链接的目标（如列表中某行的删除按钮）
        /// </summary>
        public string PostBackTarget(string marker, string idPart)
        {
            int at = Html.IndexOf(marker, StringComparison.Ordinal);
            if (at < 0) throw new InvalidOperationException(marker + " not on the page");
            // idPart becomes part of the regex unescaped; the two alternatives match quotes
            // written as &#39; or as plain quotes. If neither matches, First throws.
            return Regex.Match(Html.Substring(at), "__doPostBack\\(&#39;([^&]*" + idPart + ")&#39;|__doPostBack\\('([^']*" + idPart + ")'")
                .Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
        }

        /// <summary>
        /// 当前页表单中控件的值（名称可只写控件 ID）
        /// </summary>
        public string Value(string id)
        {
            List<KeyValuePair<string, string>> fields = Fields(out List<string> names, out Dictionary<string, string> types);
            // Disabled controls and unticked boxes are not in the field list, so they give null.
            return fields.Where(f => f.Key == id || f.Key.EndsWith("$" + id)).Select(f => f.Value).FirstOrDefault();
        }

        private string Send(string path, HttpRequestMessage request)
        {
            while (true)
            {
                // The header is added to each new request, so cookies set by a redirect are sent
                // on the next hop.
                if (Cookies.Count > 0)
                    request.Headers.Add("Cookie", string.Join("; ", Cookies.Select(c => c.Key + "=" + c.Value)));
                Response = client.SendAsync(request).Result;
                if (Response.Headers.TryGetValues("Set-Cookie", out IEnumerable<string> setCookies))
                {
                    foreach (string setCookie in setCookies)
                    {
                        // Only the part before the first ';' is kept; attributes such as path are
                        // ignored, and a value may itself contain commas.
                        string pair = setCookie.Split(';')[0];
                        string name = pair.Substring(0, pair.IndexOf('=')).Trim();
                        Match expires = Regex.Match(setCookie, "expires=([^;]*)", RegexOptions.IgnoreCase);
                        // An expiry in the past deletes the cookie, which is how a server removes
                        // one.
                        if (expires.Success && DateTime.Parse(expires.Groups[1].Value) < DateTime.Now)
                            Cookies.Remove(name);
                        else
                            Cookies[name] = pair.Substring(pair.IndexOf('=') + 1);
                    }
                }
                Uri uri = Response.RequestMessage.RequestUri;
                // Path follows the request actually sent, so after redirects it names the final
                // page and anchors relative form actions.
                Path = uri.AbsolutePath.TrimStart('/');
                if (!followRedirects || (int)Response.StatusCode < 300 || (int)Response.StatusCode > 399) break;
                // Every followed redirect is fetched with GET, even after a POST.
                request = new HttpRequestMessage(HttpMethod.Get, new Uri(uri, Response.Headers.Location));
            }
            // With followRedirects off, Html is the body of the redirect reply itself.
            Html = Response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        private List<KeyValuePair<string, string>> Fields(out List<string> allNames, out Dictionary<string, string> types)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            allNames = new List<string>();
            types = new Dictionary<string, string>();
            // Singleline lets select and textarea bodies span lines; the lazy .*? stops at the
            // first closing tag.
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>|<select[^>]*>.*?</select>|<textarea[^>]*>.*?</textarea>", RegexOptions.Singleline))
            {
                // Attributes are read from the opening tag only, so option or text content cannot
                // be mistaken for them.
                string tag = Regex.Match(m.Value, "^<[^>]*>").Value;
                string name = Attr(tag, "name");
                if (name == null) continue;
                // Names are recorded before the disabled check so Submit can still resolve and set
                // disabled controls.
                allNames.Add(name);
                if (tag.Contains("disabled=")) continue;
                if (m.Value.StartsWith("<select"))
                {
                    // With no selected option the first one is posted, as a browser would.
                    Match option = Regex.Match(m.Value, "<option[^>]*selected[^>]*>");
                    if (!option.Success) option = Regex.Match(m.Value, "<option[^>]*>");
                    if (option.Success) fields.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(option.Value, "value"))));
                    continue;
                }
                if (m.Value.StartsWith("<textarea"))
                {
                    // Leading line breaks are dropped because the markup usually starts textarea
                    // content on a new line.
                    fields.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Regex.Match(m.Value, ">(.*)</textarea>", RegexOptions.Singleline).Groups[1].Value).TrimStart('\r', '\n')));
                    continue;
                }
                string type = (Attr(tag, "type") ?? "text").ToLowerInvariant();
                // Only inputs get a type entry; a select or textarea named as a button in Submit
                // falls through to the __doPostBack branch.
                types[name] = type;
                if (type == "submit" || type == "image" || type == "button" || type == "file") continue;
                // Only ticked checkboxes and radios are posted.
                if ((type == "checkbox" || type == "radio") && !tag.Contains("checked")) continue;
                // A ticked box without a value attribute posts "on"; a text input without one
                // posts an empty string.
                fields.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(tag, "value") ?? (type == "checkbox" || type == "radio" ? "on" : ""))));
            }
            return fields;
        }

        private static string Attr(string tag, string name)
        {
            // Only double-quoted attributes preceded by whitespace match; single-quoted or
            // unquoted ones give null.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
