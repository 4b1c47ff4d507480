/*
 * Maps rows of the Admin table to Norvalin.Model.Admin.Admin objects and back, and checks a login
 * through a stored procedure. Every method gets its own Database from
 * DatabaseFactory.CreateDatabase(), builds one command, runs it and returns, so no state is shared
 * between calls. GetModel and GetListArray both hand each row to ReaderBind, so a row maps to the
 * model the same way on either path. Add returns the ID the new row received, and that ID is the
 * key that Exists, Delete, GetModel and Update (through model.ID) work on.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model.Admin;
using System.Collections.Generic; 

namespace Norvalin.DAL.Admin
{
     /// <summary>
	/// 数据访问类:Admin
	/// </summary>
	public class Admin
    {
        /// <summary>
        /// 管理员登录，登录成功时返回用户ID，登录失败时返回0
        /// </summary>
        public int AdminLogin(string Account, string Password)
        {
            StringBuilder strSql = new StringBuilder();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetStoredProcCommand("Norvalin_AdminLogin");

            // RetID is an output parameter of 4 bytes that the stored procedure must fill. It is
            // read back only after ExecuteNonQuery has run the procedure.
            db.AddOutParameter(dbCommand, "RetID", DbType.Int32, 4);
            db.AddInParameter(dbCommand, "Account", DbType.AnsiString, Account);
            db.AddInParameter(dbCommand, "Password", DbType.AnsiString, Password);

            int retId = 0;
            db.ExecuteNonQuery(dbCommand);
            // A DBNull output prints as an empty string, so TryParse fails and the method returns
            // 0. Any other non-integer value also returns 0, which fits the rule that a failed
            // login returns 0.
            object obj = db.GetParameterValue(dbCommand, "RetID");
            if (!int.TryParse(obj.ToString(), out retId))
            {
                return 0;
            }
            return retId;
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
        Database db = DatabaseFactory.CreateDatabase();
        StringBuilder strSql=new StringBuilder();
        // count(1) always yields one integer row, so a missing ID normally comes back as 0 rather
        // than as no result.
        strSql.Append("select count(1) from Admin where ID=@ID ");
        DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

		db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		object obj = db.ExecuteScalar(dbCommand);
		int num;
		// An empty or DBNull scalar is treated as a count of 0, so the method answers false
		// instead of failing inside int.Parse.
		if ((object.Equals(obj,null)) || (object.Equals(obj,DBNull.Value)))
		{
			num=0;
		}
		else
		{
			num=int.Parse(obj.ToString());
		}
		// Any count other than 0, for example 1, gives true.
		if (num == 0)
		{
			return false;
		}
		return true;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Norvalin.Model.Admin.Admin model)
		{

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Admin(");
			strSql.Append("Account,Password)");
			strSql.Append(" values (");
			strSql.Append("@Account,@Password)");
			// The insert and "select @@IDENTITY" run as one batch, so ExecuteScalar returns the
			// last identity value created in that session. For example, it returns 42 for a new
			// row whose ID is 42.
			strSql.Append(";select @@IDENTITY");

         
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

			db.AddInParameter(dbCommand, "Account", DbType.AnsiString,model.Account);
			db.AddInParameter(dbCommand, "Password", DbType.AnsiString,model.Password);

            object obj = db.ExecuteScalar(dbCommand);
            int retId;
            // Parsing the scalar's string form turns "42" into 42. A DBNull or non-numeric result
            // makes Add return 0.
            if (!int.TryParse(obj.ToString(), out retId))
            {
                return 0;
            }
            return retId;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Norvalin.Model.Admin.Admin model)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Admin set ");
			strSql.Append("Account=@Account,");
			strSql.Append("Password=@Password");
			strSql.Append(" where ID=@ID ");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

			// ID picks the row to overwrite. Account and Password are both always written, so the
			// model must carry the current value of each, not just the one being changed.
			db.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			db.AddInParameter(dbCommand, "Account", DbType.AnsiString,model.Account);
			db.AddInParameter(dbCommand, "Password", DbType.AnsiString,model.Password);

            db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Admin ");
            strSql.Append(" where ID=@ID ");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

			db.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // The affected-row count is discarded, so deleting an ID that does not exist does
            // nothing and raises no error.
            db.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Norvalin.Model.Admin.Admin GetModel(int ID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Account,Password from Admin ");
            strSql.Append(" where ID=@ID ");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

            db.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // model stays null when no row has the ID, so a missing record reaches the caller as
            // null rather than as an exception.
            Norvalin.Model.Admin.Admin model = null;
            using (IDataReader dataReader = db.ExecuteReader(dbCommand))
            {
                // Only the first row is read. An ID that matched more than one row would still
                // give a single model.
                if (dataReader.Read())
                {
                    model = ReaderBind(dataReader);
                }
            }

            return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Account,Password ");
            strSql.Append(" FROM Admin ");
			// strWhere is appended as SQL text after " where ". For example, "Account='x'" gives
			// "... FROM Admin  where Account='x'". A blank or whitespace-only string returns every
			// row, and a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}

            Database db = DatabaseFactory.CreateDatabase();
            // The DataSet holds one table whose columns are ID, Account and Password, in the
            // select order.
            return db.ExecuteDataSet(CommandType.Text, strSql.ToString());
		}

        public List<Norvalin.Model.Admin.Admin> GetListArray(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Account,Password ");
            strSql.Append(" FROM Admin ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            // The list starts empty and is returned even when no row matches, so callers get an
            // empty list, never null.
            List<Norvalin.Model.Admin.Admin> lstModel = new List<Norvalin.Model.Admin.Admin>();
            Database db = DatabaseFactory.CreateDatabase();
            using (IDataReader dataReader = db.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    lstModel.Add(ReaderBind(dataReader));
                }
            }
            return lstModel;
        }

        /// <summary>
        /// Copies the reader's current row into a new model by column name, so the caller must
        /// already have called Read() and selected ID, Account and Password. ID is assigned only
        /// when it is not DBNull and must hold an int to pass the cast. Account and Password go
        /// through ToString, so a NULL column becomes an empty string rather than null.
        /// </summary>
        public Norvalin.Model.Admin.Admin ReaderBind(IDataReader dataReader)
        {
            Norvalin.Model.Admin.Admin model = new Norvalin.Model.Admin.Admin();
            object ojb; 
            
            ojb = dataReader["ID"];
            if(ojb != null && ojb != DBNull.Value)
            {
                model.ID=(int)ojb;
            }
            model.Account=dataReader["Account"].ToString();
            model.Password=dataReader["Password"].ToString();
            return model;
        }
	}
}
