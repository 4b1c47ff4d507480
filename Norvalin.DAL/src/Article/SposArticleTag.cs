/*
 * Reads and writes rows of the SposArticleTag table, which links a tag name and its SearchNum to
 * an article through SposArticleID, as Norvalin.Model.Article.SposArticleTag entities. Each method
 * gets its own Database from DatabaseFactory and runs one statement, keeping no state between
 * calls. Key-based methods bind ID as a parameter, and the list methods append a caller-supplied
 * where clause as raw text. Rows read by GetModel and GetListArray are all mapped by ReaderBind,
 * so its column names must stay in step with both select lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model;
using Norvalin.Model.Article;
namespace Norvalin.DAL.Article
{
	/// <summary>
	/// 数据访问类:SposArticleTag
	/// </summary>
	public class SposArticleTag
	{
		public SposArticleTag()
		{}
		#region  BasicMethod
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		Database database = DatabaseFactory.CreateDatabase();
		// One past the largest ID: if the highest ID is 15, the method returns 16.
		string strsql ="select max(ID)+1 from SposArticleTag";
		object obj = database.ExecuteScalar(CommandType.Text, strsql);
		// With no rows max(ID) is NULL, so the method falls back to 1.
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
		// The count is of rows carrying this ID; zero means absent and any positive count means
		// present.
		strSql.Append("select count(1) from SposArticleTag");
		strSql.Append(" where ID=@ID ");
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		object obj=database.ExecuteScalar(dbCommand);
		int cmdresult;
		// A null or DBNull result counts as zero and is not parsed.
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
		public int Add(Norvalin.Model.Article.SposArticleTag model)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("insert into SposArticleTag(");
		// ID is not inserted; the database assigns it, and the trailing select returns it.
		strSql.Append("SposArticleID,TagName,SearchNum)");
		strSql.Append(" values (");
		strSql.Append("@SposArticleID,@TagName,@SearchNum)");
		// @@IDENTITY is read in the same batch as the insert, so the value that comes back is the
		// identity that insert generated.
		strSql.Append(";select @@IDENTITY");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());

			database.AddInParameter(dbCommand, "SposArticleID", DbType.Int32,model.SposArticleID);
			database.AddInParameter(dbCommand, "TagName", DbType.AnsiString,model.TagName);
			database.AddInParameter(dbCommand, "SearchNum", DbType.Int32,model.SearchNum);
		object obj = database.ExecuteScalar(dbCommand);
		// Returns the parsed identity; if its text does not parse as an int, Add returns 0.
		if (!int.TryParse(obj.ToString(), out int result))
		{
			return 0;
		}
		return result;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Norvalin.Model.Article.SposArticleTag model)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("update SposArticleTag set ");
		strSql.Append("SposArticleID=@SposArticleID,");
		strSql.Append("TagName=@TagName,");
		strSql.Append("SearchNum=@SearchNum");
		// SposArticleID, TagName and SearchNum are all replaced from the model, while ID only
		// chooses the row; a missing ID updates nothing, without error.
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			database.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			database.AddInParameter(dbCommand, "SposArticleID", DbType.Int32,model.SposArticleID);
			database.AddInParameter(dbCommand, "TagName", DbType.AnsiString,model.TagName);
			database.AddInParameter(dbCommand, "SearchNum", DbType.Int32,model.SearchNum);
		database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("delete from SposArticleTag ");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		// The affected-row count is ignored, so a missing ID is not reported.
		database.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Norvalin.Model.Article.SposArticleTag GetModel(int ID)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ID,SposArticleID,TagName,SearchNum from SposArticleTag ");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);

		// Stays null unless a row with this ID is read.
		Norvalin.Model.Article.SposArticleTag model=null;
		using (IDataReader dataReader = database.ExecuteReader(dbCommand))
		{
			// Only the first matching row is bound.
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
		strSql.Append("select ID,SposArticleID,TagName,SearchNum ");
		strSql.Append(" FROM SposArticleTag ");
		// strWhere must be non-null, because it is trimmed. An empty or whitespace value returns
		// every tag, and any other text follows where verbatim, for example "SposArticleID=5".
		if(strWhere.Trim()!="")
		{
			strSql.Append(" where "+strWhere);
		}
		Database database = DatabaseFactory.CreateDatabase();
		// The rows come back as an untyped DataSet rather than entities.
		return database.ExecuteDataSet(CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Norvalin.Model.Article.SposArticleTag> GetListArray(string strWhere)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ID,SposArticleID,TagName,SearchNum ");
		strSql.Append(" FROM SposArticleTag ");
		// Same filter rule as GetList; here each row is mapped to an entity instead.
		if(strWhere.Trim()!="")
		{
			strSql.Append(" where "+strWhere);
		}
		List<Norvalin.Model.Article.SposArticleTag> list = new List<Norvalin.Model.Article.SposArticleTag>();
		Database database = DatabaseFactory.CreateDatabase();
		using (IDataReader dataReader = database.ExecuteReader(CommandType.Text, strSql.ToString()))
		{
			while(dataReader.Read())
			{
			// No order by is applied, so the list order is whatever the database returns.
			list.Add(ReaderBind(dataReader));
			}
		}
		return list;
		}

		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		public Norvalin.Model.Article.SposArticleTag ReaderBind(IDataReader dataReader)
		{
		Norvalin.Model.Article.SposArticleTag model=new Norvalin.Model.Article.SposArticleTag();
		object ojb; 
		ojb = dataReader["ID"];
		// NULL columns keep the model's default. A non-null ID, SposArticleID or SearchNum must be
		// a 32-bit integer for the (int) unboxing to succeed.
		if(ojb != null && ojb != DBNull.Value)
		{
			model.ID=(int)ojb;
		}
		ojb = dataReader["SposArticleID"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.SposArticleID=(int)ojb;
		}
		// TagName is not null-checked; a NULL value becomes the empty string, the text of DBNull.
		model.TagName=dataReader["TagName"].ToString();
		ojb = dataReader["SearchNum"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.SearchNum=(int)ojb;
		}
		return model;
		}

		#endregion  BasicMethod
	}
}
