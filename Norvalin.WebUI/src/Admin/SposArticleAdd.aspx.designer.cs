namespace Norvalin.WebUI.Admin
{
    public partial class SposArticleAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.CheckBox cbxIsTop;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.Label lblUserID;
        protected global::System.Web.UI.WebControls.Label lblIsUser;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategoryID;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFV1;
        protected global::System.Web.UI.WebControls.Panel lblTag;
        protected global::System.Web.UI.WebControls.Repeater rptTag;
        protected global::System.Web.UI.WebControls.LinkButton lblDeleteTag;
        protected global::System.Web.UI.WebControls.TextBox txtSposTag;
        protected global::System.Web.UI.WebControls.TextBox txtDataSource;
        protected global::System.Web.UI.WebControls.TextBox txtAuthor;
        protected global::DotNetTextBox.WebEditor txtContent;
        protected global::System.Web.UI.WebControls.Label lblImgPic;
        protected global::System.Web.UI.WebControls.ImageButton imgPic;
        protected global::System.Web.UI.WebControls.TextBox txtPic;
        protected global::System.Web.UI.WebControls.FileUpload File1;
        protected global::System.Web.UI.WebControls.LinkButton lbtnUpdatePic;
        protected global::System.Web.UI.WebControls.CheckBox cbxSY;
        protected global::System.Web.UI.WebControls.TextBox txtSYFont;
        protected global::System.Web.UI.WebControls.CheckBox cbxSLT;
        protected global::System.Web.UI.WebControls.TextBox txtSLTW;
        protected global::System.Web.UI.WebControls.TextBox txtSLTH;
        protected global::System.Web.UI.WebControls.TextBox txtDatetime;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnBreak;
    }
}
