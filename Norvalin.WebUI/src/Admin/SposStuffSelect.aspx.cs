/*
 * Serves a picker dialog that builds a comma-separated list of stuff names with quantities. The
 * item list loads either by the chosen type or by name keywords, and each checked item is appended
 * to txtText with its quantity. btnSubmit closes the dialog and returns that text. The text starts
 * from the "s" query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetTextBox;

using Norvalin.WebUI.Common;
using Norvalin.BLL;
using Norvalin.Model;

namespace Norvalin.WebUI.Admin
{
    public partial class SposStuffSelect : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            if (!IsPostBack)
            {
                getTypeData();
                // Seeds the text from the "s" query value, so an existing selection can be
                // extended.
                txtText.Text = Request.QueryString["s"] ?? "";
            }
        }

        private void getTypeData()
        {
            ddlSposStuffType.DataSource = Norvalin.BLL.Spos.SposStuffType.GetAllList();
            ddlSposStuffType.DataTextField = "Name";
            ddlSposStuffType.DataValueField = "ID";
            ddlSposStuffType.DataBind();
            // The "-1" placeholder makes btnLoad and btnAdd skip the type filter until a real type
            // is picked.
            ddlSposStuffType.Items.Insert(0, new ListItem("请选择", "-1"));
        }

        /// <summary>
        /// Builds the filter from a type ID and from comma-separated name keywords joined with OR
        /// inside one bracket. Blank keywords are skipped, so "egg, ,milk" gives " 1=1  And( Name
        /// like '%egg%' or Name like '%milk%')", and a single keyword gives "And(Name like
        /// '%egg%')".
        /// </summary>
        private void getStuffData(int tId, string Tag)
        {
            string strWhere = " 1=1 ";
            if (tId > 0) strWhere += " And SposStuffTypeID=" + tId;
            if (Tag.Trim().Length > 0)
            {
                strWhere += " And(";
                if (Tag.Trim().IndexOf(",") >= 0)
                {
                    string[] strArray = Tag.Trim().Split(',');
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        if (strArray[i].Trim().Length > 0)
                        {
                            if (strWhere.EndsWith("And("))
                                strWhere += " Name like '%" + strArray[i].Trim().Replace("'", "''") + "%'";
                            else
                                strWhere += " or Name like '%" + strArray[i].Trim().Replace("'", "''") + "%'";
                        }
                    }
                }
                else
                    strWhere += "Name like '%" + Tag.Trim().Replace("'", "''") + "%'";

                // When every keyword was blank, for example ",", "1=1)" closes the empty bracket
                // so the clause still parses.
                strWhere += strWhere.EndsWith("And(") ? "1=1)" : ")";
            }
            dlSposStuff.DataSource = Norvalin.BLL.Spos.SposStuff.GetModelList(strWhere);
            dlSposStuff.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed text goes back to the dialog's opener.
            WebUtils.CloseDialogAndReturn(true, txtText.Text.Trim(), Page);
        }

        protected void btnLoad_Click(object sender, EventArgs e)
        {
            // The placeholder or a non-numeric value gives -1, so nothing loads.
            int tId = WebUtils.StrToInt(ddlSposStuffType.SelectedValue, -1);
            if (tId > 0)
                getStuffData(tId, "");
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Each checked item then adds its CheckBox text, its quantity and a comma. With "egg2"
            // already present and milk checked with quantity "1", the text becomes "egg2,milk1,",
            // and the next lines trim it to "egg2,milk1".
            if (txtText.Text.Length > 0) txtText.Text += ",";
            for (int i = 0; i < dlSposStuff.Items.Count; i++)
            {
                Label lblID = (dlSposStuff.Items[i].FindControl("lblID") as Label);
                CheckBox cbx = (dlSposStuff.Items[i].FindControl("cbxSposStuff") as CheckBox);
                TextBox txtNum = (dlSposStuff.Items[i].FindControl("txtNum") as TextBox);
                if (cbx.Checked)
                {
                    txtText.Text += cbx.Text + txtNum.Text + ",";
                }
            }
            if (txtText.Text.Trim().Length > 0) txtText.Text = txtText.Text.Trim().Substring(0, txtText.Text.Trim().Length - 1);
            // Drops one leading comma if one remains.
            if (txtText.Text.IndexOf(",") == 0) txtText.Text = txtText.Text.Substring(1);

            // Rebinding by type, or else by the current keywords, refreshes the list and clears
            // its checkboxes.
            int tId = WebUtils.StrToInt(ddlSposStuffType.SelectedValue, -1);
            if (tId > 0)
                getStuffData(tId, "");
            else
            {
                if (txtTag.Text.Trim().Length > 0)
                {
                    getStuffData(0, txtTag.Text.Trim());
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if(txtTag.Text.Trim().Length > 0)
            {
                getStuffData(0, txtTag.Text.Trim());
            }
        }
    }
}
