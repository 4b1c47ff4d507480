/*
 * Admin form that creates or edits one nutrition record. On the first request it reads the id from
 * the query string, fills the two-level type lists and then, if a record with that id exists,
 * copies its fields into the text boxes. The submit handler builds a model from every box and
 * either updates or adds, depending on the id kept in lblID. txtParentID holds the chosen type id
 * and is shared by the list handlers, setType and submit, which saves it as SposNutritionTypeID.
 * getParentData must run before getData so that the lists are already bound when setType selects
 * the saved type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.BLL.Spos;
using Norvalin.Model.Spos;
using Norvalin.BLL.Common;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public class SposNutritionAdd : AdminPageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// The first list holds top-level types and the second holds the children of the selected
        /// one; the second is made visible only when it is filled with children.
        /// </summary>
        protected DropDownList ddlParentID, ddlParentID2;
        /// <summary>
        /// Holds the type id that submit saves: either the parent's id or the chosen child's id.
        /// </summary>
        protected TextBox txtParentID;
        protected Label lblID;
        protected TextBox txtCreateDT, txtName;
        protected RequiredFieldValidator RFV1;
        protected TextBox txtNickName, txtAbstract, txtContent, txtHistoryFound, txtMetabolicAbsorption, txtPhysiologicalFunction;
        protected TextBox txtNormalNeed, txtExcessivePerformance, txtDeficiency, txtFoodSources, txtRelatedGroups, txtOther, txtExtendedAttributes;
        protected TextBox txtPic;
        protected FileUpload File1;
        protected LinkButton lbtnUpdatePic;
        protected TextBox txtSortEnID, txtSortID;
        protected RequiredFieldValidator RFV2;
        protected RegularExpressionValidator REV1;
        protected TextBox txtDatetime;
        protected Button btnSubmit, btnBreak;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // Set on the first request and kept in view state, so the submit handler knows whether
            // it is updating; a missing id, or one with no record, means add.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] ?? "0";
            if (!IsPostBack)
            {
                // This is the default creation time for a new record; getData replaces it with the
                // saved time when editing.
                txtDatetime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                getParentData();
                getData();
            }
        }

        private void getData()
        {
            // The default sort id places a new record after all others; for example, a current
            // maximum of 12 gives 13. The saved value replaces it when editing.
            txtSortID.Text = Convert.ToString(Norvalin.BLL.Common.Common.GetMaxSortID("SposNutrition") + 1);

            int xId = 0;
            try
            {
                // A non-numeric id leaves xId at 0, so the page treats the request as an add.
                xId = int.Parse(lblID.Text);
            }
            catch { }

            if (xId > 0)
            {
                Norvalin.Model.Spos.SposNutrition sModel = Norvalin.BLL.Spos.SposNutrition.GetModel(xId);
                if (sModel != null)
                {
                    txtAbstract.Text = sModel.Abstract;
                    txtContent.Text = sModel.Content;
                    txtCreateDT.Text = sModel.CreateDT.ToString();
                    txtDatetime.Text = sModel.CreateDT.ToString();
                    txtDeficiency.Text = sModel.Deficiency;
                    txtExcessivePerformance.Text = sModel.ExcessivePerformance;
                    txtExtendedAttributes.Text = sModel.ExtendedAttributes;
                    txtFoodSources.Text = sModel.FoodSources;
                    txtHistoryFound.Text = sModel.HistoryFound;
                    txtMetabolicAbsorption.Text = sModel.MetabolicAbsorption;
                    txtName.Text = sModel.Name;
                    txtNickName.Text = sModel.NickName;
                    txtNormalNeed.Text = sModel.NormalNeed;
                    txtOther.Text = sModel.Other;
                    txtPhysiologicalFunction.Text = sModel.PhysiologicalFunction;
                    txtPic.Text = sModel.Pic;
                    txtRelatedGroups.Text = sModel.RelatedGroups;
                    txtSortEnID.Text = sModel.SortEnID;
                    txtSortID.Text = sModel.SortID.ToString();
                    // A type id of 0 means no type, so the lists keep the first parent that
                    // getParentData selected.
                    if (sModel.SposNutritionTypeID > 0)
                        setType(sModel.SposNutritionTypeID);
                    // Only the button caption changes here; submit decides between update and add
                    // from lblID, not from the caption.
                    btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else lblID.Text = "0";
        }

        /// <summary>
        /// Selects the saved type in the two-level lists: a child of a top-level type selects its
        /// parent first and then itself, and a top-level type selects only itself. Deeper types
        /// and types that were deleted leave the lists unchanged.
        /// </summary>
        private void setType(int xId)
        {
            // A missing type yields -1, which matches neither branch below.
            int pId = Norvalin.BLL.Spos.SposNutritionType.GetModel(xId)?.ParentID ?? -1;
            if (pId > 0)
            {
                int ppId = Norvalin.BLL.Spos.SposNutritionType.GetModel(pId)?.ParentID ?? -1;
                // The child path is taken only when the parent is itself top-level, meaning its
                // own ParentID is 0.
                if (ppId == 0)
                {
                    ddlParentID.SelectedValue = pId.ToString();
                    getParentID2(pId.ToString(), xId);
                }
            }
            else if (pId == 0)
            {
                ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }

        private void getParentData()
        {
            // A ParentID of 0 selects only the top-level types.
            ddlParentID.DataSource = Norvalin.BLL.Spos.SposNutritionType.GetModelList(" ParentID=0");
            ddlParentID.DataTextField = "Name";
            ddlParentID.DataValueField = "ID";
            ddlParentID.DataBind();
            // Fills the child list for whichever parent is selected after binding, which is the
            // first item by default.
            getParentID2(ddlParentID.SelectedValue, 0);
        }

        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the parent rebuilds the child list and resets the saved type to the parent
            // itself.
            getParentID2(ddlParentID.SelectedValue, 0);
        }

        private void getParentID2(string pId, int xId)
        {
            // The parent id is the default, so a record keeps the parent type unless a child is
            // picked.
            txtParentID.Text = pId;
            int parentId;
            // A value of "0", or one that does not parse as an integer, skips the query, so only
            // integer text reaches the filter string.
            if (pId != "0" && int.TryParse(pId, out parentId))
            {
                ddlParentID2.DataSource = Norvalin.BLL.Spos.SposNutritionType.GetModelList(" ParentID=" + pId);
                ddlParentID2.DataTextField = "Name";
                ddlParentID2.DataValueField = "ID";
                ddlParentID2.DataBind();
                // A parent with no children binds an empty list and does not make it visible.
                if (ddlParentID2.Items.Count > 0)
                {
                    // The "0" item stands for the parent itself; ddlParentID2_SelectedIndexChanged
                    // maps it back to the first list's value.
                    ddlParentID2.Items.Insert(0, new ListItem("主分类", "0"));
                    // A positive xId comes only from setType and preselects the saved child, also
                    // recording it as the saved type.
                    if (xId > 0)
                    {
                        txtParentID.Text = xId.ToString();
                        ddlParentID2.SelectedValue = xId.ToString();
                    }
                    ddlParentID2.Visible = true;
                }
            }
        }

        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlParentID2.SelectedValue != "0")
            {
                txtParentID.Text = ddlParentID2.SelectedValue;
            }
            else
            {
                txtParentID.Text = ddlParentID.SelectedValue;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.SposNutrition SModel = new Norvalin.Model.Spos.SposNutrition();
            SModel.Abstract = txtAbstract.Text;
            SModel.Content = txtContent.Text;
            // The creation time is parsed from txtDatetime, not from txtCreateDT.
            SModel.CreateDT = WebUtils.ConverToDateTime(txtDatetime.Text);
            SModel.Deficiency = txtDeficiency.Text;
            SModel.ExcessivePerformance = txtExcessivePerformance.Text;
            SModel.ExtendedAttributes = txtExtendedAttributes.Text;
            SModel.FoodSources = txtFoodSources.Text;
            SModel.HistoryFound = txtHistoryFound.Text;
            SModel.MetabolicAbsorption = txtMetabolicAbsorption.Text;
            SModel.Name = txtName.Text;
            SModel.NickName = txtNickName.Text;
            SModel.NormalNeed = txtNormalNeed.Text;
            SModel.Other = txtOther.Text;
            SModel.PhysiologicalFunction = txtPhysiologicalFunction.Text;
            SModel.Pic = txtPic.Text;
            SModel.RelatedGroups = txtRelatedGroups.Text;
            SModel.SortEnID = txtSortEnID.Text;
            // An empty or non-numeric sort id becomes 1000, and an empty type id becomes 0.
            SModel.SortID = WebUtils.StrToInt(txtSortID.Text, 1000);
            SModel.SposNutritionTypeID = WebUtils.StrToInt(txtParentID.Text, 0);
            SModel.TypeID = 0;
            try
            {
                // Any id other than "0" is an update; getData leaves lblID as "0" unless a record
                // was found.
                if (lblID.Text != "0")
                {
                    SModel.ID = int.Parse(lblID.Text);
                    Norvalin.BLL.Spos.SposNutrition.Update(SModel);
                    WebUtils.Alert(this.Page, "修改食谱营养素成功！", false);
                }
                else
                {
                    Norvalin.BLL.Spos.SposNutrition.Add(SModel);
                    WebUtils.Alert(this.Page, "添加食谱营养素成功！", false);
                }
            }
            catch { WebUtils.Alert(this.Page, "失败了，请重新添加！", false); }
        }

        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // Returns to the list page, passing the "p" query value on as its page.
            Response.Redirect("SposNutrition.aspx?page=" + Request.QueryString["p"] ?? "");
        }
        protected void lbtnUpdatePic_Click(object sender, EventArgs e)
        {
            string pic = WebUtils.UploadPic(this.Page, File1, "file/nut/Pic/");
            // An empty result from the upload helper leaves the previous picture path in place.
            if (pic.Length > 0) txtPic.Text = pic;
        }
    }
}
