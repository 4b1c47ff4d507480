namespace Norvalin.WebUI
{
    public partial class spushow
    {
        protected global::System.Web.UI.WebControls.Repeater rptRecently;
        protected global::System.Web.UI.WebControls.Repeater rptTJ;
        protected global::System.Web.UI.WebControls.Repeater rptDJPH;
        protected global::System.Web.UI.WebControls.Repeater rptLNPH;
        protected global::System.Web.UI.WebControls.Label lblPath;
        protected global::System.Web.UI.WebControls.Literal ltlcId;
        protected global::System.Web.UI.WebControls.Image imgPic;
        protected global::System.Web.UI.WebControls.Literal ltlTitle;
        protected global::System.Web.UI.WebControls.Literal ltlCategoryIDs;
        protected global::System.Web.UI.WebControls.Literal ltlFitSeason;
        protected global::System.Web.UI.WebControls.Literal ltlFitTime;
        protected global::System.Web.UI.WebControls.Literal ltlTaste;
        protected global::System.Web.UI.WebControls.Literal ltlProductionTime;
        protected global::System.Web.UI.WebControls.Literal ltlTag;
        protected global::System.Web.UI.WebControls.Literal ltlContent;
        protected global::System.Web.UI.WebControls.Literal ltlFeatures;
        protected global::System.Web.UI.WebControls.Literal ltlTogethersSposStuffIDs;
        protected global::System.Web.UI.WebControls.Literal ltlAccessoriesSposStuffIDs;
        protected global::System.Web.UI.WebControls.Literal ltlSeasoningSposStuffIDs;
        protected global::System.Web.UI.WebControls.Literal ltlMakeMethods;
        protected global::System.Web.UI.WebControls.Literal ltlSposTechnology;
        protected global::System.Web.UI.WebControls.Literal ltlOtherContent;
    }
}
