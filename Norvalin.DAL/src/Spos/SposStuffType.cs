/*
 * Reads and writes rows of the SposStuffType table, mapping each row to a
 * Norvalin.Model.Spos.SposStuffType with ID, ParentID, Name, TypeID and SortID. Each method
 * obtains the default database through DatabaseFactory itself, so calls share nothing and need no
 * set order. Lookups by ID use a bound parameter, while GetList and GetListArray splice the
 * caller's filter text into the query. Rows become objects only through ReaderBind.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using Norvalin.Model.Spos;
namespace Norvalin.DAL.Spos
{
	/// <summary>
	/// 数据访问类:SposStuffType
	/// </summary>
	public class SposStuffType
	{
		#region  BasicMethod

		public SposStuffType()
		{}
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Adds one to the current top ID. For example, a top ID of 12 returns 13. On an empty
		// table max is NULL, so 1 comes back.
		string sqlText = "select max(ID)+1 from SposStuffType";
			Database db =DatabaseFactory.CreateDatabase();
			object obj=db.ExecuteScalar(CommandType.Text,sqlText);
			if (obj==null || obj==System.DBNull.Value)
			{
				return 1;
			}
			else
			{
				return int.Parse(obj.ToString());
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			Database db = DatabaseFactory.CreateDatabase();
			StringBuilder strSql=new StringBuilder();
			// Any count above zero means at least one row holds this ID, and the method then
			// returns true.
			strSql.Append("select count(1) from SposStuffType where ID=@ID ");
			DbCommand dbCom = db.GetSqlStringCommand(strSql.ToString());
			db.AddInParameter(dbCom, "ID", DbType.Int32,ID);

			int cmdresult;
			object obj=db.ExecuteScalar(dbCom);
			// A missing or DBNull scalar counts as zero rows.
			if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
			{
				cmdresult = 0;
			}
			else
			{
				cmdresult = int.Parse(obj.ToString());
			}
			if (cmdresult == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Norvalin.Model.Spos.SposStuffType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into SposStuffType(");
			strSql.Append("ParentID,Name,TypeID,SortID)");
			strSql.Append(" values (");
			strSql.Append("@ParentID,@Name,@TypeID,@SortID)");
			// The identity query shares the insert's batch, so the scalar returned is the new
			// row's ID. ID itself is not inserted.
			strSql.Append(";select @@IDENTITY");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ParentID", DbType.Int32,model.ParentID);
			database.AddInParameter(dbCommand, "Name", DbType.AnsiString,model.Name);
			database.AddInParameter(dbCommand, "TypeID", DbType.Int32,model.TypeID);
			database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
			int result;
			object obj = database.ExecuteScalar(dbCommand);
			// The identity is a numeric, so it is parsed from text. Unparsable text returns 0
			// instead of throwing.
			if (!int.TryParse(obj.ToString(), out result))
			{
				return 0;
			}
			return result;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Norvalin.Model.Spos.SposStuffType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update SposStuffType set ");
			strSql.Append("ParentID=@ParentID,");
			strSql.Append("Name=@Name,");
			strSql.Append("TypeID=@TypeID,");
			strSql.Append("SortID=@SortID");
			// All four fields are replaced from the model for the row whose ID matches. A missing
			// row means nothing is changed.
			strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			database.AddInParameter(dbCommand, "ParentID", DbType.Int32,model.ParentID);
			database.AddInParameter(dbCommand, "Name", DbType.AnsiString,model.Name);
			database.AddInParameter(dbCommand, "TypeID", DbType.Int32,model.TypeID);
			database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
			database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SposStuffType ");
			strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
			// Deleting an ID with no row affects nothing, and the count goes unused.
			database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Norvalin.Model.Spos.SposStuffType GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ParentID,Name,TypeID,SortID from SposStuffType ");
			strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);

			Norvalin.Model.Spos.SposStuffType model=null;
			using (IDataReader dataReader = database.ExecuteReader(dbCommand))
			{
				// Reads at most one row. If the ID is absent, null is returned.
				if(dataReader.Read())
				{
					model=ReaderBind(dataReader);
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ParentID,Name,TypeID,SortID ");
			strSql.Append(" FROM SposStuffType ");
			// strWhere is raw SQL placed after "where", for example "ParentID=0". A blank string
			// selects everything, and null throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			Database database = DatabaseFactory.CreateDatabase();
			return database.ExecuteDataSet(CommandType.Text, strSql.ToString());
		}


		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<Norvalin.Model.Spos.SposStuffType> GetListArray(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ParentID,Name,TypeID,SortID ");
			strSql.Append(" FROM SposStuffType ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			List<Norvalin.Model.Spos.SposStuffType> list = new List<Norvalin.Model.Spos.SposStuffType>();
			Database database = DatabaseFactory.CreateDatabase();
			// No ORDER BY is added, so rows are listed in whatever order the database returns.
			using (IDataReader dataReader = database.ExecuteReader(CommandType.Text, strSql.ToString()))
			{
				while(dataReader.Read())
				{
					list.Add(ReaderBind(dataReader));
				}
			}
			return list;
		}



		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		public Norvalin.Model.Spos.SposStuffType ReaderBind(IDataReader dataReader)
		{
			Norvalin.Model.Spos.SposStuffType model=new Norvalin.Model.Spos.SposStuffType();
			object ojb; 
			ojb = dataReader["ID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				// Unboxing requires a 32-bit int column. A NULL keeps the model's initial value.
				model.ID=(int)ojb;
			}
			ojb = dataReader["ParentID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ParentID=(int)ojb;
			}
			// A NULL Name reads back as "", since DBNull.ToString() is empty.
			model.Name=dataReader["Name"].ToString();
			ojb = dataReader["TypeID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.TypeID=(int)ojb;
			}
			ojb = dataReader["SortID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.SortID=(int)ojb;
			}
			return model;
		}

		#endregion  BasicMethod
	}
}
