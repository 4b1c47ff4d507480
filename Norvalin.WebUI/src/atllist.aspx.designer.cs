namespace Norvalin.WebUI
{
    public partial class atllist
    {
        protected global::System.Web.UI.WebControls.Repeater rptRecently;
        protected global::System.Web.UI.WebControls.Repeater rptTJ;
        protected global::System.Web.UI.WebControls.Repeater rptDJPH;
        protected global::System.Web.UI.WebControls.Repeater rptLNPH;
        protected global::System.Web.UI.WebControls.Repeater rptListData;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.Label lblPageIndex;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::Xzq.WebLive.AspNetPager Pager1;
    }
}
