namespace Norvalin.WebUI.Admin
{
    public partial class Log
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtDirPath;
        protected global::System.Web.UI.WebControls.Button btnSumit;
        protected global::System.Web.UI.WebControls.GridView gv;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        protected global::System.Web.UI.WebControls.Literal Literal8;
    }
}
