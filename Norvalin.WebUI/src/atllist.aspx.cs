/*
 * Public list of SposArticle entries. On first load it sets the page's meta tags and binds the
 * main list, paged through Pager1 using the page query value. It also fills four side repeaters:
 * recent items from DataAgent, plus ten articles each keyed on ChkHot, on BrowseHot, and on ID
 * with IsTop=1. The protected helpers at the end format row values: they shorten content, resolve
 * picture URLs and join category names.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public partial class atllist : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getData();
            }
        }

        private void setHtmlMeta(string TleStr)
        {
            WebUtils.AddMetaTag("Keywords", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Description", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Title", TleStr, this.Page, true);
        }

        private void getData()
        {
            setHtmlMeta("信息资讯");
            // The neutral filter " 1=1 " lets later conditions be appended with " And ", as the
            // rptTJ query does.
            string sqlStr = " 1=1 ";
            getListData(sqlStr);
            rptRecently.DataSource = DataAgent.getRecentlydt();
            rptRecently.DataBind();
            rptDJPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("SposArticle", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, sqlStr);
            rptDJPH.DataBind();
            rptLNPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("SposArticle", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, sqlStr);
            rptLNPH.DataBind();
            rptTJ.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("SposArticle", "ID,Title,Pic", "ID", 10, 1, true, true, sqlStr+ " And IsTop=1");
            rptTJ.DataBind();
        }

        private void getListData(string strSql)
        {
            int P = 1;
            // A missing or non-numeric page value falls back to page 1.
            P = WebUtils.StrToInt(Request.QueryString["page"] ?? "", 1);
            int count = 0;
            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("SposArticle", "ID,Title,Pic,Content", "ID", Pager1.PageSize, P, true, true, strSql);

            // The query returns the rows in its first table and a Total in its second; an empty
            // second table leaves the count at 0.
            if (ds.Tables[1].Rows.Count > 0) count = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = count;
            lblCount.Text = Convert.ToString(count);
            // PageCount is read only after RecordCount has been assigned.
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = Convert.ToString(P);
            rptListData.DataSource = ds;
            rptListData.DataBind();
        }
        protected string GetxContent(string StrC)
        {
            string strD = StrC;
            // Truncation to 250 characters happens before the HTML is stripped, so the returned
            // text may be shorter than 250 characters.
            if (StrC.Length > 250) strD = StrC.Substring(0, 250);
            return WebUtils.NoHTML(strD);
        }

        protected string GetPicUrl(string pU)
        {
            string pU2;
            if (pU.Trim().Length > 0)
            {
                pU2 = pU.Trim();
                // A stored path is used only if the file exists on disk after MapPath; otherwise,
                // as for a blank path, the SitePath-based placeholder image is returned.
                if (System.IO.File.Exists(Server.MapPath(pU2)))
                {
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + pU.Trim();
                }
                else return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
            }
            else return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
        }


        protected string setCategoryString(string CategoryName, string LocalCategoryName, string SposFunctionCategoryName, string OtherCategoryName)
        {
            string NewStr = "";
            if (CategoryName.Trim().Length > 0) NewStr = NewStr + CategoryName + "，";
            if (LocalCategoryName.Trim().Length > 0) NewStr = NewStr + LocalCategoryName + "，";
            if (SposFunctionCategoryName.Trim().Length > 0) NewStr = NewStr + SposFunctionCategoryName + "，";
            if (OtherCategoryName.Trim().Length > 0) NewStr = NewStr + OtherCategoryName + "，";
            // Example: "A", "", "B", "" first builds "A，B，"; dropping the trailing comma and
            // wrapping gives "[A，B]&nbsp;". If all four names are blank, the result is an empty
            // string.
            if (NewStr.Trim().Length > 0) NewStr = "["+ NewStr.Substring(0, NewStr.Length - 1)+ "]&nbsp;";
            return NewStr;
        }

    }
}
