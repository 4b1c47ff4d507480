/*
 * Add-and-edit form for article categories up to three levels deep. On first load the query-string
 * id is kept in lblID. getData fills the form when that id names a record, and setType picks the
 * matching entries in the two parent lists. txtParentID always holds the parent that will be
 * saved, and the list handlers and getParentID2 keep it in step. Submit updates the record when
 * lblID is not "0" and adds one otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Norvalin.Model.Article;
using Norvalin.BLL.Article;
using Norvalin.BLL.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class SposArticleCategoryAdd : Norvalin.WebUI.Common.AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // lblID lives in view state, so the id read on the first request survives the submit
            // postback; a missing id means add mode.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            if (!IsPostBack)
            {
                getData();
                getParentData();
            }
        }

        #region 分配数据参数
        private void getData()
        {
            // New categories default to one past the highest existing sort value; an edited record
            // overwrites this below.
            txtSortID.Text = Convert.ToString(Norvalin.BLL.Common.Common.GetMaxSortID("SposArticleCategory") + 1);
            Int32 id = 0;
            try
            {
                // A non-numeric id leaves id at 0, which falls through to add mode.
                id = Int32.Parse(lblID.Text);
            }
            catch
            {
            }

            Norvalin.Model.Article.SposArticleCategory model;
            if (id > 0)
            {
                model = Norvalin.BLL.Article.SposArticleCategory.GetModel(id);
                if (model != null)
                {
                    txtName.Text = model.Name;
                    txtSortID.Text = model.SortID.ToString();
                    txtParentID.Text = model.ParentID.ToString();
                    // getData runs before getParentData, so setType sets ddlParentID.SelectedValue
                    // before that list is bound; ListControl holds such a value and applies it
                    // during DataBind.
                    if (model.ParentID > 0) setType(model.ParentID);
                    
                    btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else lblID.Text = "0";
        }
        /// <summary>
        /// xId is the parent of the edited category. Example: category 12 has parent 7, 7 has
        /// parent 3 and 3 has parent 0, so ddlParentID shows 3, ddlParentID2 shows 7 and
        /// txtParentID stays 7. If 7 were top-level, ddlParentID would show 7 and the second list
        /// would open on its placeholder. A missing record gives -1 and changes nothing.
        /// </summary>
        private void setType(int xId)
        {
            int parentId = Norvalin.BLL.Article.SposArticleCategory.GetModel(xId)?.ParentID ?? -1;
            if (parentId > 0)
            {
                //分类修改
                int rs = Norvalin.BLL.Article.SposArticleCategory.GetModel(parentId)?.ParentID ?? -1;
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
            ddlParentID.DataSource = Norvalin.BLL.Article.SposArticleCategory.GetModelList(" ParentID=0");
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
            // The chosen top-level id becomes the parent by default; a second-level choice
            // overrides it.
            txtParentID.Text = pId;
            if (pId != "0")
            {
                //设置二级
                ddlParentID2.DataSource = Norvalin.BLL.Article.SposArticleCategory.GetModelList(" ParentID=" + Common.WebUtils.StrToInt(pId, 0));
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
            Norvalin.Model.Article.SposArticleCategory model = new Norvalin.Model.Article.SposArticleCategory();
            // These parses run before the try, so the failure alert covers only the Update or Add
            // call.
            model.ParentID = int.Parse(txtParentID.Text);
            model.Name = txtName.Text;
            model.SortID = int.Parse(txtSortID.Text);
            try
            {
                if (lblID.Text != "0")
                {
                    model.ID = Int32.Parse(lblID.Text);
                    Norvalin.BLL.Article.SposArticleCategory.Update(model);
                    Common.WebUtils.Alert(this.Page, "修改资讯分类成功！", false);
                }
                else
                {
                    Norvalin.BLL.Article.SposArticleCategory.Add(model);
                    Common.WebUtils.Alert(this.Page, "添加资讯分类成功！", false);
                }
            }
            catch
            {
                Common.WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            Response.Redirect("SposArticleCategory.aspx?page=" + Request.QueryString["p"] ?? "");
        }
        #endregion
    }
}
