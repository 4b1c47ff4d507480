/*
 * Draws a caption onto a picture or writes a resized copy. Both methods map their paths against
 * the current request, so they need a live HttpContext. Mark reads the file into memory, releases
 * it, draws shadowed text at the bottom right and saves over the same file in its original format.
 * ToThumbnail stretches the source to exactly the given size and writes it to a second path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Web;

namespace Norvalin.WebUI.Common
{
    /// <summary>
    /// 图片处理：水印、缩略图；路径相对于当前页面
    /// </summary>
    public class XImage
    {
        /// <summary>
        /// 在图片右下角写上水印文字，覆盖原文件
        /// </summary>
        public void Mark(string picPath, string text)
        {
            string file = HttpContext.Current.Server.MapPath(picPath);
            Bitmap bmp;
            ImageFormat format;
            using (Image src = Image.FromFile(file))
            {
                format = src.RawFormat;
                // Image.FromFile keeps the file locked until it is disposed, so the pixels are
                // copied out and the format saved first; saving over the locked file would fail.
                // The copy is also a 32-bit bitmap, which Graphics.FromImage accepts even when the
                // source is an indexed GIF.
                bmp = new Bitmap(src);
            }
            using (bmp)
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(12, bmp.Height / 20), GraphicsUnit.Pixel))
            {
                SizeF size = g.MeasureString(text, font);
                // The text sits 5 pixels in from the right and bottom. Each position is clamped to
                // 0 when the text is larger than the image, so long text is cut off at the right.
                float x = Math.Max(0, bmp.Width - size.Width - 5), y = Math.Max(0, bmp.Height - size.Height - 5);
                // A black copy 1 pixel down and right under the white text keeps the caption
                // readable on both light and dark pictures.
                g.DrawString(text, font, Brushes.Black, x + 1, y + 1);
                g.DrawString(text, font, Brushes.White, x, y);
                bmp.Save(file, format);
            }
        }

        /// <summary>
        /// 把原图缩放为指定宽高，另存为缩略图
        /// </summary>
        public void ToThumbnail(string srcPath, string thumbPath, int width, int height)
        {
            using (Image src = Image.FromFile(HttpContext.Current.Server.MapPath(srcPath)))
            using (Bitmap thumb = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(thumb))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The aspect ratio is not kept, so 800×600 into 100×100 is squashed. A width or
                // height of 0 already fails when the Bitmap is created.
                g.DrawImage(src, 0, 0, width, height);
                thumb.Save(HttpContext.Current.Server.MapPath(thumbPath), src.RawFormat);
            }
        }
    }
}
