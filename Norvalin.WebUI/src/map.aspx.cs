/*
 * Site map page that lists every entry of four category kinds: recipe categories, local cuisines,
 * function categories and other categories. On the first request, each full list is fetched
 * through its own BLL class and bound to its own repeater. Postbacks do not fetch or bind again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.BLL.Spos;

namespace Norvalin.WebUI
{
    public partial class map : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getData();
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        private void getData()
        {
            #region 分类列表
            // Each repeater is bound right after its source is set. The four lists do not depend
            // on each other, so their order does not matter.
            rptCData.DataSource = BLL.Spos.SposCategory.GetAllList();
            rptCData.DataBind();
            #endregion

            #region 地方菜系列表
            rptLData.DataSource = BLL.Spos.SposLocalCategory.GetAllList();
            rptLData.DataBind();
            #endregion

            #region 功效列表
            rptFData.DataSource = BLL.Spos.SposFunctionCategory.GetAllList();
            rptFData.DataBind();
            #endregion

            #region 其他列表
            rptOData.DataSource = BLL.Spos.SposOtherCategory.GetAllList();
            rptOData.DataBind();
            #endregion
        }
    }
}
