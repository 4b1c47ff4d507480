/*
 * Guards the admin home page by reading the admin ID from the Admin_cook_AdminID cookie. It
 * redirects to Logout.aspx when no positive ID is found, and to the parent folder when
 * Admin.Exists rejects the ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class Default : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int userId = 0;
            // A missing cookie or non-numeric value throws here and is swallowed, so userId stays
            // 0 and the logout branch runs.
            try { userId = int.Parse(HttpContext.Current.Request.Cookies["Admin_cook_AdminID"].Value); }
            catch { }

            if (userId > 0)
            {
                if (!Norvalin.BLL.Admin.Admin.Exists(userId))
                    HttpContext.Current.Response.Redirect("../");
            }
            else
                HttpContext.Current.Response.Redirect("Logout.aspx");
        }
    }
}
