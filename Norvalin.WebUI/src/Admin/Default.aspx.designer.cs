namespace Norvalin.WebUI.Admin
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
