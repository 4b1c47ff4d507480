/*
 * Adds or edits one article, with its picture and tags. lblID carries the mode across postbacks:
 * "0" means add, any other ID means edit. On the first request getData fills the form, and
 * btnSubmit later rebuilds a model from the form and calls Add or Update, then attaches tags. An
 * uploaded picture is saved under file/atl/Pic/Max/, with an optional copy in Min/, and the upload
 * controls stay locked until imgPic_Click deletes both files. The tag repeater is rebound through
 * GetTag whenever tags are loaded or deleted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using Norvalin.Model.Article;
using Norvalin.WebUI.Common;
using Norvalin.BLL.Article;

namespace Norvalin.WebUI.Admin
{
    public partial class SposArticleAdd : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sends no-store so the browser fetches a fresh form rather than replaying cached
            // field values.
            Response.Cache.SetNoStore();
            // Only the first request seeds lblID from the query string, defaulting to "0";
            // afterwards its view state keeps the ID, which getData may reset.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";

            if (!IsPostBack)
            {
                // This is the default for a new article; getData overwrites it when an existing
                // record loads.
                txtDatetime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Categories must be bound before getData so the stored CategoryID can be selected
                // in the list.
                getCategoryData();
                getData();
            }
        }

        #region 基础方法
        /// <summary>
        /// 取得资讯分类
        /// </summary>
        private void getCategoryData()
        {
            ddlCategoryID.DataSource = Norvalin.BLL.Article.SposArticleCategory.GetAllList();
            ddlCategoryID.DataTextField = "Name";
            ddlCategoryID.DataValueField = "ID";
            ddlCategoryID.DataBind();
        }
        /// <summary>
        /// 取得一条记录
        /// </summary>
        private void getData()
        {
            int id = 0;
            // A non-numeric lblID leaves id at 0, which falls into the add-mode branch below.
            try { id = int.Parse(lblID.Text); }
            catch { }

            if (id > 0)
            {
                Norvalin.Model.Article.SposArticle model = Norvalin.BLL.Article.SposArticle.GetModel(id);
                if (model != null)
                {
                    lblID.Text = model.ID.ToString();
                    // UserID and IsUser sit in labels so btnSubmit can carry the original values
                    // back on update.
                    lblUserID.Text = model.UserID.ToString();
                    lblIsUser.Text = model.IsUser.ToString();

                    // A CategoryID missing from the list makes the setter throw; the catch keeps
                    // the default selection.
                    try { ddlCategoryID.SelectedValue = model.CategoryID.ToString(); }
                    catch { }
                    //识别图片

                    txtPic.Text = model.Pic;

                    txtTitle.Text = model.Title;
                    txtContent.Text = model.Content;

                    txtDatetime.Text = model.CreateDT.ToString();
                    txtDataSource.Text = model.DataSource;
                    txtAuthor.Text = model.Author;
                    cbxIsTop.Checked = model.IsTop;

                    string strPic = model.Pic;
                    // For example, Pic "file/atl/Pic/Max/a.jpg" that exists previews as
                    // "../file/atl/Pic/Min/a.jpg". Upload is then disabled until the picture is
                    // removed.
                    if (File.Exists(Server.MapPath("../" + strPic)))
                    {
                        imgPic.ImageUrl = "../" + strPic.Replace("/Max/", "/Min/");
                        lblImgPic.Visible = true;
                        File1.Enabled = false;
                        lbtnUpdatePic.Enabled = false;
                        txtPic.ReadOnly = true;
                    }

                    // Runs after lblID holds model.ID, because GetTag filters by that label.
                    GetTag();

                    btnSubmit.Text = " 修改 ";
                }
                else
                {
                    // An unknown ID falls back to add mode.
                    lblID.Text = "0";
                }
            }
            else
                lblID.Text = "0";
        }
        #endregion
        /// <summary>
        /// 提交
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Article.SposArticle model = new Norvalin.Model.Article.SposArticle();

            model.Author = txtAuthor.Text;
            model.CategoryID = WebUtils.StrToInt(ddlCategoryID.SelectedValue, 0);
            model.Content = txtContent.Text;
            model.CreateDT = WebUtils.ConverToDateTime(txtDatetime.Text);
            model.DataSource = txtDataSource.Text;
            model.IsTop = cbxIsTop.Checked;
            // An empty label, as on a new article, gives false.
            model.IsUser = WebUtils.StrToBool(lblIsUser.Text, false);
            model.Pic = txtPic.Text;
            model.Title = txtTitle.Text;
            // A path that doesn't name an existing file is stored as an empty Pic.
            if(!File.Exists(Server.MapPath("../"+txtPic.Text)))
                model.Pic = "";
            
            model.UpdateDT = DateTime.Now;
            model.UpdateUserID = 0;
            // For a new article the creator is the cookie's admin ID, or 0 when the cookie is
            // absent or non-numeric.
            try { model.UserID = int.Parse(Request.Cookies["Admin_cook_AdminID"].Value); }
            catch { model.UserID = 0; }

            try
            {
                // Any text other than "0" selects update. If that text is non-numeric, int.Parse
                // throws into the outer catch, which shows the failure alert.
                if (lblID.Text != "0")
                {
                    model.ID = int.Parse(lblID.Text);

                    model.UpdateDT = System.DateTime.Now;
                    try { model.UpdateUserID = int.Parse(Request.Cookies["Admin_cook_AdminID"].Value); }
                    catch { model.UpdateUserID = 0; }
                    // On update the stored creator from lblUserID replaces the cookie value set
                    // above; only UpdateUserID takes the cookie.
                    try { model.UserID = int.Parse(lblUserID.Text); }
                    catch { model.UserID = 0; }

                    Norvalin.BLL.Article.SposArticle.Update(model);

                    if (txtSposTag.Text.Trim().Length > 0)
                    {
                        // Entries are passed untrimmed here. SetTag skips only those that are
                        // blank after trimming, so "a, ,b" adds "a" and "b".
                        string[] strTags = txtSposTag.Text.Trim().Split(',');
                        for (int i = 0; i < strTags.Length; i++)
                        {
                            SetTag(model.ID, strTags[i].ToString());
                        }
                    }
                    // Clearing the box keeps a second submit from adding the same tags again.
                    txtSposTag.Text = "";

                    WebUtils.Alert(Page, "修改资讯成功！", false);
                }
                else
                {
                    // Add returns the new article's ID, and the tags are attached to that ID.
                    int Id = Norvalin.BLL.Article.SposArticle.Add(model);

                    if (txtSposTag.Text.Trim().Length > 0)
                    {
                        string[] strTags = txtSposTag.Text.Trim().Split(',');
                        for (int i = 0; i < strTags.Length; i++)
                        {
                            if (strTags[i].Trim().Length > 0)
                                SetTag(Id, strTags[i].Trim().ToString());
                        }
                    }

                    WebUtils.Alert(Page, "添加资讯成功！", false);
                }
            }
            catch
            {
                // Only parse, Add and Update failures reach here; a failing tag insert alerts
                // inside SetTag, and the loop continues.
                WebUtils.Alert(Page, "失败了，请重新添加！", false);
            }
        }

        #region  词条域
        /// <summary>
        /// 取得工艺TAG
        /// </summary>
        private void GetTag()
        {
            // StrToInt turns lblID into a number, defaulting to 0, before it goes into the filter
            // text.
            rptTag.DataSource = Norvalin.BLL.Article.SposArticleTag.GetModelList(" SposArticleID=" + WebUtils.StrToInt(lblID.Text, 0));
            rptTag.DataBind();

            // The tag panel shows only when the article has at least one tag.
            if (rptTag.Items.Count > 0)
                lblTag.Visible = true;
            else
                lblTag.Visible = false;
        }

        /// <summary>
        /// 添加工艺TAG
        /// </summary>
        private void SetTag(int SposId, string TagStr)
        {
            // Blank names are ignored; a new tag starts with SearchNum 0.
            if (TagStr.Trim().Length > 0)
            {
                Norvalin.Model.Article.SposArticleTag mt = new Norvalin.Model.Article.SposArticleTag();
                mt.SearchNum = 0;
                mt.SposArticleID = SposId;
                mt.TagName = TagStr;

                try { Norvalin.BLL.Article.SposArticleTag.Add(mt); }
                catch { WebUtils.Alert(Page, "添加标签“" + TagStr + "”失败！", false); }
            }
        }

        /// <summary>
        /// 删除工艺TAG
        /// </summary>
        private void DeleteTag(int xId)
        {
            try { Norvalin.BLL.Article.SposArticleTag.Delete(xId); }
            catch { WebUtils.Alert(Page, "删除标签失败！", false); }
        }
        #endregion

        /// <summary>
        /// 返回
        /// </summary>
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // Returns to the list page, appending the "p" query value as its page.
            Response.Redirect("SposArticle.aspx?page=" + Request.QueryString["p"] ?? "");
        }

        #region 上传图片 识别大小、比例
        /// <summary>
        /// 上传图片
        /// </summary>
        protected void lbtnUpdatePic_Click(object sender, EventArgs e)
        {
            // FileName is empty when no file was chosen.
            if (File1.PostedFile.FileName.Trim().Length > 0)
            {
                // Both the client-sent content type and WebUtils.IsPicFile on the file name must
                // accept the upload.
                if ((File1.PostedFile.ContentType.IndexOf("jpeg") >= 0 || File1.PostedFile.ContentType.IndexOf("bmp") >= 0
                                || File1.PostedFile.ContentType.IndexOf("gif") >= 0 || File1.PostedFile.ContentType.IndexOf("png") >= 0) && WebUtils.IsPicFile(File1.PostedFile.FileName))
                {
                    try
                    {
                        // Decoding throws for data that isn't an image, and the catch reports that
                        // as a wrong file type. The image is disposed at once because only the
                        // check matters.
                        System.Drawing.Image image = System.Drawing.Image.FromStream(File1.PostedFile.InputStream);
                        image.Dispose();
                        XImage oXImage = new XImage();

                        string Path = "file/atl/Pic/";
                        // The name is an eight-digit date stamp followed by four random digits
                        // taken from GetRndNum.
                        string NameStr = DateTime.Now.ToString("yyyyMMdd") + GetRndNum("0,1,2,3,4,5,6,7,8,9", 4);
                        int iPosi = File1.PostedFile.FileName.LastIndexOf(".");
                        // Keeps the text from the last dot, so "a.b.png" gives ".png". A name with
                        // no dot makes Substring(-1) throw into the catch.
                        string extension = File1.PostedFile.FileName.Substring(iPosi);
                        // Creates the Max and Min folders on first use.
                        if (!System.IO.Directory.Exists(Server.MapPath("../" + Path + "Max/")))
                            System.IO.Directory.CreateDirectory(Server.MapPath("../" + Path + "Max/"));
                        if (!System.IO.Directory.Exists(Server.MapPath("../" + Path + "Min/")))
                            System.IO.Directory.CreateDirectory(Server.MapPath("../" + Path + "Min/"));

                        File1.PostedFile.SaveAs(Server.MapPath("../" + Path + "Max/") + NameStr + extension);
                        // txtPic holds the path relative to the site root, without the "../"
                        // prefix that MapPath and image URLs use here.
                        txtPic.Text = Path + "Max/" + NameStr + extension;

                        // When cbxSY is checked, XImage.Mark receives the saved Max file and the
                        // text from txtSYFont.
                        if (cbxSY.Checked == true)
                            oXImage.Mark("../" + Path + "Max/" + NameStr + extension, txtSYFont.Text);

                        if (cbxSLT.Checked == true)
                        {
                            // Thumbnail width and height come from the text boxes and fall back to
                            // 150 and 113 when those are not numbers. The preview then shows the
                            // Min copy instead of the original.
                            oXImage.ToThumbnail("../" + Path + "Max/" + NameStr + extension, "../" + Path + "Min/" + NameStr + extension
                                , WebUtils.StrToInt(txtSLTW.Text, 150), WebUtils.StrToInt(txtSLTH.Text, 113));
                            imgPic.ImageUrl = "../" + Path + "Min/" + NameStr + extension;
                        }
                        else
                            imgPic.ImageUrl = "../" + Path + "Max/" + NameStr + extension;


                        // Locks the picture inputs so a second upload needs imgPic_Click first.
                        txtPic.ReadOnly = true;
                        lblImgPic.Visible = true;
                        File1.Enabled = false;
                        lbtnUpdatePic.Enabled = false;

                        WebUtils.Alert(Page, "上传文件成功!", false);

                    }
                    catch
                    {
                        WebUtils.Alert(Page, "请选择图片文件(BMP,JPG,GIF,PNG)", false);
                    }
                }
                else
                {
                    WebUtils.Alert(Page, "请选择图片文件(BMP,JPG,GIF,PNG)", false);
                }
            }
            else
            {
                WebUtils.Alert(Page, "请选择要上传的文件", false);
            }
        }

        /// <summary>
        /// 删除已上传图片
        /// </summary>
        protected void imgPic_Click(object sender, EventArgs e)
        {
            txtPic.Text = txtPic.Text;
            // GetPicFilePath returns null for any path that resolves outside file/atl/Pic/, so
            // only files inside that folder are deleted.
            string maxFile = GetPicFilePath(txtPic.Text);
            if (maxFile != null && File.Exists(maxFile))
                File.Delete(maxFile);

            // The thumbnail path is derived the same way getData previews it, by swapping /Max/
            // for /Min/.
            string minFile = GetPicFilePath(txtPic.Text.Replace("/Max/", "/Min/"));
            if (minFile != null && File.Exists(minFile))
                File.Delete(minFile);

            // Clears the path and re-enables the upload controls.
            txtPic.Text = "";
            txtPic.ReadOnly = false;
            lblImgPic.Visible = false;
            File1.Enabled = true;
            lbtnUpdatePic.Enabled = true;
        }

        /// <summary>
        /// Resolves picPath against the site root and returns the full path only when it lies
        /// inside file/atl/Pic/. Otherwise, or when MapPath or GetFullPath throws, it returns null.
        /// For example, "file/atl/Pic/Max/a.jpg" is returned, while "file/atl/../x.txt" resolves
        /// outside the folder and gives null.
        /// </summary>
        private string GetPicFilePath(string picPath)
        {
            try
            {
                string baseDir = System.IO.Path.GetFullPath(Server.MapPath("../file/atl/Pic/"));
                // The trailing separator stops a sibling folder such as "PicOld" from passing the
                // prefix test.
                if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    baseDir += System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath(Server.MapPath("../") + picPath);
                // The prefix test ignores case, so differently cased spellings of the folder still
                // match.
                if (fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    return fullPath;
            }
            catch { }
            return null;
        }
        #endregion

        #region 生成随机数
        /// <summary>
        /// Builds a string of Leng picks, with repeats, from the comma-separated values. Given
        /// "0,1,...,9" and 4, it returns four digits each between 0 and 9.
        /// </summary>
        private string GetRndNum(string str, int Leng)
        {
            Random rand = new Random();
            string[] Num = str.Split(',');
            string NumStr = "";

            int tt = 0;
            for (int i = 0; i < Leng; i++)
            {
                tt = rand.Next(Num.Length);
                NumStr += Num[tt].ToString();
            }
            return NumStr;
        }
        #endregion

        /// <summary>
        /// Deletes every checked tag by the ID held in its row's lblID label; a non-numeric ID
        /// becomes 0.
        /// </summary>
        protected void lblDeleteTag_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < rptTag.Items.Count; i++)
            {
                if ((rptTag.Items[i].FindControl("cbxDel") as CheckBox).Checked == true)
                {
                    int id = WebUtils.StrToInt((rptTag.Items[i].FindControl("lblID") as Label).Text, 0);
                    DeleteTag(id);
                }
            }
            // Rebinding drops the deleted rows and hides the panel when no tags remain.
            GetTag();
        }
    }
}
