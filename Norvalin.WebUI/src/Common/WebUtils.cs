/*
 * Static helpers shared by the pages. Some parse text with fallbacks or turn an IPv4 address into
 * a number. Some strip HTML, and some register startup scripts for alerts and dialog closing that
 * run when the page reaches the browser. The rest set the title or meta tags, save uploaded
 * pictures under the site root, and build small fixed name tables. The script helpers only queue
 * script on the page they are given, so they take effect only if that page goes on to render.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Norvalin.WebUI.Common
{
    /// <summary>
    /// 页面共用的转换与脚本方法
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// 字符串转为整数，不能转换时返回默认值
        /// </summary>
        public static int StrToInt(string str, int defValue)
        {
            int result;
            // Null, empty, non-numeric or overflowing text all give defValue. For example, "12a"
            // or "99999999999" gives defValue, while " 12 " parses to 12 because surrounding
            // whitespace is allowed.
            return int.TryParse(str, out result) ? result : defValue;
        }

        /// <summary>
        /// 字符串（True/False）转为布尔值，不能转换时返回默认值
        /// </summary>
        public static bool StrToBool(string str, bool defValue)
        {
            bool result;
            // Matching ignores case and surrounding whitespace. "true" and " FALSE " parse, but
            // "1" or "yes" give defValue.
            return bool.TryParse(str, out result) ? result : defValue;
        }

        /// <summary>
        /// 字符串转为时间，不能转换时返回当前时间
        /// </summary>
        public static DateTime ConverToDateTime(string str)
        {
            DateTime result;
            // A bad or null string gives the current time, so callers can't tell bad input from a
            // real value for now.
            return DateTime.TryParse(str, out result) ? result : DateTime.Now;
        }

        /// <summary>
        /// IPv4 地址转为整数（a.b.c.d 为 a*2^24+b*2^16+c*2^8+d），不是IPv4地址时返回0
        /// </summary>
        public static long ConvertIP(string ip)
        {
            // Null becomes "", which splits into one part and so returns 0.
            string[] parts = (ip ?? "").Split('.');
            if (parts.Length != 4) return 0;
            long result = 0;
            foreach (string part in parts)
            {
                int n;
                if (!int.TryParse(part, out n) || n < 0 || n > 255) return 0;
                result = result * 256 + n;
            }
            return result;
        }

        /// <summary>
        /// 去掉HTML标记，还原字符实体，连续空白合为一个空格
        /// </summary>
        public static string NoHTML(string html)
        {
            // Tags are removed before entities are decoded, so "&lt;b&gt;" survives as the literal
            // text "<b>". The "(>|$)" alternative also drops an unclosed "<..." left at the end.
            // For example, "<p>a&amp;b</p>\n <br>c" becomes "a&amp;b\n c", then "a&b\n c".
            string text = WebUtility.HtmlDecode(Regex.Replace(html ?? "", "<[^>]*(>|$)", ""));
            // Collapsing whitespace turns that example into "a&b c".
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// 弹出提示框；isBack 为真时随后返回上一页
        /// </summary>
        public static void Alert(Page page, string msg, bool isBack)
        {
            // The encoding escapes quotes and line breaks, so a message containing ' cannot end
            // the JavaScript string early.
            string script = "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');" + (isBack ? "history.back();" : "");
            // Each call gets a new GUID key. A repeated fixed key would register only the first
            // script, so several alerts in one request would be lost.
            page.ClientScript.RegisterStartupScript(page.GetType(), Guid.NewGuid().ToString(), script, true);
        }

        /// <summary>
        /// 关闭对话窗口；isReturn 为真时把值交给打开它的窗口的 setDialogValue
        /// </summary>
        public static void CloseDialogAndReturn(bool isReturn, string value, Page page)
        {
            // The opener's setDialogValue runs only when both the opener and that function exist,
            // so closing never fails on a missing opener.
            string script = isReturn ? "if (window.opener && window.opener.setDialogValue) window.opener.setDialogValue('" + HttpUtility.JavaScriptStringEncode(value) + "');" : "";
            // The key is fixed, so a second call in the same request is ignored.
            page.ClientScript.RegisterStartupScript(page.GetType(), "CloseDialog", script + "window.close();", true);
        }

        /// <summary>
        /// 设置页面标题（Title）或加入 meta 标记（Keywords、Description）；append 为真时在值后接上站点同名设置
        /// </summary>
        public static void AddMetaTag(string name, string value, Page page, bool append)
        {
            string content = value ?? "";
            if (append)
            {
                string setting = ConfigurationManager.AppSettings[name] ?? "";
                // The setting is looked up under the same name as the tag. "Recipes" with setting
                // "Site" gives "Recipes-Site". When either side is empty no dash is added, so ""
                // with "Site" gives "Site".
                content = content.Length > 0 && setting.Length > 0 ? content + "-" + setting : content + setting;
            }
            // The match is case-sensitive, so only "Title" sets the title. Any other name becomes
            // a meta tag, which needs a server-side head so that page.Header is not null.
            if (name == "Title")
                page.Title = content;
            else
                page.Header.Controls.Add(new HtmlMeta { Name = name, Content = content });
        }

        /// <summary>
        /// 上传图片到站点根目录下的 picPath 文件夹，成功时返回图片路径（picPath+文件名），否则提示原因并返回空串
        /// </summary>
        public static string UploadPic(Page page, FileUpload file, string picPath)
        {
            // This catches a page with no file chosen: either no posted file or an empty file
            // name.
            if (file.PostedFile == null || file.PostedFile.FileName.Trim().Length == 0)
            {
                Alert(page, "请选择要上传的文件", false);
                return "";
            }
            string type = file.PostedFile.ContentType;
            // Both the content type sent by the browser and the file extension must look like a
            // picture. The "jpeg" check accepts image/jpeg and image/pjpeg alike.
            if ((type.IndexOf("jpeg") >= 0 || type.IndexOf("bmp") >= 0 || type.IndexOf("gif") >= 0 || type.IndexOf("png") >= 0) && IsPicFile(file.PostedFile.FileName))
            {
                try
                {
                    // Decoding the stream rejects files that carry only a picture name and type. A
                    // failure here, or any IO error below, falls through to the "choose a picture
                    // file" message.
                    System.Drawing.Image.FromStream(file.PostedFile.InputStream).Dispose();
                    // The name is eight date digits, four random digits and the original
                    // extension.
                    string fileName = DateTime.Now.ToString("yyyyMMdd") + new Random().Next(10000).ToString("0000") + Path.GetExtension(file.PostedFile.FileName);
                    // CreateDirectory does nothing when the folder exists. picPath is joined
                    // straight to the file name, so it has to end with "/".
                    Directory.CreateDirectory(page.Server.MapPath("~/" + picPath));
                    file.PostedFile.SaveAs(page.Server.MapPath("~/" + picPath + fileName));
                    Alert(page, "上传文件成功!", false);
                    // The returned path is relative to the site root, not the mapped disk path.
                    return picPath + fileName;
                }
                catch { }
            }
            Alert(page, "请选择图片文件(BMP,JPG,GIF,PNG)", false);
            return "";
        }

        /// <summary>
        /// 文件名是否以图片的扩展名（.jpg .jpeg .gif .bmp .png）结尾，上传的图片只以这些扩展名存入站点
        /// </summary>
        public static bool IsPicFile(string fileName)
        {
            // Lower-casing lets ".JPG" pass. A null name would throw, but UploadPic checks the
            // name before calling.
            string name = fileName.ToLower();
            return name.EndsWith(".jpg") || name.EndsWith(".jpeg") || name.EndsWith(".gif") || name.EndsWith(".bmp") || name.EndsWith(".png");
        }

        /// <summary>
        /// 适合季节表（Name列）
        /// </summary>
        public static DataTable getFitSeasondt()
        {
            // Each call builds a new table, so callers may change it without affecting later
            // calls.
            return NameTable("春", "夏", "秋", "冬");
        }

        /// <summary>
        /// 适合时间表（Name列）
        /// </summary>
        public static DataTable getFitTime()
        {
            return NameTable("早餐", "午餐", "晚餐", "夜宵");
        }

        /// <summary>
        /// Each name becomes one row of the single Name column, in the order given.
        /// </summary>
        private static DataTable NameTable(params string[] names)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            foreach (string name in names)
            {
                dt.Rows.Add(name);
            }
            return dt;
        }
    }
}
