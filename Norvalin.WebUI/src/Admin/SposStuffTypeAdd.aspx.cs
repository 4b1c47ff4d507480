/*
 * Add-or-edit form for SposStuffType categories. Each category hangs under a root category, picked
 * in ddlParentID, and optionally under one of that root's children, picked in ddlParentID2. The id
 * query value is stored in lblID, where "0" means add mode. getData fills the form and calls
 * setType, which walks up the parent chain to preselect both dropdowns. Every dropdown change
 * writes the chosen parent ID into txtParentID, which btnSubmit_Click parses as ParentID before
 * calling Add or Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.WebUI.Common;
using Norvalin.Model.Spos;

namespace Norvalin.WebUI.Admin
{
    public partial class SposStuffTypeAdd : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // A missing id becomes "0"; this is set only on the first request so that lblID keeps
            // its value through postbacks.
            if (!IsPostBack) lblID.Text = ((Request.QueryString["id"] ?? "0"));
            if (!IsPostBack)
            {
                getData();
                getParentData();
            }
        }
        /// <summary>
        /// 获取相应数据,填充表单
        /// </summary>
        private void getData()
        {
            // A new category defaults to the current maximum SortID plus one; edit mode overwrites
            // this value with the stored one.
            txtSortID.Text = Convert.ToString(Norvalin.BLL.Common.Common.GetMaxSortID("SposStuffType") + 1);
            int xId = 0;
            try
            {
                // A non-numeric id leaves xId at 0, so the form falls back to add mode.
                xId = int.Parse(lblID.Text);
            }
            catch
            {
            }

            if(xId > 0)
            {
                Norvalin.Model.Spos.SposStuffType xModel = Norvalin.BLL.Spos.SposStuffType.GetModel(xId);
                if(xModel != null)
                {
                    txtName.Text = xModel.Name;
                    txtSortID.Text = xModel.SortID.ToString();
                    txtParentID.Text = xModel.ParentID.ToString();
                    // A root category (ParentID 0) leaves both dropdowns at their placeholders.
                    if (xModel.ParentID > 0) setType(xModel.ParentID);
                    btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else
                lblID.Text = "0";
        }

        /// <summary>
        /// The argument is the edited item's parent. Example: parent 7 under 3, and 3 under root 0,
        /// gives ddlParentID 3 and ddlParentID2 with 7 selected. If 7's own parent is 0,
        /// ddlParentID becomes 7 and its children are listed with none selected.
        /// </summary>
        private void setType(int xId)
        {
            // A missing record maps to -1, which matches neither branch, so the dropdowns stay
            // untouched; a grandparent that is not a root does the same.
            int pId = Norvalin.BLL.Spos.SposStuffType.GetModel(xId)?.ParentID ?? -1;
            int pId2;
            if (pId > 0)
            {
                pId2 = Norvalin.BLL.Spos.SposStuffType.GetModel(pId)?.ParentID ?? -1;
                if (pId2 == 0)
                {
                    ddlParentID.SelectedValue = pId.ToString();
                    getParentID2(pId.ToString(), xId);
                }
            }
            else if (pId == 0)
            {
                ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }

        private void getParentData()
        {
            ddlParentID.DataSource = Norvalin.BLL.Spos.SposStuffType.GetModelList(" ParentID=0");
            ddlParentID.DataTextField= "Name";
            ddlParentID.DataValueField = "ID";
            ddlParentID.DataBind();
            // The root option with value "0" is inserted after binding so that it stays first.
            ddlParentID.Items.Insert(0, new ListItem("主分类", "0"));
        }

        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a root clears any second-level choice, since 0 selects nothing in
            // ddlParentID2.
            getParentID2(ddlParentID.SelectedValue,0);
        }

        private void getParentID2(string pId,int xId)
        {
            // txtParentID is first set to the root, and is overwritten below only when a
            // second-level ID is given.
            txtParentID.Text = pId;
            if (pId == "0") { ddlParentID2.Visible = false; }
            else
            {
                ddlParentID2.DataSource = Norvalin.BLL.Spos.SposStuffType.GetModelList(" ParentID=" + pId);
                ddlParentID2.DataTextField = "Name";
                ddlParentID2.DataValueField = "ID";
                ddlParentID2.DataBind();
                // The "0" placeholder means no second-level category, so the parent stays the
                // root.
                ddlParentID2.Items.Insert(0, new ListItem("二级主分类", "0"));
                if (xId > 0)
                {
                    txtParentID.Text = xId.ToString();
                    ddlParentID2.SelectedValue = xId.ToString();
                }
                ddlParentID2.Visible = true;
            }
        }

        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlParentID2.SelectedValue != "0")
            {
                txtParentID.Text = ddlParentID2.SelectedValue;
            }
            else
            {
                // Going back to the placeholder restores the root as the parent.
                txtParentID.Text = ddlParentID.SelectedValue;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.SposStuffType model = new Norvalin.Model.Spos.SposStuffType();
            model.Name = txtName.Text;
            // Both parses run before the try block, so txtSortID and txtParentID must already hold
            // integers.
            model.SortID = int.Parse(txtSortID.Text);
            // TypeID is always saved as 0 from this form.
            model.TypeID = 0;
            model.ParentID= int.Parse(txtParentID.Text);

            try
            {
                if (lblID.Text != "0")//修改
                {
                    model.ID = int.Parse(lblID.Text);
                    Norvalin.BLL.Spos.SposStuffType.Update(model);
                    WebUtils.Alert(this.Page, "修改食谱原料分类成功！", false);
                }
                else//添加
                {
                    Norvalin.BLL.Spos.SposStuffType.Add(model);
                    WebUtils.Alert(this.Page, "添加食谱原料分类成功！", false);
                }
            }
            catch
            {
                WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }

        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // Returns to the category list, carrying the p query value as its page number; if p is
            // missing, the page value is empty.
            Response.Redirect("SposStuffType.aspx?page=" + Request.QueryString["p"] ?? "");
        }
    }
}
