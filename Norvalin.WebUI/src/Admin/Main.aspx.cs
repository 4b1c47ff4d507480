/*
 * Admin landing page; its Page_Load is empty, so it adds no load-time logic to AdminPageBase.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Norvalin.BLL.Spos;
using Norvalin.BLL.Common;
using Norvalin.BLL.Article;

namespace Norvalin.WebUI.Admin
{
    public partial class Main : Norvalin.WebUI.Common.AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
