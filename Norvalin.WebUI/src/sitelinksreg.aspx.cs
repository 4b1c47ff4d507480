/*
 * Public form where visitors propose a site link. Each submission is stored hidden, with IsVisible
 * false, until it is approved. Both outcomes write a script that shows an alert and reloads the
 * current URL, so a browser refresh does not post the form again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Norvalin.Model.SiteLinks;
using Norvalin.BLL.SiteLinks;
namespace Norvalin.WebUI
{
    public class sitelinksreg : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtSiteName;
        protected RequiredFieldValidator RFV1;
        protected TextBox txtSiteURL;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtSiteLogo;
        protected TextBox txtSiteDesc;
        protected CheckBox cbxIsPic;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.SiteLinks.SiteLinks model = new Norvalin.Model.SiteLinks.SiteLinks();
            model.IsPic = cbxIsPic.Checked;
            // New links stay hidden until someone enables them.
            model.IsVisible = false;
            model.SiteDisc = txtSiteDesc.Text;
            model.SiteLogo = txtSiteLogo.Text;
            model.SiteName = txtSiteName.Text;
            model.SiteURL = txtSiteURL.Text;
            try
            {
                Norvalin.BLL.SiteLinks.SiteLinks.Add(model);
                cbxIsPic.Checked = false;
                txtSiteDesc.Text = "";
                txtSiteLogo.Text = "";
                txtSiteName.Text = "";
                txtSiteURL.Text = "";
                // JavaScriptStringEncode keeps the URL inside the quoted script string.
                // location.replace reloads the page without adding a history entry.
                Response.Write("<script>alert('添加成功!请等待审核!');window.location.replace('" + HttpUtility.JavaScriptStringEncode(Request.Url.ToString()) + "')</script>");
            }
            catch
            {
                Response.Write("<script>alert('添加失败!请联系管理员');window.location.replace('" + HttpUtility.JavaScriptStringEncode(Request.Url.ToString()) + "')</script>");
            }
        }
    }
}
