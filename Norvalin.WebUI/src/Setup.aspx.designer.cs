namespace Norvalin.WebUI
{
    public partial class Setup
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSiteName;
        protected global::System.Web.UI.WebControls.TextBox txtUrl;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDataIP;
        protected global::System.Web.UI.WebControls.TextBox txtDataUserID;
        protected global::System.Web.UI.WebControls.TextBox txtDataPassword;
        protected global::System.Web.UI.WebControls.TextBox txtDataBase;
        protected global::System.Web.UI.WebControls.RadioButton rbtnAccess;
        protected global::System.Web.UI.WebControls.RadioButton rbtnSQL;
        protected global::System.Web.UI.WebControls.TextBox txtDataPath;
        protected global::System.Web.UI.WebControls.Label lblDataMsg;
        protected global::System.Web.UI.WebControls.LinkButton lbtnFJ;
        protected global::System.Web.UI.WebControls.TextBox txtdataAccPath;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
