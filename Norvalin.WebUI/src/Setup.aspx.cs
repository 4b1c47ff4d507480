/*
 * Setup page that shows and saves site settings stored in Web.config: title, site path, keywords,
 * description, data file paths, data type and the default SQL Server connection string. It also
 * has a button that attaches a database file to a server. getData reads each value into the form
 * and splits the connection string into server, user, password and database boxes. btnSubmit_Click
 * writes the form back through WebConf and then calls getData again, so the form shows what the
 * file now holds. Every read and write is wrapped separately, so one missing key does not stop the
 * others.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public partial class Setup : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getData();
            }
        }

        private void getData()
        {
            SqlConnection s;
            // The label reports attached whenever the configured connection opens; any failure,
            // including a missing connection string entry, reports not attached.
            try
            {
                s = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnStringDefault"].ConnectionString);
                s.Open();
                s.Database.Contains(txtDataBase.Text);
                lblDataMsg.Text = "<font color='red'>已附加</a>";
                s.Close();
            }
            catch
            {
                lblDataMsg.Text = "未附加";
            }


            // WebConf fills the "?" in these paths with the key or name, and each read is wrapped
            // so a missing entry leaves its box unchanged.
            string xPath = "/configuration/appSettings/add[@key='?']";
            string xPath2 = "/configuration/connectionStrings/add[@name='?']";

            // Falls back to SQL when the dataType entry cannot be read; any value other than sql,
            // in any letter case, selects Access.
            string dataType = "sql";
            try
            {
                txtSiteName.Text = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "Title", "value");
            }
            catch { }

            try
            {
                txtUrl.Text = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "SitePath", "value");
            }
            catch { }
            try
            {
                txtKeywords.Text = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "Keywords", "value");
            }
            catch { }
            try
            {
                txtDescription.Text = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "Description", "value");
            }
            catch { }
            try
            {
                txtDataPath.Text = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "dataPath", "value");
            }
            catch { }
            try
            {
                txtdataAccPath.Text = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "dataAccPath", "value");
            }
            catch { }
            string dataString = "";
            try
            {
                dataString = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath2, "ConnStringDefault", "connectionString");
            }
            catch { }

            try
            {
                dataType = WebConf.ConfigGetString(Server.MapPath("./") + "Web.config", xPath, "dataType", "value");
            }
            catch { }
            if (dataType.ToLower() == "sql")
            {
                rbtnSQL.Checked = true;
                rbtnAccess.Checked = false;
            }
            else
            {
                rbtnSQL.Checked = false;
                rbtnAccess.Checked = true;
            }

            // Each value is the text after its lowercase key, up to the next semicolon. Example:
            // "server=db1;uid=u1;pwd=p1;database=sp;" fills db1, u1, p1 and sp. A key in other
            // letter case, or a final value with no trailing semicolon, leaves that box unchanged.
            if (dataString.IndexOf("server=") >= 0)
            {
                string tstr1 = dataString.Substring(dataString.IndexOf("server=") + ("server=".Length));
                if (tstr1.IndexOf(";") >= 0)
                    txtDataIP.Text = tstr1.Substring(0, tstr1.IndexOf(";"));
            }
            if (dataString.IndexOf("uid=") >= 0)
            {
                string tstr1 = dataString.Substring(dataString.IndexOf("uid=") + ("uid=".Length));
                if (tstr1.IndexOf(";") >= 0)
                    txtDataUserID.Text = tstr1.Substring(0, tstr1.IndexOf(";"));
            }
            if (dataString.IndexOf("pwd=") >= 0)
            {
                string tstr1 = dataString.Substring(dataString.IndexOf("pwd=") + ("pwd=".Length));
                if (tstr1.IndexOf(";") >= 0)
                    txtDataPassword.Text = tstr1.Substring(0, tstr1.IndexOf(";"));
            }
            if (dataString.IndexOf("database=") >= 0)
            {
                string tstr1 = dataString.Substring(dataString.IndexOf("database=") + ("database=".Length));
                if (tstr1.IndexOf(";") >= 0)
                    txtDataBase.Text = tstr1.Substring(0, tstr1.IndexOf(";"));
            }

        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string xPath = "/configuration/appSettings/add[@key='?']";
            string xPath2 = "/configuration/connectionStrings/add[@name='?']";
            bool saved = true;

            // Rebuilt from the boxes with the same lowercase keys and a semicolon after every
            // value, so the parser in getData can read all four back.
            string dataString = "server=" + txtDataIP.Text.Trim() + ";uid=" + txtDataUserID.Text
                + ";pwd=" + txtDataPassword.Text + ";database=" + txtDataBase.Text + ";";


            // Each ConfigEdit loads and saves the file on its own, so writes that succeed stay
            // saved even when a later one fails; saved only records whether any write failed.
            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "Title", "value", txtSiteName.Text);
            }
            catch { saved = false; }

            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "SitePath", "value", txtUrl.Text);
            }
            catch { saved = false; }
            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "Keywords", "value", txtKeywords.Text);
            }
            catch { saved = false; }
            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "Description", "value", txtDescription.Text);
            }
            catch { saved = false; }
            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "dataAccPath", "value", txtdataAccPath.Text);
            }
            catch { saved = false; }
            // The radio buttons map to the literal values "sql" and "access" that getData tests
            // for.
            if (rbtnSQL.Checked)
            {
                try
                {
                    WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "dataType", "value", "sql");
                }
                catch { saved = false; }
            }
            else
            {
                try
                {
                    WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "dataType", "value", "access");
                }
                catch { saved = false; }
            }
            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath2, "ConnStringDefault", "connectionString", dataString);
            }
            catch { saved = false; }
            try
            {
                WebConf.ConfigEdit(Server.MapPath("./") + "Web.config", xPath, "dataPath", "value", txtDataPath.Text);
            }
            catch { saved = false; }

            WebUtils.Alert(this.Page, saved ? "修改成功！" : "失败了，请重新操作！", false);
            // Reloads the form from the file so it shows the stored values after the save.
            getData();
        }

        /// <summary>
        /// Attaches the data file named in txtDataPath, a path relative to the page's folder, to
        /// the server given in the form. It connects to master with the typed user and password,
        /// and the log file path is the data path with "Data.MDF" replaced by "Log.LDF".
        /// </summary>
        protected void lbtnFJ_Click(object sender, EventArgs e)
        {
            string filePath = Server.MapPath("./" + txtDataPath.Text);
            try
            {
                string SQLString = string.Empty;
                // A missing data file stops here with an alert before any connection is made.
                if (System.IO.File.Exists(filePath))
                {
                    SQLString = "EXEC sp_attach_db   @dbname   =   N'sp',   @filename1   =   @filename1,@filename2=@filename2";
                }
                else
                {                   
                    WebUtils.Alert(this.Page, "数据库文件不存在！", false);
                    return;
                }
                using (SqlConnection connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog=master;User ID={1};Password={2}", txtDataIP.Text.Trim(), txtDataUserID.Text.Trim(), txtDataPassword.Text.Trim())))
                {
                    lock (connection)
                    {
                        connection.Open();
                        SqlCommand cmd = new SqlCommand(SQLString, connection);
                        cmd.Parameters.AddWithValue("@filename1", filePath);
                        // Example: App_Data/Data.MDF gives App_Data/Log.LDF; a path without that
                        // exact text passes unchanged as the log file.
                        cmd.Parameters.AddWithValue("@filename2", filePath.Replace("Data.MDF", "Log.LDF"));
                        cmd.ExecuteNonQuery();
                    }
                }
                WebUtils.Alert(this.Page, "成功附加数据库文件！", false);
                // Success updates the status label the same way a working connection does in
                // getData.
                lblDataMsg.Text = "<font color='red'>已附加</a>";
            }
            catch {
                WebUtils.Alert(this.Page, "失败!请检查数据库服务相关信息,如IP等！", false);
            }
        }
    }
}
