namespace Norvalin.WebUI.Admin
{
    public partial class SposArticleCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Repeater rptData;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.Label lblPageIndex;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::Xzq.WebLive.AspNetPager Pager1;
        protected global::System.Web.UI.WebControls.DropDownList ddlPage;
    }
}
