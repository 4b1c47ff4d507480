/*
 * Makes a fresh four-digit code on every request and stores it in session state. It draws the code
 * on a 60×24 picture and sends it as PNG bytes. A new request overwrites the stored code, so only
 * the most recently loaded picture can match.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace Norvalin.WebUI.Admin
{
    /// <summary>
    /// 登录验证码图片：随机四位数字画在小图上，同样的数字存入 Session["yzmcode"]，供 Logon.aspx 比对一次
    /// </summary>
    public class yzm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without no-store a cached picture could show a code that no longer matches the
            // session.
            Response.Cache.SetNoStore();
            // Next(10000) gives 0..9999 and the format pads it, so 7 becomes "0007". The code is
            // always four digits.
            string code = new Random().Next(10000).ToString("0000");
            Session["yzmcode"] = code;
            using (Bitmap bmp = new Bitmap(60, 24))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.DarkRed, 6, 2);
                // PNG encoding through GDI+ needs a seekable stream, so the picture goes to a
                // MemoryStream first and then out as bytes.
                bmp.Save(ms, ImageFormat.Png);
                Response.ContentType = "image/png";
                Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
