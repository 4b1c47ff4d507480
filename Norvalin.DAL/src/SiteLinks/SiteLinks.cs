/*
 * Reads and writes rows of the SiteLinks table as Norvalin.Model.SiteLinks.SiteLinks entities,
 * each holding a site's name, logo, description, address, two flags and a sort position. Each
 * method takes a Database from DatabaseFactory.CreateDatabase and runs one statement, and no state
 * is kept between calls. Row lookups, updates and deletes bind ID as a parameter, while the two
 * list methods append a where clause written by the caller. GetModel and GetListArray convert
 * every row through ReaderBind, so a column added to the select lists must be added there too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model;
using Norvalin.Model.SiteLinks;
namespace Norvalin.DAL.SiteLinks
{
	/// <summary>
	/// 数据访问类:SiteLinks
	/// </summary>
	public class SiteLinks
	{
		public SiteLinks()
		{}
		#region  BasicMethod
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		Database database = DatabaseFactory.CreateDatabase();
		// Returns one past the highest ID, so IDs 1, 2 and 9 give 10.
		string strsql ="select max(ID)+1 from SiteLinks";
		object obj = database.ExecuteScalar(CommandType.Text, strsql);
		// An empty table gives a NULL maximum, read as DBNull.Value, and numbering then starts at
		// 1.
		if (obj == null ||  obj==DBNull.Value)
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
		Database database = DatabaseFactory.CreateDatabase();
		StringBuilder strSql=new StringBuilder();
		// Counts the rows with this ID; the record exists when the count is above zero.
		strSql.Append("select count(1) from SiteLinks");
		strSql.Append(" where ID=@ID ");
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		object obj=database.ExecuteScalar(dbCommand);
		int cmdresult;
		// Null or DBNull is taken as a count of zero and skips parsing.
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
		public int Add(Norvalin.Model.SiteLinks.SiteLinks model)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("insert into SiteLinks(");
		// Every column except ID is inserted; the database generates ID and the trailing select
		// returns it.
		strSql.Append("SiteName,SiteLogo,SiteDisc,SiteURL,IsPic,IsVisible,SortID)");
		strSql.Append(" values (");
		strSql.Append("@SiteName,@SiteLogo,@SiteDisc,@SiteURL,@IsPic,@IsVisible,@SortID)");
		// @@IDENTITY in the same batch returns the identity created by this insert as the
		// command's scalar result.
		strSql.Append(";select @@IDENTITY");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());

			database.AddInParameter(dbCommand, "SiteName", DbType.AnsiString,model.SiteName);
			database.AddInParameter(dbCommand, "SiteLogo", DbType.AnsiString,model.SiteLogo);
			database.AddInParameter(dbCommand, "SiteDisc", DbType.AnsiString,model.SiteDisc);
			database.AddInParameter(dbCommand, "SiteURL", DbType.AnsiString,model.SiteURL);
			// IsPic and IsVisible are bound as DbType.Boolean.
			database.AddInParameter(dbCommand, "IsPic", DbType.Boolean,model.IsPic);
			database.AddInParameter(dbCommand, "IsVisible", DbType.Boolean,model.IsVisible);
			database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
		object obj = database.ExecuteScalar(dbCommand);
		// The identity's text is parsed into the returned ID; unparsable text makes Add return 0.
		if (!int.TryParse(obj.ToString(), out int result))
		{
			return 0;
		}
		return result;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Norvalin.Model.SiteLinks.SiteLinks model)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("update SiteLinks set ");
		strSql.Append("SiteName=@SiteName,");
		strSql.Append("SiteLogo=@SiteLogo,");
		strSql.Append("SiteDisc=@SiteDisc,");
		strSql.Append("SiteURL=@SiteURL,");
		strSql.Append("IsPic=@IsPic,");
		strSql.Append("IsVisible=@IsVisible,");
		strSql.Append("SortID=@SortID");
		// All seven data columns are overwritten from the model, so fields left unset on the model
		// overwrite the stored values too; ID only selects the row.
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			database.AddInParameter(dbCommand, "SiteName", DbType.AnsiString,model.SiteName);
			database.AddInParameter(dbCommand, "SiteLogo", DbType.AnsiString,model.SiteLogo);
			database.AddInParameter(dbCommand, "SiteDisc", DbType.AnsiString,model.SiteDisc);
			database.AddInParameter(dbCommand, "SiteURL", DbType.AnsiString,model.SiteURL);
			database.AddInParameter(dbCommand, "IsPic", DbType.Boolean,model.IsPic);
			database.AddInParameter(dbCommand, "IsVisible", DbType.Boolean,model.IsVisible);
			database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);
		// The affected-row count is dropped, so an ID with no row goes unnoticed.
		database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("delete from SiteLinks ");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		// Nothing reports whether a row was actually removed.
		database.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Norvalin.Model.SiteLinks.SiteLinks GetModel(int ID)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ID,SiteName,SiteLogo,SiteDisc,SiteURL,IsPic,IsVisible,SortID from SiteLinks ");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);

		// Remains null when no row has this ID, which is how callers learn the link does not
		// exist.
		Norvalin.Model.SiteLinks.SiteLinks model=null;
		using (IDataReader dataReader = database.ExecuteReader(dbCommand))
		{
			// Only the first row read is bound.
			if(dataReader.Read())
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
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ID,SiteName,SiteLogo,SiteDisc,SiteURL,IsPic,IsVisible,SortID ");
		strSql.Append(" FROM SiteLinks ");
		// strWhere must not be null, since Trim is called on it. Blank text returns all links, and
		// other text is appended verbatim after where, for example "IsVisible=1" gives "... FROM
		// SiteLinks  where IsVisible=1".
		if(strWhere.Trim()!="")
		{
			strSql.Append(" where "+strWhere);
		}
		Database database = DatabaseFactory.CreateDatabase();
		// Returns the rows as an untyped DataSet for direct binding.
		return database.ExecuteDataSet(CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Norvalin.Model.SiteLinks.SiteLinks> GetListArray(string strWhere)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ID,SiteName,SiteLogo,SiteDisc,SiteURL,IsPic,IsVisible,SortID ");
		strSql.Append(" FROM SiteLinks ");
		// Applies the same filter rule as GetList before mapping rows to entities.
		if(strWhere.Trim()!="")
		{
			strSql.Append(" where "+strWhere);
		}
		List<Norvalin.Model.SiteLinks.SiteLinks> list = new List<Norvalin.Model.SiteLinks.SiteLinks>();
		Database database = DatabaseFactory.CreateDatabase();
		using (IDataReader dataReader = database.ExecuteReader(CommandType.Text, strSql.ToString()))
		{
			while(dataReader.Read())
			{
			// Without an order by, the list keeps whatever order the database returns rather than
			// SortID order.
			list.Add(ReaderBind(dataReader));
			}
		}
		return list;
		}

		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		public Norvalin.Model.SiteLinks.SiteLinks ReaderBind(IDataReader dataReader)
		{
		Norvalin.Model.SiteLinks.SiteLinks model=new Norvalin.Model.SiteLinks.SiteLinks();
		object ojb; 
		// Columns are looked up by name, so the reader must supply all eight selected columns.
		ojb = dataReader["ID"];
		// A NULL ID keeps the model's default; a non-null value must be a 32-bit integer for the
		// (int) unboxing.
		if(ojb != null && ojb != DBNull.Value)
		{
			model.ID=(int)ojb;
		}
		// The four text columns are not null-checked; a NULL becomes the empty string, the text of
		// DBNull.
		model.SiteName=dataReader["SiteName"].ToString();
		model.SiteLogo=dataReader["SiteLogo"].ToString();
		model.SiteDisc=dataReader["SiteDisc"].ToString();
		model.SiteURL=dataReader["SiteURL"].ToString();
		ojb = dataReader["IsPic"];
		// The (bool) unboxing needs a boolean column value; a NULL flag leaves the model's default
		// in place.
		if(ojb != null && ojb != DBNull.Value)
		{
			model.IsPic=(bool)ojb;
		}
		ojb = dataReader["IsVisible"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.IsVisible=(bool)ojb;
		}
		ojb = dataReader["SortID"];
		// SortID keeps its default when NULL and must otherwise be a 32-bit integer.
		if(ojb != null && ojb != DBNull.Value)
		{
			model.SortID=(int)ojb;
		}
		return model;
		}

		#endregion  BasicMethod
	}
}
