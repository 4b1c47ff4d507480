// 替代品：Microsoft.Practices.EnterpriseLibrary.Data 的 Database（无注册源提供该库）。
// 只含数据访问层调用的成员，每条命令经 MySqlConnector 交给 MariaDB 执行。
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// 数据库访问对象
    /// </summary>
    public class Database
    {
        private readonly string connectionString;

        /// <summary>
        /// Takes only a connection string. Enterprise Library's Database is abstract and its
        /// constructor also takes a DbProviderFactory.
        /// </summary>
        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            // T-SQL 的两参数 isnull(a,b) 在 MariaDB 中写作 ifnull(a,b)
            query = Regex.Replace(query, @"\bisnull\((?=[^()]*,)", "ifnull(", RegexOptions.IgnoreCase);
            // SQL Server 中反斜杠是普通字符，MariaDB 却把它当转义符：双写后按原字符读
            query = query.Replace(@"\", @"\\");
            return new MySqlCommand(query) { CommandType = CommandType.Text };
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new MySqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, value ?? DBNull.Value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, ParameterDirection.Output, DBNull.Value).Size = size;
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[name].Value;
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = Open(command))
            {
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = Open(command))
            {
                return command.ExecuteScalar();
            }
        }

        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            return ExecuteScalar(Create(commandType, commandText));
        }

        /// <summary>
        /// 返回的读取器关闭时一并关闭连接
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            Open(command);
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        public IDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            return ExecuteReader(Create(commandType, commandText));
        }

        /// <summary>
        /// 每个结果集成为 DataSet 中的一个表
        /// </summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            using (Open(command))
            {
                DataSet dataSet = new DataSet();
                new MySqlDataAdapter((MySqlCommand)command).Fill(dataSet);
                return dataSet;
            }
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            return ExecuteDataSet(Create(commandType, commandText));
        }

        private DbCommand Create(CommandType commandType, string commandText)
        {
            return commandType == CommandType.StoredProcedure ? GetStoredProcCommand(commandText) : GetSqlStringCommand(commandText);
        }

        private DbParameter AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = direction;
            parameter.Value = value;
            command.Parameters.Add(parameter);
            return parameter;
        }

        private DbConnection Open(DbCommand command)
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            command.Connection = connection;
            return connection;
        }
    }
}
