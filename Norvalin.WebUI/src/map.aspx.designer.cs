namespace Norvalin.WebUI
{
    public partial class map
    {
        protected global::System.Web.UI.WebControls.Repeater rptCData;
        protected global::System.Web.UI.WebControls.Repeater rptLData;
        protected global::System.Web.UI.WebControls.Repeater rptFData;
        protected global::System.Web.UI.WebControls.Repeater rptOData;
    }
}
