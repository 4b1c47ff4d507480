/*
 * Parses a space-separated text log, chosen by a path relative to the application, and shows only
 * the requests whose agent field names a known crawler. The button handler reads the file line by
 * line and passes field 10 of each usable line to GetSelectName. That method picks a display label
 * and also raises that crawler's running count in one of the eight Literals. Lines that get an
 * empty label are dropped, so the grid rows and the counts always cover the same lines.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Norvalin.WebUI.Admin
{
    public partial class Log : Common.AdminPageBase 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnSumit_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("sDateTime");
            dt.Columns.Add("method");
            dt.Columns.Add("csuri");
            dt.Columns.Add("csIP");
            dt.Columns.Add("csAgent");
            dt.Columns.Add("csstatus");
            // When the path is empty, nothing is read, but the empty table is still bound below,
            // which clears any earlier result.
            if (txtDirPath.Text.Length > 0)
            {
                StreamReader sr = new StreamReader(Server.MapPath(txtDirPath.Text));
                string str = "";
                while ((str = sr.ReadLine()) != null)
                {
                    // A line containing '#' anywhere is skipped, not only a line that starts with
                    // it.
                    if (str.IndexOf("#") < 0)
                    {
                        string[] arr = str.Split(' ');
                        // More than 13 pieces are required because index 11 is the highest field
                        // read. Consecutive spaces produce empty pieces, which shift every later
                        // index.
                        if (arr.Length > 13)
                        {
                            // The agent is lowered here and again inside GetSelectName, so the
                            // match ignores case.
                            string sWhere = this.GetSelectName(arr[10].ToLower());
                            if (sWhere.Trim().Length > 0)
                            {
                                DataRow dr = dt.NewRow();
                                dr["sDateTime"] = arr[0] + " " + arr[1];
                                dr["method"] = arr[4];
                                dr["csuri"] = arr[5];
                                dr["csIP"] = arr[9];
                                dr["csAgent"] = sWhere;
                                dr["csstatus"] = arr[11];
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }
                sr.Close();
            }
            gv.DataSource = dt;
            gv.DataBind();
        }

        /// <summary>
        /// Checks the agent against the crawler substrings in a fixed order and returns on the
        /// first hit, so an agent that contains both google and msn counts only as Google. Each hit
        /// adds one to the number WebUtils.StrToInt reads from the matching Literal, so the counts
        /// build up over all matched lines. An empty result means no crawler matched.
        /// </summary>
        private string GetSelectName(string str)
        {
            if (str.ToLower().IndexOf("baidu") >= 0)
            {
                this.Literal1.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal1.Text, 1) + 1);
                return "百度";
            }
            else if (str.ToLower().IndexOf("google") >= 0)
            {
                this.Literal2.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal2.Text, 1) + 1);
                return "Google";
            }
            else if (str.ToLower().IndexOf("yahoo") >= 0)
            {
                Literal3.Text = Convert.ToString(Common.WebUtils.StrToInt(Literal3.Text, 1) + 1);
                return "雅虎";
            }
            else if (str.ToLower().IndexOf("soso") >= 0)
            {
                this.Literal4.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal4.Text, 1) + 1);
                return "搜搜";
            }
            else if (str.ToLower().IndexOf("sogou") >= 0)
            {
                this.Literal5.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal5.Text, 1) + 1);
                return "搜狗";
            }
            else if (str.ToLower().IndexOf("yodao") >= 0)
            {
                this.Literal6.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal6.Text, 1) + 1);
                return "有道";
            }
            else if (str.ToLower().IndexOf("msn") >= 0)
            {
                this.Literal7.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal7.Text, 1) + 1);
                return "微软";
            }
            else if (str.ToLower().IndexOf("psbot") >= 0)
            {
                this.Literal8.Text = Convert.ToString(Common.WebUtils.StrToInt(this.Literal8.Text, 1) + 1);
                return "Psbot";
            }
            else return "";
        }


    }
}
