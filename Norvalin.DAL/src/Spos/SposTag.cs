/*
 * Stores and loads rows of the SposTag table, each linking a TagName to an SposID with a SearchNum
 * count, as Norvalin.Model.Spos.SposTag objects. Each public method opens the default Enterprise
 * Library database, runs one SQL statement and returns. Nothing is kept between calls. Single-row
 * operations use ID as a typed parameter, while the list methods take caller-built condition text.
 * Reads all go through ReaderBind, which maps the four columns onto the model.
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
    /// 数据访问类:SposTag
    /// </summary>
    public class SposTag
    {
        public SposTag()
        { }
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // The result is the highest ID plus one, so with IDs 4 and 11 the method returns 12.
            string sql = "select max(ID)+1 from SposTag";
            Database database = DatabaseFactory.CreateDatabase();
            object obj = database.ExecuteScalar(CommandType.Text, sql);
            // On an empty table max(ID) is NULL, which comes back as DBNull, so the method returns
            // 1.
            if ((obj == null) || (obj == DBNull.Value))
            {
                return 1;
            }
            else
            {
                // The scalar is a boxed number, and parsing its text yields the int.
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
            // The method counts rows with this ID and reports true whenever the count is not zero.
            strSql.Append("select count(1) from SposTag where ID=@ID ");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
          database.AddInParameter(dbCommand, "ID", DbType.Int32,ID);

            int sqlcount;
            object obj = database.ExecuteScalar(dbCommand);
            // A null or DBNull result is read as zero rows.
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
        public int Add(Norvalin.Model.Spos.SposTag model)
        {
            StringBuilder strSql = new StringBuilder();
            // ID is omitted because the database generates it. The appended select @@IDENTITY
            // returns that generated value from the same batch.
            strSql.Append("insert into SposTag(");
            strSql.Append("SposID,TagName,SearchNum)");
            strSql.Append(" values (");
            strSql.Append("@SposID,@TagName,@SearchNum)");
            strSql.Append(";select @@IDENTITY");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
           database.AddInParameter(dbCommand, "SposID", DbType.Int32,model.SposID);
           // TagName is sent as non-Unicode text (AnsiString).
           database.AddInParameter(dbCommand, "TagName", DbType.AnsiString, model.TagName);
           database.AddInParameter(dbCommand, "SearchNum", DbType.Int32,model.SearchNum);

            int result;
            object obj = database.ExecuteScalar(dbCommand);
            // The numeric @@IDENTITY value is parsed from its text, for example "8" becomes 8.
            // Text that does not parse gives 0.
            if (!int.TryParse(obj.ToString(), out result))
            {
                return 0;
            }
            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Norvalin.Model.Spos.SposTag model)
        {
            StringBuilder strSql = new StringBuilder();
            // SposID, TagName and SearchNum are all overwritten from the model, so changing only
            // SearchNum still needs the other two set correctly.
            strSql.Append("update SposTag set ");
            strSql.Append("SposID=@SposID,");
            strSql.Append("TagName=@TagName,");
            strSql.Append("SearchNum=@SearchNum");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
 database.AddInParameter(dbCommand, "ID", DbType.Int32, model.ID);
            database.AddInParameter(dbCommand, "SposID", DbType.Int32,  model.SposID);
           database.AddInParameter(dbCommand, "TagName", DbType.AnsiString, model.TagName);
            database.AddInParameter(dbCommand, "SearchNum", DbType.Int32, model.SearchNum);
            // The row count is discarded, so an unknown ID is updated without error and without
            // effect.
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SposTag ");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // Deleting a missing ID is silent, because the row count is ignored.
            database.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Norvalin.Model.Spos.SposTag GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            // These four columns are exactly the ones ReaderBind expects by name.
            strSql.Append("select ID,SposID,TagName,SearchNum from SposTag ");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            Norvalin.Model.Spos.SposTag model = null;
            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                // Only the first matching row is bound, and the method returns null if there is
                // none.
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
            strSql.Append("select ID,SposID,TagName,SearchNum ");
            strSql.Append(" FROM SposTag ");
            // strWhere must be non-null because Trim is called on it. Blank text lists every tag.
            // Other text is appended unchanged after WHERE, for example "SposID=3".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            Database database = DatabaseFactory.CreateDatabase();
            // The DataSet holds one table with ID, SposID, TagName and SearchNum.
            return database.ExecuteDataSet(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Norvalin.Model.Spos.SposTag> GetListArray(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,SposID,TagName,SearchNum ");
            strSql.Append(" FROM SposTag ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // This method runs the same query as GetList but binds each row to a model. No match
            // gives an empty list.
            List<Norvalin.Model.Spos.SposTag> list = new List<Norvalin.Model.Spos.SposTag>();
            Database database = DatabaseFactory.CreateDatabase();
            // The reader is disposed when the using block ends, after every row is in the list.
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
        public Norvalin.Model.Spos.SposTag ReaderBind(IDataReader dataReader)
        {
            // Columns are fetched by name, so the calling query must select ID, SposID, TagName
            // and SearchNum.
            Norvalin.Model.Spos.SposTag model = new Norvalin.Model.Spos.SposTag();
            object ojb;

            ojb = dataReader["ID"];
            // NULL integer columns leave the model's default in place. Non-null values must be
            // boxed ints for the cast to succeed.
            if (ojb != null && ojb != DBNull.Value)
            {
                model.ID = (int)ojb;
            }
            ojb = dataReader["SposID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.SposID = (int)ojb;
            }
            // DBNull becomes an empty string through ToString, so TagName is never null after
            // binding.
            model.TagName = dataReader["TagName"].ToString();
            ojb = dataReader["SearchNum"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.SearchNum = (int)ojb;
            }
            return model;
        }

    }
}
