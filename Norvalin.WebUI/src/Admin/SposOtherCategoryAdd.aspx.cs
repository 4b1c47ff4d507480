/*
 * Add-and-edit form for the other categories. It uses the same two-list parent picker as the
 * article category form and adds a main category, a nickname and a type. Page_Load binds the main
 * category list, then getData loads the record named by the query-string id, then the top-level
 * parent list is bound. txtParentID carries the parent to save and is updated by setType,
 * getParentID2 and the two list handlers. Type ids of 3 or less are chosen directly in ddlTypeID;
 * larger ids go through its "-1" entry and the txtTypeID box, both when loading and when saving.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Norvalin.Model.Spos;
using Norvalin.BLL.Spos;
using Norvalin.BLL.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class SposOtherCategoryAdd : Norvalin.WebUI.Common.AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            if (!IsPostBack)
            {
                // Bound first so the record's CategoryID can be selected in getData.
                getMCategory();
                getData();
                getParentData();
            }
        }

        #region 分配数据参数
        private void getMCategory()
        {
            ddlMCategory.DataSource = Norvalin.BLL.Spos.SposCategory.GetAllList();
            ddlMCategory.DataTextField = "Name";
            ddlMCategory.DataValueField = "ID";
            ddlMCategory.DataBind();
        }
        private void getData()
        {
            // The default sort value for a new record is one more than the current maximum.
            txtSortID.Text = Convert.ToString(Norvalin.BLL.Common.Common.GetMaxSortID("SposOtherCategory") + 1);
            Int32 id = 0;
            try
            {
                id = Int32.Parse(lblID.Text);
            }
            catch
            {
            }

            Norvalin.Model.Spos.SposOtherCategory model;
            if (id > 0)
            {
                model = Norvalin.BLL.Spos.SposOtherCategory.GetModel(id);
                if (model != null)
                {
                    txtName.Text = model.Name;
                    txtSortID.Text = model.SortID.ToString();
                    txtParentID.Text = model.ParentID.ToString();
                    txtNickName.Text = model.NickName;
                    // Example: TypeID 5 selects the "-1" entry and shows 5 in the revealed
                    // txtTypeID box; TypeID 2 just selects entry "2".
                    if (model.TypeID > 3)
                    {
                        ddlTypeID.SelectedValue = "-1";
                        txtTypeID.Text = model.TypeID.ToString();
                        txtTypeID.Visible = true;
                    }
                    else
                        ddlTypeID.SelectedValue = model.TypeID.ToString();

                    ddlMCategory.SelectedValue = model.CategoryID.ToString();
                    if (model.ParentID > 0) setType(model.ParentID);
                    
                    btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else lblID.Text = "0";
        }
        /// <summary>
        /// xId is the parent of the edited record. When that parent's own parent is top-level,
        /// ddlParentID shows the grandparent and ddlParentID2 shows the parent. When the parent is
        /// itself top-level, ddlParentID shows it and the second list starts at its placeholder.
        /// Deeper or missing chains leave the lists as bound.
        /// </summary>
        private void setType(int xId)
        {
            int parentId = Norvalin.BLL.Spos.SposOtherCategory.GetModel(xId)?.ParentID ?? -1;
            if (parentId > 0)
            {
                //分类修改
                int rs = Norvalin.BLL.Spos.SposOtherCategory.GetModel(parentId)?.ParentID ?? -1;
                if (rs == 0)
                {
                    ddlParentID.SelectedValue = parentId.ToString();
                    getParentID2(parentId.ToString(), xId);
                }
            }
            else if (parentId == 0)
            {
                ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }
        private void getParentData()
        {
            // Only top-level records fill the first list, with a "0" entry at the top meaning no
            // parent.
            ddlParentID.DataSource = Norvalin.BLL.Spos.SposOtherCategory.GetModelList(" ParentID=0");
            ddlParentID.DataTextField = "Name";
            ddlParentID.DataValueField = "ID";
            ddlParentID.DataBind();
            ddlParentID.Items.Insert(0, new ListItem("主分类", "0"));
        }
        #endregion

        #region ddlParentID
        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            getParentID2(ddlParentID.SelectedValue,0);
        }
        private void getParentID2(string pId,int xId)
        {
            // Choosing "0" hides the second list and saves the record as top-level; any other
            // value lists that item's children under a "0" placeholder.
            txtParentID.Text = pId;
            if (pId != "0")
            {
                //设置二级
                ddlParentID2.DataSource = Norvalin.BLL.Spos.SposOtherCategory.GetModelList(" ParentID=" + Common.WebUtils.StrToInt(pId, 0));
                ddlParentID2.DataTextField = "Name";
                ddlParentID2.DataValueField = "ID";
                ddlParentID2.DataBind();
                ddlParentID2.Items.Insert(0, new ListItem("二级主分类", "0"));
                if (xId > 0)
                {
                    txtParentID.Text = xId.ToString();
                    ddlParentID2.SelectedValue = xId.ToString();
                }
                ddlParentID2.Visible = true;
            }
            else
            {
                //不设置二级
                ddlParentID2.Visible = false;
            }
        }
        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder in the second list means the record sits directly under the
            // first-level choice.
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

        #region Button 提交
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.SposOtherCategory model = new Norvalin.Model.Spos.SposOtherCategory();
            // Parsing happens before the try, so the failure alert covers only the Update or Add
            // call.
            model.ParentID = int.Parse(txtParentID.Text);
            model.Name = txtName.Text;
            model.NickName = txtNickName.Text;
            model.CategoryID = Common.WebUtils.StrToInt(ddlMCategory.SelectedValue, 0);
            // The "-1" entry means the type comes from the free-text box instead of the list.
            if (ddlTypeID.SelectedValue != "-1")
                model.TypeID = Common.WebUtils.StrToInt(ddlTypeID.SelectedValue, 0);
            else
                model.TypeID = Common.WebUtils.StrToInt(txtTypeID.Text, 0);
            model.SortID = int.Parse(txtSortID.Text);
            try
            {
                // lblID stays "0" in add mode, including when the requested id matched no record.
                if (lblID.Text != "0")
                {
                    model.ID = Int32.Parse(lblID.Text);
                    Norvalin.BLL.Spos.SposOtherCategory.Update(model);
                    Common.WebUtils.Alert(this.Page, "修改食谱其它分类成功！", false);
                }
                else
                {
                    Norvalin.BLL.Spos.SposOtherCategory.Add(model);
                    Common.WebUtils.Alert(this.Page, "添加食谱其它分类成功！", false);
                }
            }
            catch
            {
                Common.WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            Response.Redirect("SposOtherCategory.aspx?page=" + Request.QueryString["p"] ?? "");
        }
        #endregion

        protected void ddlTypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the free-text type box only while the "-1" entry is selected.
            if (ddlTypeID.SelectedValue == "-1")
                txtTypeID.Visible = true;
            else
                txtTypeID.Visible = false;
        }
    }
}
