/*
 * Add-and-edit form for site links. On first load the query-string id is stored in lblID, and
 * getData fills the fields from that record. If the id is missing or unknown, getData resets lblID
 * to "0", which puts the page in add mode. Submit builds a new model from the fields and calls
 * Update or Add depending on lblID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Norvalin.Model.SiteLinks;
using Norvalin.BLL.SiteLinks;
using Norvalin.BLL.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class sitelinksAdd : Norvalin.WebUI.Common.AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            if (!IsPostBack)
            {
                getData();
            }
        }

        #region 分配数据参数
        private void getData()
        {
            // A new link is offered one past the highest current sort value.
            txtSortID.Text = Convert.ToString(Norvalin.BLL.Common.Common.GetMaxSortID("sitelinks") + 1);
            Int32 id = 0;
            try
            {
                id = Int32.Parse(lblID.Text);
            }
            catch
            {
            }

            Norvalin.Model.SiteLinks.SiteLinks model;
            if (id > 0)
            {
                model = Norvalin.BLL.SiteLinks.SiteLinks.GetModel(id);
                if (model != null)
                {
                    // Setting SelectedValue to a value not among the list items throws, so each
                    // list is set in its own try and left as is on a mismatch.
                    try
                    {
                        ddlIsPic.SelectedValue = model.IsPic.ToString();
                    }
                    catch { }

                    try
                    {
                        ddlIsVisible.SelectedValue = model.IsVisible.ToString();
                    }
                    catch { }
                    // The model's SiteDisc value feeds the description box.
                    txtSiteDesc.Text = model.SiteDisc;
                    txtSiteLogo.Text = model.SiteLogo;
                    txtSiteName.Text = model.SiteName;
                    txtSiteURL.Text = model.SiteURL;
                    txtSortID.Text = model.SortID.ToString();

                    btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else lblID.Text = "0";
        }

        #endregion

        #region Button 提交
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.SiteLinks.SiteLinks model = new Norvalin.Model.SiteLinks.SiteLinks();
            // Both flags are read from the list values with false as the fallback.
            model.IsPic = Common.WebUtils.StrToBool(ddlIsPic.SelectedValue, false);
            model.IsVisible = Common.WebUtils.StrToBool(ddlIsVisible.SelectedValue, false);
            model.SiteDisc = txtSiteDesc.Text;
            model.SiteLogo = txtSiteLogo.Text;
            model.SiteName = txtSiteName.Text;
            model.SiteURL = txtSiteURL.Text;
            // 1000 is the fallback passed to StrToInt for a sort value it cannot read.
            model.SortID = Common.WebUtils.StrToInt(txtSortID.Text, 1000);
            try
            {
                // A non-zero lblID means the page was opened on an existing record, so its id is
                // copied onto the model and that record is replaced.
                if (lblID.Text != "0")
                {
                    model.ID = Int32.Parse(lblID.Text);
                    Norvalin.BLL.SiteLinks.SiteLinks.Update(model);
                    Common.WebUtils.Alert(this.Page, "修改友情链接成功！", false);
                }
                else
                {
                    Norvalin.BLL.SiteLinks.SiteLinks.Add(model);
                    Common.WebUtils.Alert(this.Page, "添加友情链接成功！", false);
                }
            }
            catch
            {
                Common.WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }
        protected void btnBreak_Click(object sender, EventArgs e)
        {
            Response.Redirect("sitelinks.aspx?page=" + Request.QueryString["p"] ?? "");
        }
        #endregion
    }
}
