/*
 * Reads and writes SposArticle rows with parameterized SQL text, run through Enterprise Library's
 * default Database. Add and Update share AddParameters, so both write the same twelve columns.
 * GetModel turns one reader row into a model through ReaderBind. Each call creates its own
 * Database and command, and no state is kept between calls. Adding a column means changing the
 * insert, update and select text, AddParameters and ReaderBind together.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model.Article;
namespace Norvalin.DAL.Article
{
	/// <summary>
	/// 数据访问类:SposArticle
	/// </summary>
	public class SposArticle
	{
		public SposArticle()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Norvalin.Model.Article.SposArticle model)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("insert into SposArticle(");
		strSql.Append("CategoryID,Title,Content,Pic,CreateDT,DataSource,Author,IsTop,IsUser,UpdateDT,UpdateUserID,UserID)");
		strSql.Append(" values (");
		strSql.Append("@CategoryID,@Title,@Content,@Pic,@CreateDT,@DataSource,@Author,@IsTop,@IsUser,@UpdateDT,@UpdateUserID,@UserID)");
		// Runs in the same batch as the insert, so the single ExecuteScalar call returns the
		// identity value just created.
		strSql.Append(";select @@IDENTITY");
		// No name is given, so the default database from configuration is used.
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			AddParameters(database, dbCommand, model);
		object obj = database.ExecuteScalar(dbCommand);
		// The scalar is read through its string form because @@IDENTITY comes back as a numeric,
		// not an int. For example, 42 becomes "42" and then 42. Text that does not parse yields 0.
		if (!int.TryParse(obj.ToString(), out int result))
		{
			return 0;
		}
		return result;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Norvalin.Model.Article.SposArticle model)
		{
		StringBuilder strSql=new StringBuilder();
		// Every column is overwritten, so the model should start from GetModel. Any field left
		// unset writes its default, such as an empty Title.
		strSql.Append("update SposArticle set ");
		strSql.Append("CategoryID=@CategoryID,");
		strSql.Append("Title=@Title,");
		strSql.Append("Content=@Content,");
		strSql.Append("Pic=@Pic,");
		strSql.Append("CreateDT=@CreateDT,");
		strSql.Append("DataSource=@DataSource,");
		strSql.Append("Author=@Author,");
		strSql.Append("IsTop=@IsTop,");
		strSql.Append("IsUser=@IsUser,");
		strSql.Append("UpdateDT=@UpdateDT,");
		strSql.Append("UpdateUserID=@UpdateUserID,");
		strSql.Append("UserID=@UserID");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
			// Parameters are bound by name, so adding ID before the shared ones does not matter.
			database.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			AddParameters(database, dbCommand, model);
		// The affected row count is ignored, so an ID with no row changes nothing and raises no
		// error.
		database.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("delete from SposArticle ");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		// The row count is not checked; deleting a missing ID does nothing.
		database.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Norvalin.Model.Article.SposArticle GetModel(int ID)
		{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ID,CategoryID,Title,Content,Pic,CreateDT,DataSource,Author,IsTop,IsUser,UpdateDT,UpdateUserID,UserID from SposArticle ");
		strSql.Append(" where ID=@ID ");
		Database database = DatabaseFactory.CreateDatabase();
		DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
					database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);

		// Stays null when no row matches.
		Norvalin.Model.Article.SposArticle model=null;
		// The using block disposes the reader even if ReaderBind throws.
		using (IDataReader dataReader = database.ExecuteReader(dbCommand))
		{
			// Only the first row is read; ID is expected to be unique.
			if(dataReader.Read())
			{
				model = ReaderBind(dataReader);
			}
		}
		return model;
		}

		/// <summary>
		/// 增加、更新共用的字段参数
		/// </summary>
		private void AddParameters(Database database, DbCommand dbCommand, Norvalin.Model.Article.SposArticle model)
		{
			// These names must match the @ placeholders in both the insert and the update text.
			// Strings are sent as AnsiString, the non-Unicode type.
			database.AddInParameter(dbCommand, "CategoryID", DbType.Int32,model.CategoryID);
			database.AddInParameter(dbCommand, "Title", DbType.AnsiString,model.Title);
			database.AddInParameter(dbCommand, "Content", DbType.AnsiString,model.Content);
			database.AddInParameter(dbCommand, "Pic", DbType.AnsiString,model.Pic);
			database.AddInParameter(dbCommand, "CreateDT", DbType.DateTime,model.CreateDT);
			database.AddInParameter(dbCommand, "DataSource", DbType.AnsiString,model.DataSource);
			database.AddInParameter(dbCommand, "Author", DbType.AnsiString,model.Author);
			database.AddInParameter(dbCommand, "IsTop", DbType.Boolean,model.IsTop);
			database.AddInParameter(dbCommand, "IsUser", DbType.Boolean,model.IsUser);
			database.AddInParameter(dbCommand, "UpdateDT", DbType.DateTime,model.UpdateDT);
			database.AddInParameter(dbCommand, "UpdateUserID", DbType.Int32,model.UpdateUserID);
			database.AddInParameter(dbCommand, "UserID", DbType.Int32,model.UserID);
		}

		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		public Norvalin.Model.Article.SposArticle ReaderBind(IDataReader dataReader)
		{
		Norvalin.Model.Article.SposArticle model=new Norvalin.Model.Article.SposArticle();
		object ojb; 
		// Value-type columns are unboxed only when not NULL, so a NULL column leaves the default
		// of 0, false or DateTime.MinValue. The casts are exact unboxing, so each column's
		// database type must map exactly to int, bool or DateTime.
		ojb = dataReader["ID"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.ID=(int)ojb;
		}
		ojb = dataReader["CategoryID"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.CategoryID=(int)ojb;
		}
		// String columns use ToString, which turns DBNull into an empty string, so these fields
		// are never null.
		model.Title=dataReader["Title"].ToString();
		model.Content=dataReader["Content"].ToString();
		model.Pic=dataReader["Pic"].ToString();
		ojb = dataReader["CreateDT"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.CreateDT=(DateTime)ojb;
		}
		model.DataSource=dataReader["DataSource"].ToString();
		model.Author=dataReader["Author"].ToString();
		// For example, a row whose IsTop is NULL gives a model with IsTop false.
		ojb = dataReader["IsTop"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.IsTop=(bool)ojb;
		}
		ojb = dataReader["IsUser"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.IsUser=(bool)ojb;
		}
		ojb = dataReader["UpdateDT"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.UpdateDT=(DateTime)ojb;
		}
		ojb = dataReader["UpdateUserID"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.UpdateUserID=(int)ojb;
		}
		ojb = dataReader["UserID"];
		if(ojb != null && ojb != DBNull.Value)
		{
			model.UserID=(int)ojb;
		}
		return model;
		}

		#endregion  BasicMethod
	}
}
