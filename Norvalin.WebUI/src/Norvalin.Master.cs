/*
 * Master page for the public site. On the first GET it binds the left menu repeater to the
 * SposLocalCategory rows with CategoryId 1, and it adds a stylesheet and two scripts to the page
 * head. Each of these paths is prefixed with the SitePath app setting. GetLPNameStr builds the
 * menu link markup for one category.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public class Norvalin_Master_Main : System.Web.UI.MasterPage
    {
        protected Repeater rptDFFW;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected Panel plA;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                getData();

                Literal v_LL2 = new Literal();
                System.Text.StringBuilder v_SB2 = new System.Text.StringBuilder();
                v_SB2.AppendLine("<link href=\"" + ConfigurationManager.AppSettings["SitePath"] + "css/index.css\" rel=\"stylesheet\" type=\"text/css\" />");
                v_SB2.AppendLine("<script src=\"" + ConfigurationManager.AppSettings["SitePath"] + "js/topjs.js\" type=\"text/javascript\" language=\"javascript\"></script>");
                v_SB2.AppendLine("<script src=\"" + ConfigurationManager.AppSettings["SitePath"] + "js/Common.js\" type=\"text/javascript\" language=\"javascript\"></script>");
                v_LL2.Text = v_SB2.ToString();
                // Page.Header exists only when the content page's head runs at the server.
                this.Page.Header.Controls.Add(v_LL2);

            }
        }
        /// <summary>
        /// 取得大分类
        /// </summary>
        private void getData()
        {
            rptDFFW.DataSource=Norvalin.BLL.Spos.SposLocalCategory.GetModelList(" CategoryId=1");
            rptDFFW.DataBind();

        }

        /// <summary>
        /// 左边菜单名称拼接
        /// </summary>
        protected string  GetLPNameStr(int xId,string NStr,string NNStr)
        {
            string retStr = NStr;
            if (NNStr.Length > 0)
            {
                // If the nickname contains 菜, it is shown in brackets as it is. Otherwise 食谱 is
                // appended, e.g. name A and nickname B give A(B食谱).
                if (NNStr.IndexOf("菜") >= 0)
                    retStr = retStr + "(" + NNStr + ")";
                else
                    retStr = retStr + "(" + NNStr + "食谱)";
            }
            // The link goes to spulist.aspx with lid set to the category id, and the same text
            // serves as the title and the label.
            return "<a href=\"" + ConfigurationManager.AppSettings["SitePath"] + "spulist.aspx?lid=" + xId + "\" title=\"" + retStr + "\">" + retStr + "</a>";
        }
        
    }
}
