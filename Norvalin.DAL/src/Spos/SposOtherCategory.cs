/*
 * Reads and writes rows of the SposOtherCategory table as Norvalin.Model.Spos.SposOtherCategory
 * objects, using the default Enterprise Library database. The class has the same six columns and
 * the same structure as the function-category access class. Each call gets a fresh Database, runs
 * one statement and returns, so no state carries from one call to the next. Lookups, updates and
 * deletes identify the row by ID. The list methods accept raw condition text and share ReaderBind
 * to turn rows into objects.
 */
namespace Norvalin.DAL.Spos
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// 数据访问类:SposOtherCategory
    /// </summary>
    public class SposOtherCategory
    {
        public SposOtherCategory()
        { }
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // The query returns the largest ID plus one, so IDs 1, 2 and 7 give 8.
            string sql = "select max(ID)+1 from SposOtherCategory";
            Database database = DatabaseFactory.CreateDatabase();
            object obj = database.ExecuteScalar(CommandType.Text, sql);
            // With no rows, max(ID) is NULL and comes back as DBNull, so the method returns 1.
            if ((obj == null) || (obj == DBNull.Value))
            {
                return 1;
            }
            else
            {
                // The boxed number is converted to int by parsing its text.
                return int.Parse(obj.ToString());
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            // The count of rows with the given ID decides the result, and any non-zero count means
            // the row exists.
            strSql.Append("select count(1) from SposOtherCategory where ID=@ID ");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
          database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);

            int sqlcount;
            object obj = database.ExecuteScalar(dbCommand);
            // A missing or DBNull scalar is treated as zero matching rows.
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                sqlcount = 0;
            }
            else
            {
                sqlcount = int.Parse(obj.ToString());
            }
            if (sqlcount == 0)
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
        public int Add(Norvalin.Model.Spos.SposOtherCategory model)
        {
            StringBuilder strSql = new StringBuilder();
            // The insert leaves ID out because the database generates it. select @@IDENTITY in the
            // same batch returns that new value as the scalar.
            strSql.Append("insert into SposOtherCategory(");
            strSql.Append("CategoryID,ParentID,Name,NickName,TypeID,SortID)");
            strSql.Append(" values (");
            strSql.Append("@CategoryID,@ParentID,@Name,@NickName,@TypeID,@SortID)");
            strSql.Append(";select @@IDENTITY");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
           database.AddInParameter(dbCommand, "CategoryID", DbType.Int32,model.CategoryID);
           database.AddInParameter(dbCommand, "ParentID", DbType.Int32,model.ParentID);
           // The two text columns are bound as non-Unicode strings (AnsiString).
           database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "NickName", DbType.AnsiString,  model.NickName);
           database.AddInParameter(dbCommand, "TypeID", DbType.Int32,model.TypeID);
           database.AddInParameter(dbCommand, "SortID", DbType.Int32,model.SortID);

            int result;
            object obj = database.ExecuteScalar(dbCommand);
            // @@IDENTITY arrives as a numeric value, and its text, for example "15", parses to 15.
            // If the text is not a valid int, the method returns 0 rather than throwing.
            if (!int.TryParse(obj.ToString(), out result))
            {
                return 0;
            }
            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Norvalin.Model.Spos.SposOtherCategory model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every non-key column is replaced by the model's value, including values the caller
            // left at their defaults.
            strSql.Append("update SposOtherCategory set ");
            strSql.Append("CategoryID=@CategoryID,");
            strSql.Append("ParentID=@ParentID,");
            strSql.Append("Name=@Name,");
            strSql.Append("NickName=@NickName,");
            strSql.Append("TypeID=@TypeID,");
            strSql.Append("SortID=@SortID");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
 database.AddInParameter(dbCommand, "ID", DbType.Int32, model.ID);
            database.AddInParameter(dbCommand, "CategoryID", DbType.Int32,  model.CategoryID);
           database.AddInParameter(dbCommand, "ParentID", DbType.Int32,  model.ParentID);
           database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "NickName", DbType.AnsiString, model.NickName);
            database.AddInParameter(dbCommand, "TypeID", DbType.Int32, model.TypeID);
            database.AddInParameter(dbCommand, "SortID", DbType.Int32,  model.SortID);
            // The returned row count is not checked, so updating a missing ID silently does
            // nothing.
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SposOtherCategory ");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // The row count is ignored, so deleting an ID that does not exist raises no error.
            database.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Norvalin.Model.Spos.SposOtherCategory GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            // ReaderBind reads all seven of these columns by name, so none can be dropped from
            // this list.
            strSql.Append("select ID,CategoryID,ParentID,Name,NickName,TypeID,SortID from SposOtherCategory ");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            Norvalin.Model.Spos.SposOtherCategory model = null;
            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                // Only one row is read, and the method returns null when the ID matches nothing.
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
            strSql.Append("select ID,CategoryID,ParentID,Name,NickName,TypeID,SortID ");
            strSql.Append(" FROM SposOtherCategory ");
            // Calling Trim means strWhere cannot be null. Blank text selects every row. Any other
            // text becomes the WHERE clause verbatim, for example "ParentID=0 order by SortID".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            Database database = DatabaseFactory.CreateDatabase();
            // The returned DataSet has a single table with the selected columns.
            return database.ExecuteDataSet(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Norvalin.Model.Spos.SposOtherCategory> GetListArray(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,CategoryID,ParentID,Name,NickName,TypeID,SortID ");
            strSql.Append(" FROM SposOtherCategory ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Rows from the same query as GetList are bound one by one through ReaderBind. If
            // nothing matches, the result is an empty list.
            List<Norvalin.Model.Spos.SposOtherCategory> list = new List<Norvalin.Model.Spos.SposOtherCategory>();
            Database database = DatabaseFactory.CreateDatabase();
            // Disposing the reader at the end of the using block releases it after the last row
            // has been read.
            using (IDataReader dataReader = database.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    list.Add(ReaderBind(dataReader));
                }
            }
            return list;
        }
        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public Norvalin.Model.Spos.SposOtherCategory ReaderBind(IDataReader dataReader)
        {
            // Fields are looked up by column name, so every query that calls this method must
            // select all seven columns.
            Norvalin.Model.Spos.SposOtherCategory model = new Norvalin.Model.Spos.SposOtherCategory();
            object ojb;

            ojb = dataReader["ID"];
            // A NULL integer leaves the model's default value in place. Non-null values must be
            // stored as int, because the cast fails for any other numeric type.
            if (ojb != null && ojb != DBNull.Value)
            {
                model.ID = (int)ojb;
            }
            ojb = dataReader["CategoryID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.CategoryID = (int)ojb;
            }
            ojb = dataReader["ParentID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.ParentID = (int)ojb;
            }
            // ToString maps a DBNull column to an empty string, so Name and NickName always end up
            // non-null.
            model.Name = dataReader["Name"].ToString();
            model.NickName = dataReader["NickName"].ToString();
            ojb = dataReader["TypeID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.TypeID = (int)ojb;
            }
            ojb = dataReader["SortID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.SortID = (int)ojb;
            }
            return model;
        }

    }
}
