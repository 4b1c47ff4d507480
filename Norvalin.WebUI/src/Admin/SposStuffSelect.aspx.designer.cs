namespace Norvalin.WebUI.Admin
{
    public partial class SposStuffSelect
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlSposStuffType;
        protected global::System.Web.UI.WebControls.Button btnLoad;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.DataList dlSposStuff;
        protected global::DotNetTextBox.WebEditor txtText;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
