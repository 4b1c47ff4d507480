/*
 * Add and edit form for a SposNutrition record, reached from the SposStuff list. On the first GET
 * it takes the id from the query into lblID, sets a default timestamp, binds the top-level
 * categories and then loads the record, if one exists. lblID carries the id across postbacks, and
 * "0" means add mode. The two category dropdowns keep txtParentID in step, and btnSubmit saves
 * txtParentID as the record's type before it either updates or adds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Norvalin.WebUI.Admin
{
    public class SposStuffAdd : Norvalin.WebUI.Common.AdminPageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList ddlParentID;
        protected DropDownList ddlParentID2;
        protected TextBox txtParentID;
        protected Label lblID;
        protected TextBox txtCreateDT;
        protected TextBox txtName;
        protected RequiredFieldValidator RFV1;
        protected TextBox txtNickName;
        protected TextBox txtAbstract;
        protected TextBox txtContent;
        protected TextBox txtHistoryFound;
        protected TextBox txtMetabolicAbsorption;
        protected TextBox txtPhysiologicalFunction;
        protected TextBox txtNormalNeed;
        protected TextBox txtExcessivePerformance;
        protected TextBox txtDeficiency;
        protected TextBox txtFoodSources;
        protected TextBox txtRelatedGroups;
        protected TextBox txtOther;
        protected TextBox txtExtendedAttributes;
        protected TextBox txtPic;
        protected FileUpload File1;
        protected LinkButton lbtnUpdatePic;
        protected TextBox txtSortEnID;
        protected TextBox txtSortID;
        protected RequiredFieldValidator RFV2;
        protected RegularExpressionValidator REV1;
        protected TextBox txtDatetime;
        protected Button btnSubmit;
        protected Button btnBreak;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();

            // lblID keeps its text across postbacks, so btnSubmit can tell an edit from an add.
            if (!IsPostBack) lblID.Text = Request.QueryString["id"] == null ? "0" : Request.QueryString["id"];

            if (!IsPostBack)
            {
                // The default time applies to new records; getData overwrites it with CreateDT
                // when it loads an existing record.
                txtDatetime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // getParentData must come first, because setType selects values in ddlParentID
                // that have to be bound already.
                getParentData();
                getData();
            }
        }

        #region 取得、设置原始数据
        /// <summary>
        /// 取得原始数据
        /// </summary>
        private void getData()
        {
            // A new record is offered the next sort number, e.g. max 12 gives 13; editing replaces
            // it with the stored SortID.
            txtSortID.Text = Convert.ToString(Norvalin.BLL.Common.Common.GetMaxSortID("SposNutrition") + 1);
            int xId = 0;
            try
            {
                // A missing or non-numeric id leaves xId at 0, so the form falls back to add mode
                // with lblID reset to "0".
                xId = int.Parse(lblID.Text);
            }
            catch
            { }
            if (xId > 0)
            {
                Norvalin.Model.Spos.SposNutrition model = Norvalin.BLL.Spos.SposNutrition.GetModel(xId);
                if (model != null)
                {
                    txtAbstract.Text = model.Abstract;
                    txtContent.Text = model.Content;
                    txtCreateDT.Text = model.CreateDT.ToString();
                    txtDatetime.Text = model.CreateDT.ToString();
                    txtDeficiency.Text = model.Deficiency;
                    txtExcessivePerformance.Text = model.ExcessivePerformance;
                    txtExtendedAttributes.Text = model.ExtendedAttributes;
                    txtFoodSources.Text = model.FoodSources;
                    txtHistoryFound.Text = model.HistoryFound;
                    txtMetabolicAbsorption.Text = model.MetabolicAbsorption;
                    txtName.Text = model.Name;
                    txtNickName.Text = model.NickName;
                    txtNormalNeed.Text = model.NormalNeed;
                    txtOther.Text = model.Other;
                    txtPhysiologicalFunction.Text = model.PhysiologicalFunction;
                    txtPic.Text = model.Pic;
                    txtRelatedGroups.Text = model.RelatedGroups;
                    txtSortEnID.Text = model.SortEnID;
                    txtSortID.Text = model.SortID.ToString();
                    // Types are kept two levels deep. A type of 0 or below leaves the dropdowns at
                    // their defaults.
                    if (model.SposNutritionTypeID > 0)
                        setType(model.SposNutritionTypeID);
                    btnSubmit.Text = " 修改 ";
                }
                else lblID.Text = "0";
            }
            else lblID.Text = "0";

        }
        /// <summary>
        /// 设置分类
        /// </summary>
        private void setType(int xId)
        {

            // This is the parent of the record's type. It is -1 when the type does not exist, and
            // then no branch below runs.
            int pId = Norvalin.BLL.Spos.SposNutritionType.GetModel(xId)?.ParentID ?? -1;
            if (pId > 0)
            {
                int ppId = Norvalin.BLL.Spos.SposNutritionType.GetModel(pId)?.ParentID ?? -1;
                // Only a second-level type is selected this way. E.g. type 7 under 3, with 3 under
                // 0, selects 3 in the first list, 7 in the second and writes 7 into txtParentID. A
                // deeper type selects nothing.
                if (ppId == 0)
                {
                    ddlParentID.SelectedValue = pId.ToString();
                    getParentID2(pId.ToString(), xId);

                }
            }
            else if (pId == 0)
            {
                // The type is itself top level, so it is selected and its children are loaded with
                // the "0" entry first.
                ddlParentID.SelectedValue = xId.ToString();
                getParentID2(xId.ToString(), 0);
            }
        }
        /// <summary>
        /// 绑定父级分类
        /// </summary>
        private void getParentData()
        {
            ddlParentID.DataSource = Norvalin.BLL.Spos.SposNutritionType.GetModelList(" ParentID=0");
            ddlParentID.DataTextField = "Name";
            ddlParentID.DataValueField = "ID";
            ddlParentID.DataBind();
            // The children of the first listed category are loaded. With no categories,
            // SelectedValue is empty, TryParse fails and nothing is loaded.
            getParentID2(ddlParentID.SelectedValue, 0);
        }
        /// <summary>
        /// 父级变化
        /// </summary>
        protected void ddlParentID_SelectedIndexChanged(object sender, EventArgs e)
        {
            getParentID2(ddlParentID.SelectedValue, 0);
        }

        private void getParentID2(string pId, int xId)
        {
            // This is written first, so a top-level category with no children becomes the saved
            // type on its own.
            txtParentID.Text = pId;
            int parentId;
            if (pId != "0" && int.TryParse(pId, out parentId))
            {
                // parentId is the parsed integer, so the filter text holds only digits.
                ddlParentID2.DataSource = Norvalin.BLL.Spos.SposNutritionType.GetModelList(" ParentID=" + parentId);
                ddlParentID2.DataTextField = "Name";
                ddlParentID2.DataValueField = "ID";
                ddlParentID2.DataBind();

                if (ddlParentID2.Items.Count > 0)
                {
                    // The "0" entry stands for keeping the top-level category;
                    // ddlParentID2_SelectedIndexChanged maps it back to ddlParentID.
                    ddlParentID2.Items.Insert(0, new ListItem("主分类", "0"));
                    if (xId > 0)
                    {
                        txtParentID.Text = xId.ToString();
                        ddlParentID2.SelectedValue = xId.ToString();
                    }
                    ddlParentID2.Visible = true;
                }
            }
        }
        #endregion



        #region 提交修改数据
        protected void ddlParentID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking "0" saves the top-level category; any other pick saves the subcategory.
            if (ddlParentID2.SelectedValue != "0")
            {
                txtParentID.Text = ddlParentID2.SelectedValue;
            }
            else
            {
                txtParentID.Text = ddlParentID.SelectedValue;
            }
        }


        /// <summary>
        /// 执行添加操作
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Norvalin.Model.Spos.SposNutrition model = new Norvalin.Model.Spos.SposNutrition();
            model.Abstract = txtAbstract.Text;
            model.Content = txtContent.Text;
            model.CreateDT = Norvalin.WebUI.Common.WebUtils.ConverToDateTime(txtDatetime.Text);
            model.Deficiency = txtDeficiency.Text;
            model.ExcessivePerformance = txtExcessivePerformance.Text;
            model.ExtendedAttributes = txtExtendedAttributes.Text;
            model.FoodSources = txtFoodSources.Text;
            model.HistoryFound = txtHistoryFound.Text;
            model.MetabolicAbsorption = txtMetabolicAbsorption.Text;
            model.Name = txtName.Text;
            model.NickName = txtNickName.Text;
            model.NormalNeed = txtNormalNeed.Text;
            model.Other = txtOther.Text;
            model.PhysiologicalFunction = txtPhysiologicalFunction.Text;
            model.Pic = txtPic.Text;
            model.RelatedGroups = txtRelatedGroups.Text;
            model.SortEnID = txtSortEnID.Text;
            model.SortID = Norvalin.WebUI.Common.WebUtils.StrToInt(txtSortID.Text, 1000);
            // txtParentID holds whichever category the dropdown handlers last chose.
            model.SposNutritionTypeID = Norvalin.WebUI.Common.WebUtils.StrToInt(txtParentID.Text, 0);
            model.TypeID = 0;
            
            try
            {
                // "0" means add mode; any other text is parsed as the id to update, and a parse
                // failure lands in the catch.
                if (lblID.Text != "0")
                {
                    model.ID = int.Parse(lblID.Text);

                    Norvalin.BLL.Spos.SposNutrition.Update(model);

                    Norvalin.WebUI.Common.WebUtils.Alert(this.Page, "修改食谱营养素成功！", false);
                }
                else
                {
                    Norvalin.BLL.Spos.SposNutrition.Add(model);

                    Norvalin.WebUI.Common.WebUtils.Alert(this.Page, "添加食谱营养素成功！", false);
                }

            }
            catch
            {
                // Every failure from parsing or saving ends here with the same alert, and the form
                // keeps its input.
                Norvalin.WebUI.Common.WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
            }
        }

        protected void btnBreak_Click(object sender, EventArgs e)
        {
            // The list page number comes from query key p, so the list opens on the page the
            // editor came from; it is empty when p is absent.
            Response.Redirect("SposStuff.aspx?page=" + (Request.QueryString["p"] == null ? "" : Request.QueryString["p"]));
        }




        #endregion

        protected void lbtnUpdatePic_Click(object sender, EventArgs e)
        {
            string pic = Norvalin.WebUI.Common.WebUtils.UploadPic(this.Page, File1, "file/stuff/Pic/");
            // An empty result leaves the previous picture path in place.
            if (pic.Length > 0) txtPic.Text = pic;
        }

    }
}
