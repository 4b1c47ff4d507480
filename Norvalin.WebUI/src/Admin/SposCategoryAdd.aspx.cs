/*
 * Admin form that adds or edits one recipe category record. On the first request the id from the
 * query string is kept in lblID. getData then fills the fields from the stored record, or proposes
 * the next sort number for a new one, and getParentData fills the top-level parent list. The two
 * parent drop-downs and their change handlers keep txtParentID holding the chosen parent id.
 * btnSubmit_Click reads that id back with the other fields and calls Update when lblID is not "0",
 * or Add otherwise. lblID is the state that carries the add-or-edit choice across postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.BLL.Spos;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class SposCategoryAdd : AdminPageBase
    {
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Stops the response from being stored, so a reload of the form is built from current
            // data.
            Response.Cache.SetNoStore();
            // lblID is set only on the first request, and its view state keeps the id on postbacks
            // so the submit handler still knows whether it is editing. A missing id becomes "0",
            // which means add.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            if (!IsPostBack)
            {
                getData();
                getParentData();
            }

        }
        #endregion

        #region 数据读取
        /// <summary>
        /// 食谱分类读取选项
        /// </summary>
        private void  getData()
        {
            // Proposes one above the current maximum sort number, so a maximum of 12 gives 13. The
            // value is overwritten below when an existing record is loaded.
            txtSortID.Text = System.Convert.ToString(BLL.Common.Common.GetMaxSortID("SposCategory") + 1);
            int xId = 0;
            // A non-numeric id leaves xId at 0, which falls through to the add case.
            try
            {
                xId = Int32.Parse(lblID.Text);
            }
            catch
            {

            }
            if (xId > 0)
            {
                Norvalin.Model.Spos.SposCategory model = BLL.Spos.SposCategory.GetModel(xId);
                // When no record has this id, lblID is reset to "0" and the form acts as an add
                // form.
                if (model != null)
                {
                    txtName.Text = model.Name;
                    txtSortID.Text = model.SortID.ToString();
                    txtParentID.Text = model.ParentID.ToString();
                    txtNickName.Text = model.NickName;

                    // Type ids up to 3 are selected directly in ddlTypeID. Larger ones select the
                    // "-1" entry and show the actual value in txtTypeID, which btnSubmit_Click
                    // reads back whenever "-1" is selected.
                    if (model.TypeID > 3)
                    {
                        ddlTypeID.SelectedValue = "-1";
                        txtTypeID.Text = model.TypeID.ToString();
                        txtTypeID.Visible = true;
                    }
                    else
                        ddlTypeID.SelectedValue = model.TypeID.ToString();


                    // Only a record that has a parent needs the parent drop-downs positioned. A
                    // top-level record keeps the default "0" entry.
                    if (model.ParentID > 0)
                        setType(model.ParentID);
                    // The caption change is only visual; lblID alone decides between update and
                    // insert.
                    btnSubmit.Text = " 修改 ";
                }
                else
                    lblID.Text = "0";

            }
            else
                lblID.Text = "0";
        }

        /// <summary>
        /// 根据SposCategory模型ID设置下拉列表类型
        /// </summary>
        private void setType(int xId)
        {
            // xId here is the parent of the record being edited, and pId is that parent's own
            // parent. A parent that no longer exists gives -1, so nothing is selected.
            int pId = BLL.Spos.SposCategory.GetModel(xId)?.ParentID ?? -1;
            if (pId > 0)
            {
                // Only a grandparent that is itself top-level (ParentID 0) is handled. For a
                // record whose parent is 7 and whose grandparent 2 has ParentID 0, ddlParentID
                // selects 2 and ddlParentID2 selects 7. Deeper chains leave both lists at their
                // defaults.
                int ppId = BLL.Spos.SposCategory.GetModel(pId)?.ParentID ?? -1;
                if (ppId == 0)
                {
                    ddlParentID.SelectedValue = pId.ToString();
                    getParentID2(pId.ToString(),xId);
                }
            }
            else if (pId == 0)
            {
                // The parent is top-level, so it is selected in the first list and the second list
                // shows its children with the "0" entry selected.
                ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }

        /// <summary>
        /// 获取食谱分类父级选项
        /// </summary>
        private void getParentData()
        {
            // Only categories with ParentID 0 are offered as first-level parents.
            ddlParentID.DataSource = BLL.Spos.SposCategory.GetModelList(" ParentID=0");
            ddlParentID.DataTextField = "Name";
            ddlParentID.DataValueField = "ID";
            ddlParentID.DataBind();
            // The "0" entry at the top makes the record itself top-level.
            ddlParentID.Items.Insert(0, new ListItem("主分类", "0"));
        }
        #endregion

        #region 控件消息处理
        /// <summary>
        /// 父级列表选项改变事件
        /// </summary>
        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a new first-level parent refills the second list with no child preselected.
            getParentID2(ddlParentID.SelectedValue,0);
        }

        /// <summary>
        /// 获取二级食谱分类父级选项
        /// </summary>
        /// <param name="pId">父ID</param>
        private void getParentID2(string pId,int xId)
        {
            // The first-level choice becomes the parent at once, so a save is possible even if no
            // second-level item is picked.
            txtParentID.Text = pId;
            if (pId != "0")
            {
                // Fills the second list with the children of pId.
                ddlParentID2.DataSource = BLL.Spos.SposCategory.GetModelList(" ParentID=" + pId);
                ddlParentID2.DataTextField = "Name";
                ddlParentID2.DataValueField = "ID";
                ddlParentID2.DataBind();
                ddlParentID2.Items.Insert(0, new ListItem("二级主分类", "0"));
                // When editing, restores the record's direct parent as both the selection and the
                // stored parent id.
                if (xId > 0)
                {
                    txtParentID.Text = xId.ToString();
                    ddlParentID2.SelectedValue = xId.ToString();
                }
                ddlParentID2.Visible = true;
            }
            else
            {
                // With "0" chosen there is no second level to offer.
                ddlParentID2.Visible = false;
            }
        }

        /// <summary>
        /// 二级父级列表选项改变事件
        /// </summary>
        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a second-level item makes it the parent. Going back to its "0" entry reverts
            // the parent to the first-level selection.
            if (ddlParentID2.SelectedValue != "0")
            {
                txtParentID.Text = ddlParentID2.SelectedValue;
            }
            else
            {
                txtParentID.Text = ddlParentID.SelectedValue;
            }
        }
        #endregion

        #region 数据提交

        /// <summary>
        /// 添加会数据提交事件
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.SposCategory model = new Norvalin.Model.Spos.SposCategory();
            model.ParentID = int.Parse(txtParentID.Text);
            model.Name = txtName.Text;
            model.NickName = txtNickName.Text;
            // "-1" means the type id comes from the free-text box rather than the list, with 0
            // passed as the fallback.
            if (ddlTypeID.SelectedValue != "-1")
                model.TypeID = WebUtils.StrToInt(ddlTypeID.SelectedValue, 0);
            else
                model.TypeID = WebUtils.StrToInt(txtTypeID.Text, 0);
            model.SortID = int.Parse(txtSortID.Text);

            try
            {
                // lblID holds the id of the loaded record, or "0" when adding.
                if (lblID.Text != "0")
                {
                    model.ID = Int32.Parse(lblID.Text);
                    BLL.Spos.SposCategory.Update(model);
                    WebUtils.Alert(this.Page, "修改食谱主分类成功！", false);
                }
                else
                {
                    BLL.Spos.SposCategory.Add(model);
                    WebUtils.Alert(this.Page, "添加食谱主分类成功！", false);
                }
            }
            catch
            {
                // Any exception thrown by Update or Add is reported with the same failure alert.
                WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }

        /// <summary>
        /// 放弃按钮点击事件
        /// </summary>
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // Returns to the category list and passes the "p" query value as its page.
            Response.Redirect("SposCategory.aspx?page=" + Request.QueryString["p"] ?? "");
        }

        #endregion

        protected void ddlTypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "-1" is the entry that lets a type id outside the list be typed in.
            if (ddlTypeID.SelectedValue == "-1")
                txtTypeID.Visible = true;
            else
                txtTypeID.Visible = false;
        }
    }
}
