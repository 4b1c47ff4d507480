namespace Norvalin.WebUI.Admin.Admin
{
    public partial class UpdatePassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.TextBox txtoldPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFV1;
        protected global::System.Web.UI.WebControls.TextBox txtnewPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFV2;
        protected global::System.Web.UI.WebControls.TextBox txtnewPassword2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
