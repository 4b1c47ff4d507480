/*
 * Add-or-edit form for a recipe function category whose parent is picked from a top-level list and
 * a second-level list. lblID holds the record ID across postbacks, with "0" meaning a new record.
 * On first load the main-category list is bound, any existing record is loaded, and setType and
 * getParentID2 select the two parent lists. The chosen parent always ends up in txtParentID, which
 * the two dropdown handlers keep in sync and btnSubmit_Click reads to save the model through Add
 * or Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Norvalin.BLL.Common;
using Norvalin.WebUI.Common;
using Norvalin.BLL;
using Norvalin.BLL.Spos;

namespace Norvalin.WebUI.Admin
{
    public partial class SposFunctionCategoryAdd : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();

            // Only the first request takes the ID from the query string; a missing id becomes "0",
            // a new record.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";

            if (!IsPostBack) {
                // getMCategory must bind before getData sets ddlMCategory.SelectedValue.
                // ddlParentID is bound afterwards by getParentData; a SelectedValue set earlier in
                // setType is held by the list control and applied when the list binds.
                getMCategory();
                getData();

                getParentData();
            }
        }

        #region 功能函数

        /// <summary>
        /// 获取食谱分类
        /// </summary>
        private void getMCategory()
        {
            ddlMCategory.DataSource = BLL.Spos.SposCategory.GetAllList();
            ddlMCategory.DataTextField = "Name";
            ddlMCategory.DataValueField = "ID";
            ddlMCategory.DataBind();
        }

        /// <summary>
        /// 根据编码、等级获取数据
        /// </summary>
        private void getData()
        {
            // New records get a sort position one past the current maximum; an edit overwrites it
            // below.
            txtSortID.Text = Convert.ToString(BLL.Common.Common.GetMaxSortID("SposFunctionCategory") + 1);

            int tId = 0;
            try {
                tId = int.Parse(lblID.Text);
            } catch {
            }

            if (tId > 0) {
                Model.Spos.SposFunctionCategory tModel = BLL.Spos.SposFunctionCategory.GetModel(tId);
                if (tModel != null) {
                    txtName.Text = tModel.Name;
                    txtSortID.Text = tModel.SortID.ToString();
                    txtParentID.Text = tModel.ParentID.ToString();
                    txtNickName.Text = tModel.NickName;
                    // Types above 3 are shown as the "-1" choice with the number in txtTypeID,
                    // which btnSubmit_Click reads back whenever "-1" is selected.
                    if (tModel.TypeID > 3) {
                        ddlTypeID.SelectedValue = "-1";
                        txtTypeID.Text = tModel.TypeID.ToString();
                        txtTypeID.Visible = true;
                    } else {
                        ddlTypeID.SelectedValue = tModel.TypeID.ToString();
                    }
                    ddlMCategory.SelectedValue = tModel.CategoryID.ToString();

                    if (tModel.ParentID > 0) {
                        setType(tModel.ParentID);
                    }

                    btnSubmit.Text = " 修改 ";
                } else {
                    // An ID with no stored record is reset to "0" so a later submit adds a record
                    // instead of updating one.
                    lblID.Text = "0";
                }
            } else {
                lblID.Text = "0";
            }
        }

        /// <summary>
        /// 设置分类
        /// </summary>
        /// <param name="xId"></param>
        private void setType(Int32 xId)
        {
            // xId is the record's parent, and a missing record gives -1, which selects nothing.
            // Example: parent 12 whose parent is 5, with 5 top-level (ParentID 0). ddlParentID
            // then shows 5, and ddlParentID2 lists the children of 5 with 12 selected. If 12 is
            // itself top-level, ddlParentID shows 12 and the second list starts at its
            // placeholder. Deeper chains select nothing, but txtParentID already holds the parent.
            Int32 tPid = BLL.Spos.SposFunctionCategory.GetModel(xId)?.ParentID ?? -1;

            if (tPid > 0) {
                Int32 tPid2 = BLL.Spos.SposFunctionCategory.GetModel(tPid)?.ParentID ?? -1;

                if (tPid2 == 0) {
                    ddlParentID.SelectedValue = tPid.ToString();
                    getParentID2(tPid.ToString(), xId);
                }
            } else if (tPid == 0) {
                ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }

        /// <summary>
        /// 绑定主分类
        /// </summary>
        private void getParentData()
        {
            ddlParentID.DataSource = BLL.Spos.SposFunctionCategory.GetModelList(" ParentID=0");
            ddlParentID.DataTextField = "Name";
            ddlParentID.DataValueField = "ID";
            ddlParentID.DataBind();
            ddlParentID.Items.Insert(0, new ListItem("主分类", "0"));
        }

        /// <summary>
        /// 显示次级主分类(二级)
        /// </summary>
        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            getParentID2(ddlParentID.SelectedValue, 0);
        }

        /// <summary>
        /// 获取二级分类
        /// </summary>
        /// <param name="pId"></param>
        private void getParentID2(string pId, Int32 xId)
        {
            // txtParentID first takes the top-level ID; a positive xId then replaces it with the
            // second-level one.
            txtParentID.Text = pId;

            // "0" is the main-category choice, which has no second level, so the second list is
            // hidden.
            if (pId != "0") {
                ddlParentID2.DataSource = BLL.Spos.SposFunctionCategory.GetModelList(" ParentID=" + pId);
                ddlParentID2.DataTextField = "Name";
                ddlParentID2.DataValueField = "ID";
                ddlParentID2.DataBind();
                ddlParentID2.Items.Insert(0, new ListItem("二级主分类", "0"));

                if (xId > 0) {
                    txtParentID.Text = xId.ToString();
                    ddlParentID2.SelectedValue = xId.ToString();
                }
                ddlParentID2.Visible = true;
            } else {
                ddlParentID2.Visible = false;
            }
        }
        /// <summary>
        /// 选择2级分类，入库时还要用到
        /// </summary>
        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the placeholder falls back to the top-level selection, making the record a
            // direct child of that category.
            if (ddlParentID2.SelectedValue != "0") {
                txtParentID.Text = ddlParentID2.SelectedValue;
            } else {
                txtParentID.Text = ddlParentID.SelectedValue;
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Model.Spos.SposFunctionCategory tModel = new Model.Spos.SposFunctionCategory();
            // The int.Parse calls here run before the try, so only failures from Update or Add
            // reach the failure alert.
            tModel.ParentID = int.Parse(this.txtParentID.Text);
            tModel.Name = this.txtName.Text;
            tModel.NickName = this.txtNickName.Text;
            tModel.CategoryID = WebUtils.StrToInt(ddlMCategory.SelectedValue, 0);
            // "-1" means a custom type read from txtTypeID; text that does not parse becomes 0.
            if (ddlTypeID.SelectedValue != "-1") tModel.TypeID = WebUtils.StrToInt(ddlTypeID.SelectedValue, 0); else tModel.TypeID = WebUtils.StrToInt(txtTypeID.Text, 0);
            tModel.SortID = int.Parse(this.txtSortID.Text);

            try {
                if (lblID.Text != "0") {
                    tModel.ID = int.Parse(lblID.Text);
                    BLL.Spos.SposFunctionCategory.Update(tModel);
                    WebUtils.Alert(this.Page, "修改食谱功能分类成功！", false);
                } else {
                    BLL.Spos.SposFunctionCategory.Add(tModel);
                    WebUtils.Alert(this.Page, "添加食谱功能分类成功！", false);
                }
            } catch {
                WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // Returns to the list page, passing the p query value as its page.
            Response.Redirect("SposFunctionCategory.aspx?page=" + Request.QueryString["p"] ?? "");
        }

        /// <summary>
        /// 选择分类
        /// </summary>
        protected void ddlTypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // txtTypeID is shown only for the custom "-1" choice.
            if (ddlTypeID.SelectedValue == "-1")
                txtTypeID.Visible = true;
            else
                txtTypeID.Visible = false;
        }

        #endregion
    }
}
