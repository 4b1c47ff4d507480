/*
 * Admin form that creates or edits a Spos record. On the first request it fills six multi-select
 * lists from the business layer. When the query string carries a positive id, it then loads that
 * record into the form and keeps its id, owner and IsUser flag in labels. On submit the form is
 * copied into a new model, and lblID decides between Update and Add; comma-separated tags typed
 * into txtSposTag are then added one by one through SetTag. An upload saves the picture under
 * file/spu/Pic/Max/, optionally watermarks it and writes a thumbnail with the same name into Min/,
 * and txtPic carries the relative path between requests, while clicking the picture deletes both
 * files and reopens the upload controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Norvalin.BLL;
using Norvalin.BLL.Common;
using Norvalin.WebUI.Common;
using Norvalin.BLL.Spos;
using Norvalin.Model.Spos;

namespace Norvalin.WebUI.Admin
{
    public partial class SposAdd : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks the response no-store so the form is always rebuilt from the server and never
            // shown from a cached copy.
            Response.Cache.SetNoStore();
            // lblID is seeded only on the first request, and a missing id gives "0", which getData
            // and btnSubmit_Click both treat as add mode; on postbacks the label keeps whatever
            // getData left in it.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            // The text boxes carry the ingredient id lists across postbacks, so each non-empty one
            // is copied into its display div on every request to keep the shown markup in step
            // with the posted text.
            if (txtTogethersSposStuffIDs.Text.Trim().Length > 0)
                divTogethersSposStuffIDs.InnerHtml = txtTogethersSposStuffIDs.Text;
            if (txtAccessoriesSposStuffIDs.Text.Trim().Length > 0)
                divAccessoriesSposStuffIDs.InnerHtml = txtAccessoriesSposStuffIDs.Text;
            if (txtSeasoningSposStuffIDs.Text.Trim().Length > 0)
                divSeasoningSposStuffIDs.InnerHtml = txtSeasoningSposStuffIDs.Text;
            if (!IsPostBack)
            {
                // Defaults the date to the current time; for an existing record getData overwrites
                // it with CreateDT.
                txtDatetime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The lists must be bound before getData runs, because getData selects their items
                // by value.
                getCategoryData();
                getData();
            }
        }
        //获取分类数据
        private void getCategoryData()
        {
            //菜谱分类
            ddlCategory.DataSource = Norvalin.BLL.Spos.SposCategory.GetAllList ();
            // Category lists show Name and use the row's ID as value, so the comma-separated ID
            // strings saved on the record can be matched back with FindByValue.
            ddlCategory.DataTextField = "Name";
            ddlCategory.DataValueField = "ID";
            ddlCategory.DataBind();
            //地方特色菜谱分类
            ddlSposLocalCategory.DataSource = Norvalin.BLL.Spos.SposLocalCategory.GetAllList();
            ddlSposLocalCategory.DataTextField = "Name";
            ddlSposLocalCategory.DataValueField = "ID";
            ddlSposLocalCategory.DataBind();
            //菜式分类
            ddlSposFunctionCategory.DataSource = Norvalin.BLL.Spos.SposFunctionCategory.GetAllList();
            ddlSposFunctionCategory.DataTextField = "Name";
            ddlSposFunctionCategory.DataValueField = "ID";
            ddlSposFunctionCategory.DataBind();
            //佳肴其它分类
            ddlSposOtherCategory.DataSource = Norvalin.BLL.Spos.SposOtherCategory.GetAllList();
            ddlSposOtherCategory.DataTextField = "Name";
            ddlSposOtherCategory.DataValueField = "ID";
            ddlSposOtherCategory.DataBind();

            //适合季节
            ddlFitSeason.DataSource = WebUtils.getFitSeasondt();
            // Season and time lists use Name as both text and value, so FitSeason and FitTime are
            // saved as names rather than ids.
            ddlFitSeason.DataTextField = "Name";
            ddlFitSeason.DataValueField = "Name";
            ddlFitSeason.DataBind();
            //适合时间
            ddlFitTime.DataSource = WebUtils.getFitTime();
            ddlFitTime.DataTextField = "Name";
            ddlFitTime.DataValueField = "Name";
            ddlFitTime.DataBind();
        }
        //获取数据
        private void getData()
        {
            // Non-numeric ids leave id at 0, which falls through to the branch that resets lblID
            // to "0".
            int id = 0;
            try
            {
                id = int.Parse(lblID.Text);
            }
            catch
            {
            }

            if (id > 0)
            {
                // A null model, meaning no such record, also resets lblID to "0", so a later
                // submit adds a new record instead of updating.
                Norvalin.Model.Spos.Spos xModel = Norvalin.BLL.Spos.Spos.GetModel(id);
                if (xModel != null)
                {
                    // UserID and IsUser have no inputs on the form, so they are parked in labels
                    // for btnSubmit_Click to read back, which keeps the original owner and flag on
                    // update.
                    lblID.Text = xModel.ID.ToString();
                    lblUserID.Text = xModel.UserID.ToString();
                    lblIsUser.Text = xModel.IsUser.ToString();

                    // btnSubmit_Click saves ID lists wrapped in commas, e.g. ",3,7," splits into
                    // "", "3", "7", "". FindByValue finds no item for the empty pieces or for IDs
                    // no longer listed, and the resulting exception is swallowed, so those values
                    // are simply skipped.
                    string[] ssa = xModel.CategoryIDs.Split(',');
                    for (int i = 0; i < ssa.Length; i++)
                    {
                        try
                        {
                            ddlCategory.Items.FindByValue(ssa[i]).Selected = true;
                        }
                        catch { }
                    }

                    string[] ssa2 = xModel.LocalCategoryIDs.Split(',');
                    for (int i = 0; i < ssa2.Length; i++)
                    {
                        try
                        {
                            ddlSposLocalCategory.Items.FindByValue(ssa2[i]).Selected = true;
                        }
                        catch { }
                    }

                    string[] ssa3 = xModel.SposFunctionCategoryIDs.Split(',');
                    for (int i = 0; i < ssa3.Length; i++)
                    {
                        try
                        {
                            ddlSposFunctionCategory.Items.FindByValue(ssa3[i]).Selected = true;
                        }
                        catch { }
                    }

                    string[] ssa4 = xModel.OtherCategoryIDs.Split(',');
                    for (int i = 0; i < ssa4.Length; i++)
                    {
                        try
                        {
                            ddlSposOtherCategory.Items.FindByValue(ssa4[i]).Selected = true;
                        }
                        catch { }
                    }

                    // FitSeason and FitTime are saved as plain comma-joined names without the
                    // wrapping commas, and are matched against the list values by name.
                    string[] ssa5 = xModel.FitSeason.Split(',');
                    for (int i = 0; i < ssa5.Length; i++)
                    {
                        try
                        {
                            ddlFitSeason.Items.FindByValue(ssa5[i]).Selected = true;
                        }
                        catch { }
                    }
                    string[] ssa6 = xModel.FitTime.Split(',');
                    for (int i = 0; i < ssa6.Length; i++)
                    {
                        try
                        {
                            ddlFitTime.Items.FindByValue(ssa6[i]).Selected = true;
                        }
                        catch { }
                    }

                    txtPic.Text = xModel.Pic;
                    txtTitle.Text = xModel.Title;
                    txtTitle2.Text = xModel.Title2;
                    txtContent.Text = xModel.Content;
                    txtTogethersSposStuffIDs.Text = xModel.TogethersSposStuffIDs;
                    // The display divs receive the same ingredient lists as the text boxes; after
                    // this, Page_Load refreshes them from the boxes on each postback.
                    divTogethersSposStuffIDs.InnerHtml = xModel.TogethersSposStuffIDs;
                    txtAccessoriesSposStuffIDs.Text = xModel.AccessoriesSposStuffIDs;
                    divAccessoriesSposStuffIDs.InnerHtml = xModel.AccessoriesSposStuffIDs;
                    txtSeasoningSposStuffIDs.Text = xModel.SeasoningSposStuffIDs;
                    divSeasoningSposStuffIDs.InnerHtml = xModel.SeasoningSposStuffIDs;
                    txtFeatures.Text = xModel.Features;
                    txtSposTechnology.Text = xModel.SposTechnology;
                    txtMakeMethods.Text = xModel.MakeMethods;
                    txtDatetime.Text = xModel.CreateDT.ToString();

                    ddlFitSeason.Text = xModel.FitSeason.ToString();
                    ddlFitTime.Text = xModel.FitTime.ToString();
                    txtOtherContent.Text = xModel.OtherContent;
                    txtDataSource.Text = xModel.DataSource;
                    txtAuthor.Text = xModel.Author;
                    cbxIsIndexPic.Checked=xModel.IsIndexPic;
                    cbxIsTop.Checked=xModel.IsTop;
                    txtTaste.Text = xModel.Taste;
                    txtProductionTime.Text = xModel.ProductionTime;
                    cbxIsFeatures.Checked = xModel.IsFeatures;

                    //图片加载显示
                    string strImgPic = xModel.Pic;
                    // The preview uses the Min/ twin of the stored Max/ path, matching the layout
                    // lbtnUpdatePic_Click writes. When the file exists, the upload controls are
                    // locked, so the picture must be removed through imgPic_Click before another
                    // can be uploaded.
                    if (System.IO.File.Exists(Server.MapPath("../" + strImgPic)))
                    {
                        imgPic.ImageUrl = "../" + strImgPic.Replace("/Max/", "/Min/");
                        lblImgPic.Visible = true;
                        File1.Enabled = false;
                        lbtnUpdatePic.Enabled = false;
                        txtPic.ReadOnly = true;
                    }

                    // Existing tags are bound only for a found record, and the button caption
                    // switches to edit wording.
                    GetTag();
                    btnSubmit.Text = " 修改 ";
                }
                else
                    lblID.Text = "0";
            }
            else
                lblID.Text = "0";
        }
        /// <summary>
        /// Builds a new model purely from form controls, labels and the cookie; nothing is read
        /// back from the database before Update or Add is called.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.Spos _model = new Norvalin.Model.Spos.Spos();
            _model.AccessoriesSposStuffIDs = txtAccessoriesSposStuffIDs.Text;
            _model.Author = txtAuthor.Text;
            // Selected IDs are wrapped in commas, e.g. selections 3 and 7 give ",3,7,", which is
            // the form getData splits. With nothing selected the property is left unassigned,
            // while the name fields are always set from the selected labels.
            if (ddlCategory.SelectedValuesToString(",").ToString().Trim().Length > 0)
                _model.CategoryIDs = "," + ddlCategory.SelectedValuesToString(",").ToString() + ",";
            _model.CategoryName = ddlCategory.SelectedLabelsToString(",").ToString().Trim ();
            _model.Content = txtContent.Text;
            _model.CreateDT = WebUtils.ConverToDateTime(txtDatetime.Text);
            _model.DataSource = txtDataSource.Text;
            _model.Features = txtFeatures.Text;
            // Season and time stay plain comma-joined names, matching how getData splits and
            // selects them.
            _model.FitSeason = ddlFitSeason.SelectedValuesToString(",").ToString();
            _model.FitTime = ddlFitTime.SelectedValuesToString(",").ToString();
            _model.IsIndexPic = cbxIsIndexPic.Checked;
            _model.IsTop = cbxIsTop.Checked;
            // Reads back the flag getData stored; false is passed as the fallback value for an
            // unparsable label.
            _model.IsUser = WebUtils.StrToBool(lblIsUser.Text, false);
            if (ddlSposLocalCategory.SelectedValuesToString(",").ToString().Trim().Length > 0)
                _model.LocalCategoryIDs = "," + ddlSposLocalCategory.SelectedValuesToString(",").ToString() + ",";
            _model.LocalCategoryName = ddlSposLocalCategory.SelectedLabelsToString(",").ToString().Trim();
            _model.MakeMethods = txtMakeMethods.Text;
            if (ddlSposOtherCategory.SelectedValuesToString(",").ToString().Trim().Length > 0)
                _model.OtherCategoryIDs = "," + ddlSposOtherCategory.SelectedValuesToString(",").ToString() + ",";
            _model.OtherCategoryName = ddlSposOtherCategory.SelectedLabelsToString(",").ToString().Trim();
            _model.OtherContent = txtOtherContent.Text;
            _model.Pic = txtPic.Text;
            _model.SeasoningSposStuffIDs = txtSeasoningSposStuffIDs.Text;
            if (ddlSposFunctionCategory.SelectedValuesToString(",").ToString().Trim().Length > 0)
                _model.SposFunctionCategoryIDs = "," + ddlSposFunctionCategory.SelectedValuesToString(",").ToString() + ",";
            _model.SposFunctionCategoryName =ddlSposFunctionCategory.SelectedLabelsToString (",").ToString().Trim();
            _model.SposTechnology = txtSposTechnology.Text;
            _model.Title = txtTitle.Text;
            _model.Title2 = txtTitle2.Text;
            _model.TogethersSposStuffIDs = txtTogethersSposStuffIDs.Text;
            // A path with no file behind it, e.g. after imgPic_Click deleted the picture, is saved
            // as an empty Pic.
            if (!System.IO.File.Exists(Server.MapPath("../" + txtPic.Text)))
                _model.Pic = "";
            _model.Taste = txtTaste.Text;
            _model.ProductionTime = txtProductionTime.Text;
            _model.IsFeatures = cbxIsFeatures.Checked;
            _model.UpdateDT = DateTime.Now;
            _model.UpdateUserID = 0;
            try
            {
                // In add mode the creator is the admin id from the cookie; a missing cookie or
                // non-numeric value throws and falls back to 0.
                _model.UserID = int.Parse(Request.Cookies["Admin_cook_AdminID"].Value);
            }
            catch
            {
                _model.UserID = 0;
            }

            try
            {
                // lblID is "0" for a new record; any other value is parsed, and a non-numeric one
                // throws into the outer catch, which only shows the failure alert.
                if (lblID.Text != "0")
                {
                    _model.ID = int.Parse(lblID.Text);
                    _model.UpdateDT = DateTime.Now;
                    try
                    {
                        // On update the cookie admin becomes UpdateUserID, while UserID is
                        // restored from lblUserID so the original creator is kept.
                        _model.UpdateUserID = int.Parse(Request.Cookies["Admin_cook_AdminID"].Value);
                    }
                    catch
                    {
                        _model.UpdateUserID = 0;
                    }
                    try
                    {
                        _model.UserID = int.Parse(lblUserID.Text);
                    }
                    catch
                    {
                        _model.UserID = 0;
                    }
                    Norvalin.BLL.Spos.Spos.Update(_model);

                    // Tags are added only after Update; each comma-separated piece goes to SetTag
                    // untrimmed, and SetTag skips blank pieces. Existing tags are not touched
                    // here; they are removed only through lblDeleteTag_Click.
                    if (txtSposTag.Text.Trim().Length > 0)
                    {
                        string[] arr;
                        arr = txtSposTag.Text.Trim().Split(',');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            SetTag(_model.ID, arr[i].ToString());
                        }
                    }
                    // Clearing the box stops the same tags being added again by the next save in
                    // this edit session.
                    txtSposTag.Text = "";
                    WebUtils.Alert(this.Page, "修改食谱成功！", false);
                }
                else
                {
                    // Add returns the new record's id, which becomes SposID for every tag. lblID
                    // is left at "0" here, so submitting again adds another record.
                    int rest = Norvalin.BLL.Spos.Spos.Add(_model);
                    if (txtSposTag.Text.Trim().Length > 0)
                    {
                        string[] arr;
                        arr = txtSposTag.Text.Trim().Split(',');
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (arr[i].Trim().Length > 0)
                                SetTag(rest, arr[i].Trim().ToString());
                        }
                    }
                    WebUtils.Alert(this.Page, "添加食谱成功！", false);
                }
            }
            catch
            { WebUtils.Alert(this.Page, "失败了，请重新添加！", false); }
        }

        #region 获取食谱标签
        /// <summary>
        /// Lists tags whose SposId equals the id in lblID; StrToInt with fallback 0 keeps the
        /// filter numeric. The lblTag panel is shown only when at least one tag row was bound.
        /// </summary>
        private void GetTag()
        {
            rptTag.DataSource = Norvalin.BLL.Spos.SposTag.GetModelList(" SposId=" + WebUtils.StrToInt(lblID.Text, 0));
            rptTag.DataBind();

            if (rptTag.Items.Count > 0)
                lblTag.Visible = true;
            else
                lblTag.Visible = false;
        }
        /// <summary>
        /// Blank tags are ignored, and each new tag starts with SearchNum 0. A failing Add only
        /// shows an alert naming that tag, so the loop in btnSubmit_Click carries on with the next
        /// one.
        /// </summary>
        private void SetTag(int SposId, string TagStr)
        {
            if (TagStr.Trim().Length > 0)
            {
                Norvalin.Model.Spos.SposTag xModelTag = new Norvalin.Model.Spos.SposTag();
                xModelTag.SearchNum = 0;
                xModelTag.SposID = SposId;
                xModelTag.TagName = TagStr;
                try
                {
                    Norvalin.BLL.Spos.SposTag.Add(xModelTag);
                }
                catch
                {
                    WebUtils.Alert(this.Page, "添加标签“" + TagStr + "”失败！", false);
                }
            }
        }
        /// <summary>
        /// Failures become an alert rather than an exception, so lblDeleteTag_Click keeps
        /// processing the remaining checked rows.
        /// </summary>
        private void DeleteTag(int xId)
        {
            try
            {
                Norvalin.BLL.Spos.SposTag.Delete (xId);
            }
            catch
            {
                WebUtils.Alert(this.Page, "删除标签失败！", false);
            }
        }
        #endregion

        /// <summary>
        /// Returns to the Spos list page, passing on the p query value as its page parameter.
        /// </summary>
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            Response.Redirect("Spos.aspx?page=" + Request.QueryString["p"] ?? "");
        }

        protected void lbtnUpdatePic_Click(object sender, EventArgs e)
        {
            // An upload is accepted only when the browser-reported content type contains jpeg,
            // bmp, gif or png and WebUtils.IsPicFile also accepts the file name.
            if (File1.PostedFile.FileName.Trim().Length > 0)
            {
                if ((File1.PostedFile.ContentType.IndexOf("jpeg") >= 0 ||
                  File1.PostedFile.ContentType.IndexOf("bmp") >= 0 ||
                  File1.PostedFile.ContentType.IndexOf("gif") >= 0 ||
                  File1.PostedFile.ContentType.IndexOf("png") >= 0) && WebUtils.IsPicFile(File1.PostedFile.FileName))
                {
                    try
                    {
                        // Decoding the stream throws for data that is not an image, which lands in
                        // the catch with the same "choose an image" alert. The decoded image is
                        // only a check and is disposed at once.
                        System.Drawing.Image img = System.Drawing.Image.FromStream(File1.PostedFile.InputStream);
                        img.Dispose();
                        Norvalin.WebUI.Common.XImage sz = new XImage();
                        string strPicPath = "file/spu/Pic/";
                        // The name is the date as yyyyMMdd plus four digits drawn by GetRndNum, so
                        // uploads made on the same day differ only in those four digits.
                        string strPicFileName = System.DateTime.Now.ToString("yyyyMMdd") + GetRndNum("0,1,2,3,4,5,6,7,8,9", 4);
                        int iPosi = File1.PostedFile.FileName.LastIndexOf(".");
                        // The extension is everything from the last dot of the client file name,
                        // dot included, e.g. ".png".
                        string strPicExtendName = File1.PostedFile.FileName.Substring(iPosi);

                        // Max/ holds originals and Min/ holds thumbnails under the same file name;
                        // getData and imgPic_Click derive one path from the other by swapping
                        // these folder names.
                        if (!System.IO.Directory.Exists(Server.MapPath("../" + strPicPath + "Max/")))
                            System.IO.Directory.CreateDirectory(Server.MapPath("../" + strPicPath + "Max/"));
                        if (!System.IO.Directory.Exists(Server.MapPath("../" + strPicPath + "Min/")))
                            System.IO.Directory.CreateDirectory(Server.MapPath("../" + strPicPath + "Min/"));
                        File1.PostedFile.SaveAs(Server.MapPath("../" + strPicPath + "Max/") + strPicFileName + strPicExtendName);
                        // txtPic holds the path without the leading "../", which is the form saved
                        // in Pic and later prefixed again when mapping to disk.
                        txtPic.Text = strPicPath + "Max/" + strPicFileName + strPicExtendName;

                        //是否加水印
                        if (cbxSY.Checked)
                            sz.Mark("../" + strPicPath + "Max/" + strPicFileName + strPicExtendName, txtSYFont.Text);

                        //是否需要生成缩略图
                        if (cbxSLT.Checked)
                        {
                            // 150 and 113 are passed as the fallback width and height for boxes
                            // that do not hold a number.
                            sz.ToThumbnail("../" + strPicPath + "Max/" + strPicFileName + strPicExtendName,//原图
                                "../" + strPicPath + "Min/" + strPicFileName + strPicExtendName,//缩略图
                                WebUtils.StrToInt(txtSLTW.Text, 150),//缩略图宽
                                WebUtils.StrToInt(txtSLTH.Text, 113));//缩略图高

                            //显示上传图片
                            imgPic.ImageUrl = "../" + strPicPath + "Min/" + strPicFileName + strPicExtendName;
                        }
                        else
                        {
                            //显示上传图片
                            imgPic.ImageUrl = "../" + strPicPath + "Max/" + strPicFileName + strPicExtendName;
                        }
                        // Locks the upload controls until imgPic_Click removes the picture, the
                        // same state getData sets for an existing picture.
                        txtPic.ReadOnly = true;
                        lblImgPic.Visible = true;
                        File1.Enabled = false;
                        lbtnUpdatePic.Enabled = false;
                        WebUtils.Alert(this.Page, "上传文件成功!", false);

                    }
                    catch
                    {
                        WebUtils.Alert(this.Page, "请选择图片文件(BMP,JPG,GIF,PNG)", false);
                    }
                }
                else
                {
                    WebUtils.Alert(this.Page, "请选择图片文件(BMP,JPG,GIF,PNG)", false);
                }
            }
            else
            {
                WebUtils.Alert(this.Page, "请选择要上传的文件", false);
            }
        }

        /// <summary>
        /// Deletes the picture and its Min/ thumbnail, then clears txtPic and re-enables uploading.
        /// Each path must pass IsInPicFolder, so only files under file/spu/Pic/ are ever deleted.
        /// The record keeps its old path until the next submit, where the missing file makes
        /// btnSubmit_Click save an empty Pic.
        /// </summary>
        protected void imgPic_Click(object sender, EventArgs e)
        {
            txtPic.Text = txtPic.Text;
            string strMaxFile = Server.MapPath("../") + txtPic.Text;
            string strMinFile = Server.MapPath("../") + txtPic.Text.Replace("/Max/", "/Min/");
            if (IsInPicFolder(strMaxFile) && System.IO.File.Exists(strMaxFile))
                System.IO.File.Delete(strMaxFile);
            if (IsInPicFolder(strMinFile) && System.IO.File.Exists(strMinFile))
                System.IO.File.Delete(strMinFile);
            txtPic.Text = "";
            txtPic.ReadOnly = false;
            lblImgPic.Visible = false;
            File1.Enabled = true;
            lbtnUpdatePic.Enabled = true;
        }

        /// <summary>
        /// GetFullPath resolves both paths, collapsing segments such as "..", and the file must
        /// then start with the picture folder plus a trailing separator, ignoring case. The
        /// separator stops a sibling folder whose name merely begins with Pic from matching, and
        /// any path exception returns false, which blocks the delete.
        /// </summary>
        private bool IsInPicFolder(string strFile)
        {
            try
            {
                string strBase = System.IO.Path.GetFullPath(Server.MapPath("../file/spu/Pic/"));
                if (!strBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    strBase += System.IO.Path.DirectorySeparatorChar;
                string strFull = System.IO.Path.GetFullPath(strFile);
                return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        #region 生成随机码

        /// <summary>
        /// 生成随机码(例如生成6位长度的，包含A-Z,0-9的随机码)
        /// </summary>
        /// <param name="str">字符集</param>
        /// <param name="Leng">要生成的随机码长度</param>
        private string GetRndNum(string str, int Leng)
        {
            // str is a comma-separated symbol set, and each of the Leng rounds appends one
            // randomly chosen symbol, e.g. "0,1,2,3,4,5,6,7,8,9" with 4 gives four digits. A new
            // clock-seeded Random is created on every call.
            Random rd = new Random();
            string[] ss2 = str.Split(',');
            string sTemp = "";
            int a = 0;
            for (int i = 0; i < Leng; i++)
            {
                a = rd.Next(ss2.Length);
                sTemp = sTemp + ss2[a].ToString();
            }
            return sTemp;
        }
        #endregion

        /// <summary>
        /// Deletes each repeater row whose cbxDel box is checked, using the id in that row's own
        /// lblID label, 0 if it is not numeric. It then rebinds, so removed tags disappear and the
        /// panel hides when none remain.
        /// </summary>
        protected void lblDeleteTag_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < rptTag.Items.Count; i++)
            {
                if (((CheckBox)rptTag.Items[i].FindControl("cbxDel")).Checked == true)
                {
                    int xTagId = WebUtils.StrToInt(((Label)rptTag.Items[i].FindControl("lblID")).Text, 0);
                    DeleteTag(xTagId);
                }
            }
            GetTag();//重新绑定
        }

    }
}
