/*
 * Gives tests direct database access and a few data helpers. Scalar opens its own connection for
 * each call from the ConnStringDefault connection string and binds the values in order as @p0, @p1
 * and so on, and Int converts its result. AddRecipe goes through the business layer instead of
 * SQL, and Unique yields names that keep test data apart.
 */
using System.Configuration;
using MySqlConnector;

namespace Norvalin.Tests.Support
{
    /// <summary>
    /// 测试直接读写数据库；值以 @p0、@p1… 参数传入
    /// </summary>
    public static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            // The connection and command are disposed after each call, so nothing is held open
            // between queries.
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ConnStringDefault"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                // Returns the first column of the first row, or null when there are no rows.
                return command.ExecuteScalar();
            }
        }

        public static int Int(string sql, params object[] values)
        {
            // A null result converts to 0.
            return System.Convert.ToInt32(Scalar(sql, values));
        }

        /// <summary>
        /// 经业务层加入一个食谱，返回其 ID
        /// </summary>
        public static int AddRecipe(string title, System.Action<Model.Spos.Spos> set = null)
        {
            // Both timestamps start as now; set runs afterwards, so it can override them or the
            // title before the insert.
            Model.Spos.Spos model = new Model.Spos.Spos { Title = title, CreateDT = System.DateTime.Now, UpdateDT = System.DateTime.Now };
            set?.Invoke(model);
            return BLL.Spos.Spos.Add(model);
        }

        /// <summary>
        /// 每次调用不同的名称，使测试数据互不相扰
        /// </summary>
        public static string Unique(string prefix)
        {
            // Eight hex characters of a new GUID follow the prefix, so each call gives a different
            // name.
            return prefix + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
