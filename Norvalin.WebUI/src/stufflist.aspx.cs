/*
 * Public page that lists every SposStuffType, each with up to 50 of its SposStuff rows. getData
 * binds the outer repeater first and then, for each item, reads the type id from the lblTID
 * literal and binds that item's inner rptStuff repeater.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
namespace Norvalin.WebUI
{
    public class stufflist : System.Web.UI.Page
    {
        protected Repeater rptStuffType;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            { getData(); }
        }
        private void getData()
        {
            rptStuffType.DataSource = Norvalin.BLL.Spos.SposStuffType.GetAllList();
            rptStuffType.DataBind();
            for (int i = 0; i < rptStuffType.Items.Count; i++)
            {
                // The outer repeater must be bound before this loop, because the id is read back
                // from the rendered item.
                string str=((Literal)(rptStuffType.Items[i].FindControl("lblTID"))).Text;
                if (Norvalin.WebUI.Common.WebUtils.StrToInt(str, 0) > 0)
                {

                    int count = 0;
                    // Only the first page of 50 rows is fetched, sorted by SortID.
                    DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("SposStuff", "ID,Name,NickName", "SortID", 50, 1, true, false, " SposStuffTypeID=" + str);
                    if (ds.Tables[1].Rows.Count > 0)
                        count = (int)ds.Tables[1].Rows[0]["Total"];

                    ((Repeater)(rptStuffType.Items[i].FindControl("rptStuff"))).DataSource = ds;
                    ((Repeater)(rptStuffType.Items[i].FindControl("rptStuff"))).DataBind();
                    // The More label shows only when the total passes the 50 rows that are shown,
                    // e.g. 51 shows it and 50 hides it.
                    if (count > 0 && count > 50)
                        ((Label)(rptStuffType.Items[i].FindControl("ltlMore"))).Visible = true;
                    else
                        ((Label)(rptStuffType.Items[i].FindControl("ltlMore"))).Visible = false;
                }

            }
        }
    }
}
