/*
 * This not-found page sends its body with HTTP status 404 instead of 200.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public class _04 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.StatusCode = 404;
        }
    }
}
