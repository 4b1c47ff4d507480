using System.Web.UI;

namespace Norvalin.WebUI.Common
{
    public class AdminPageBase : Page
    {
        public AdminPageBase()
        {
            int adminID = 0;
            try
            {
                adminID = int.Parse(System.Web.HttpContext.Current.Request.Cookies["Admin_cook_AdminID"].Value);
            }
            catch { }
            if (adminID > 0)
            {
                if (!BLL.Admin.Admin.Exists(adminID))
                    System.Web.HttpContext.Current.Response.Redirect("../");
            }
            else
                System.Web.HttpContext.Current.Response.Redirect("~/Admin/Logout.aspx");
        }
    }
}
