namespace Norvalin.WebUI.Admin
{
    public partial class SposLocalCategoryAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlMCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlParentID;
        protected global::System.Web.UI.WebControls.DropDownList ddlParentID2;
        protected global::System.Web.UI.WebControls.TextBox txtParentID;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFV1;
        protected global::System.Web.UI.WebControls.TextBox txtNickName;
        protected global::System.Web.UI.WebControls.DropDownList ddlTypeID;
        protected global::System.Web.UI.WebControls.TextBox txtTypeID;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtSortID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFV2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator REV1;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnBreak;
    }
}
