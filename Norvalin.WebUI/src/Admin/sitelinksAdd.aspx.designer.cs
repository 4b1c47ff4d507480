namespace Norvalin.WebUI.Admin
{
    public partial class sitelinksAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.TextBox txtSiteName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFV1;
        protected global::System.Web.UI.WebControls.TextBox txtSiteURL;
        protected global::System.Web.UI.WebControls.TextBox txtSiteLogo;
        protected global::System.Web.UI.WebControls.TextBox txtSiteDesc;
        protected global::System.Web.UI.WebControls.DropDownList ddlIsPic;
        protected global::System.Web.UI.WebControls.DropDownList ddlIsVisible;
        protected global::System.Web.UI.WebControls.TextBox txtSortID;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnBreak;
    }
}
