/*
 * Add-or-edit form for a local category, which sits in a tree under a parent and is linked to a
 * SposCategory entry. lblID keeps the record id across postbacks, and 0 means a new record. The
 * parent is picked through two cascading lists: top-level categories in ddlParentID and their
 * children in ddlParentID2. The value actually saved is whatever txtParentID holds, and
 * getParentID2 and the list handlers keep that box in step with the lists. TypeID comes from
 * ddlTypeID, or from txtTypeID when the list shows -1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.Model;
using Norvalin.BLL;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class SposLocalCategoryAdd : Common.AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // Set only on the first load; later postbacks read the id kept in the label.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            if (!IsPostBack)
            {
                this.getMCategory();
                this.getData();
                this.getParentData();
            }
        }

        private void getMCategory()
        {
            this.ddlMCategory.DataSource = Norvalin.BLL.Spos.SposCategory.GetAllList();
            this.ddlMCategory.DataTextField = "Name";
            this.ddlMCategory.DataValueField = "ID";
            this.ddlMCategory.DataBind();
        }

        private void getData()
        {
            // A new record defaults to one more than the current highest sort value. Editing
            // replaces this with the stored value.
            this.txtSortID.Text = Convert.ToString(BLL.Common.Common.GetMaxSortID("SposLocalCategory") + 1);

            int classID = 0;
            try
            {
                classID = int.Parse(lblID.Text);
            }
            catch { }
            if (classID > 0)
            {
                Norvalin.Model.Spos.SposLocalCategory dataInfo = Norvalin.BLL.Spos.SposLocalCategory.GetModel(classID);
                if (dataInfo != null)
                {
                    this.txtName.Text = dataInfo.Name;
                    this.txtSortID.Text = dataInfo.SortID.ToString();
                    this.txtParentID.Text = dataInfo.ParentID.ToString();
                    this.txtNickName.Text = dataInfo.NickName;
                    // Type values above 3 are shown through the -1 list entry plus the visible
                    // free-text box.
                    if (dataInfo.TypeID > 3)
                    {
                        this.ddlTypeID.SelectedValue = "-1";
                        this.txtTypeID.Text = dataInfo.TypeID.ToString();
                        this.txtTypeID.Visible = true;
                    }
                    else this.ddlTypeID.SelectedValue = dataInfo.TypeID.ToString();
                    this.ddlMCategory.SelectedValue = dataInfo.CategoryID.ToString();
                    // Only records that have a parent need the parent lists restored.
                    if (dataInfo.ParentID > 0)
                        setType(dataInfo.ParentID);
                    this.btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else lblID.Text = "0";
        }

        /// <summary>
        /// Restores both parent lists by walking up the tree from the record's parent, xId.
        /// Example: xId is 12, the parent of 12 is 5, and the parent of 5 is 0. Then 5 is selected
        /// in the first list, the children of 5 fill the second list with 12 selected, and
        /// txtParentID becomes 12. If xId's own parent is 0, xId is selected in the first list and
        /// its children are loaded with none selected. A missing record gives -1, and deeper chains
        /// leave the lists unchanged.
        /// </summary>
        private void setType(int xId)
        {
            int pID = Norvalin.BLL.Spos.SposLocalCategory.GetModel(xId)?.ParentID ?? -1;
            if (pID > 0)
            {
                int ppID = Norvalin.BLL.Spos.SposLocalCategory.GetModel(pID)?.ParentID ?? -1;
                if (ppID == 0)
                {
                    this.ddlParentID.SelectedValue = pID.ToString();
                    getParentID2(pID.ToString(), xId);
                }
            }
            else if (pID == 0)
            {
                this.ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }

        private void getParentData()
        {
            this.ddlParentID.DataSource = Norvalin.BLL.Spos.SposLocalCategory.GetModelList(" ParentID=0");
            this.ddlParentID.DataTextField = "Name";
            this.ddlParentID.DataValueField = "ID";
            this.ddlParentID.DataBind();
            // The 0 entry means no parent, which makes the record top-level.
            this.ddlParentID.Items.Insert(0, new ListItem("主分类", "0"));
        }

        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            getParentID2(this.ddlParentID.SelectedValue, 0);
        }

        /// <summary>
        /// Sets txtParentID to pId first, then to xId when xId is positive, so the saved parent is
        /// the deepest selection. When pId is 0, the second list is hidden and the parent stays 0.
        /// </summary>
        private void getParentID2(string pId, int xId)
        {
            this.txtParentID.Text = pId;
            if (pId != "0")
            {
                this.ddlParentID2.DataSource = Norvalin.BLL.Spos.SposLocalCategory.GetModelList(" ParentID=" + pId);
                this.ddlParentID2.DataTextField = "Name";
                this.ddlParentID2.DataValueField = "ID";
                this.ddlParentID2.DataBind();
                this.ddlParentID2.Items.Insert(0, new ListItem("二级主分类", "0"));
                if (xId > 0)
                {
                    this.txtParentID.Text = xId.ToString();
                    this.ddlParentID2.SelectedValue = xId.ToString();
                }
                this.ddlParentID2.Visible = true;
            }
            else
            {
                this.ddlParentID2.Visible = false;
            }
        }

        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlParentID2.SelectedValue != "0")
            {
                this.txtParentID.Text = this.ddlParentID2.SelectedValue;
            }
            else
            {
                // When the second list is reset to 0, the parent falls back to the top-level
                // choice in the first list.
                this.txtParentID.Text = this.ddlParentID.SelectedValue;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.SposLocalCategory dataInfo = new Norvalin.Model.Spos.SposLocalCategory();
            dataInfo.ParentID = int.Parse(this.txtParentID.Text);
            dataInfo.Name = this.txtName.Text;
            dataInfo.NickName = this.txtNickName.Text;
            dataInfo.CategoryID = WebUtils.StrToInt(ddlMCategory.SelectedValue, 0);
            // The -1 entry means the type is read from the free-text box, and text that cannot be
            // parsed becomes 0.
            if (ddlTypeID.SelectedValue != "-1")
                dataInfo.TypeID = WebUtils.StrToInt(ddlTypeID.SelectedValue, 0);
            else
                dataInfo.TypeID = WebUtils.StrToInt(txtTypeID.Text, 0);
            dataInfo.SortID = int.Parse(this.txtSortID.Text);
            try
            {
                // When lblID is 0 a new record is added; any other value updates the record with
                // that id.
                if (lblID.Text != "0")
                {
                    dataInfo.ID = int.Parse(lblID.Text);
                    Norvalin.BLL.Spos.SposLocalCategory.Update(dataInfo);
                    WebUtils.Alert(this.Page, "修改食谱地区分类成功！", false);
                }
                else
                {
                    Norvalin.BLL.Spos.SposLocalCategory.Add(dataInfo);
                    WebUtils.Alert(this.Page, "添加食谱地区分类成功！", false);
                }
            }
            catch
            {
                WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }

        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // Returns to the list page and passes the p query value as the page number.
            Response.Redirect("SposLocalCategory.aspx?page=" + Request.QueryString["p"] ?? "");
        }

        protected void ddlTypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlTypeID.SelectedValue == "-1")
                txtTypeID.Visible = true;
            else
                txtTypeID.Visible = false;
        }
    }
}
