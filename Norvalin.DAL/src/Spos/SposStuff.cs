/*
 * Moves SposStuff table rows to and from Norvalin.Model.Spos.SposStuff objects, which carry an ID,
 * three int columns and twelve text columns. Separate methods handle the next ID, existence,
 * insert, update, delete, single fetch and two list queries. Each method builds one command
 * against the default Database from DatabaseFactory and runs it, so calls share nothing and need
 * no order. The insert, update and select statements each list the same fifteen non-ID columns,
 * and ReaderBind reads those columns by name. The column lists and the parameter calls therefore
 * have to change together.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model.Spos;
using System.Collections.Generic;
namespace Norvalin.DAL.Spos
{
    /// <summary>
    /// 数据访问类:SposStuff
    /// </summary>
    public class SposStuff
    {
        public SposStuff()
        { }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // The database returns the current highest ID plus one, e.g. 99 gives 100. Nothing is
            // reserved, and Add does not use it because ID is generated on insert.
            string sql = "select max(ID)+1 from SposStuff";
            Database database = DatabaseFactory.CreateDatabase();
            object obj = database.ExecuteScalar(CommandType.Text, sql);
            // With no rows max(ID) is NULL, which arrives as DBNull, so the method starts
            // numbering at 1.
            if (obj == null || obj == DBNull.Value)
            {
                return 1;
            }
            else
            {
                // The scalar is converted via its text, e.g. "100" becomes 100.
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
            // The count of rows with this ID is the only result: 0 when absent, positive when
            // present.
            strSql.Append("select count(1) from SposStuff where ID=@ID ");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            int cmdresult;
            object obj = database.ExecuteScalar(dbCommand);
            // Null or DBNull is read as a count of 0.
            if ((object.Equals(obj, null)) || (object.Equals(obj, DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            // Only a count of exactly 0 yields false.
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
        public int Add(Norvalin.Model.Spos.SposStuff model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SposStuff(");
            // Fifteen columns are inserted and ID is left to the database. Each name must pair in
            // position with the @ value in the values list below.
            strSql.Append("SposStuffTypeID,Name,NickName,Content,NutritionalAnalysis,RelatedGroups,Tips,GramsFood,TherapeuticCffect,Nutrients,Other,ExtendedAttributes,TypeID,Pic,SortID)");
            strSql.Append(" values (");
            strSql.Append("@SposStuffTypeID,@Name,@NickName,@Content,@NutritionalAnalysis,@RelatedGroups,@Tips,@GramsFood,@TherapeuticCffect,@Nutrients,@Other,@ExtendedAttributes,@TypeID,@Pic,@SortID)");
            // Runs in the same batch as the insert and returns the newly generated identity as the
            // scalar result.
            strSql.Append(";select @@IDENTITY");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "SposStuffTypeID", DbType.Int32, model.SposStuffTypeID);
            // Every text field, including Pic, is sent as DbType.AnsiString, i.e. non-Unicode
            // text. TypeID, SposStuffTypeID and SortID go as Int32.
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "NickName", DbType.AnsiString, model.NickName);
            database.AddInParameter(dbCommand, "Content", DbType.AnsiString, model.Content);
            database.AddInParameter(dbCommand, "NutritionalAnalysis", DbType.AnsiString, model.NutritionalAnalysis);
            database.AddInParameter(dbCommand, "RelatedGroups", DbType.AnsiString, model.RelatedGroups);
            database.AddInParameter(dbCommand, "Tips", DbType.AnsiString, model.Tips);
            database.AddInParameter(dbCommand, "GramsFood", DbType.AnsiString, model.GramsFood);
            database.AddInParameter(dbCommand, "TherapeuticCffect", DbType.AnsiString, model.TherapeuticCffect);
            database.AddInParameter(dbCommand, "Nutrients", DbType.AnsiString, model.Nutrients);
            database.AddInParameter(dbCommand, "Other", DbType.AnsiString, model.Other);
            database.AddInParameter(dbCommand, "ExtendedAttributes", DbType.AnsiString, model.ExtendedAttributes);
            database.AddInParameter(dbCommand, "TypeID", DbType.Int32, model.TypeID);
            database.AddInParameter(dbCommand, "Pic", DbType.AnsiString, model.Pic);
            database.AddInParameter(dbCommand, "SortID", DbType.Int32, model.SortID);

            int result;
            object obj = database.ExecuteScalar(dbCommand);
            // The identity's text, such as "301", parses to 301. If it does not parse as an int,
            // for example the empty text of DBNull, 0 is returned instead of an exception.
            if (!int.TryParse(obj.ToString(), out result))
            {
                return 0;
            }
            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Norvalin.Model.Spos.SposStuff model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SposStuff set ");
            strSql.Append("SposStuffTypeID=@SposStuffTypeID,");
            strSql.Append("Name=@Name,");
            strSql.Append("NickName=@NickName,");
            strSql.Append("Content=@Content,");
            strSql.Append("NutritionalAnalysis=@NutritionalAnalysis,");
            strSql.Append("RelatedGroups=@RelatedGroups,");
            strSql.Append("Tips=@Tips,");
            strSql.Append("GramsFood=@GramsFood,");
            strSql.Append("TherapeuticCffect=@TherapeuticCffect,");
            strSql.Append("Nutrients=@Nutrients,");
            strSql.Append("Other=@Other,");
            strSql.Append("ExtendedAttributes=@ExtendedAttributes,");
            strSql.Append("TypeID=@TypeID,");
            strSql.Append("Pic=@Pic,");
            strSql.Append("SortID=@SortID");
            // All fifteen columns are overwritten from the model, so any text field left unset in
            // the model replaces what was stored.
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            // model.ID picks the row to change. Every other parameter supplies a new column value.
            database.AddInParameter(dbCommand, "ID", DbType.Int32, model.ID);
            database.AddInParameter(dbCommand, "SposStuffTypeID", DbType.Int32, model.SposStuffTypeID);
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "NickName", DbType.AnsiString, model.NickName);
            database.AddInParameter(dbCommand, "Content", DbType.AnsiString, model.Content);
            database.AddInParameter(dbCommand, "NutritionalAnalysis", DbType.AnsiString, model.NutritionalAnalysis);
            database.AddInParameter(dbCommand, "RelatedGroups", DbType.AnsiString, model.RelatedGroups);
            database.AddInParameter(dbCommand, "Tips", DbType.AnsiString, model.Tips);
            database.AddInParameter(dbCommand, "GramsFood", DbType.AnsiString, model.GramsFood);
            database.AddInParameter(dbCommand, "TherapeuticCffect", DbType.AnsiString, model.TherapeuticCffect);
            database.AddInParameter(dbCommand, "Nutrients", DbType.AnsiString, model.Nutrients);
            database.AddInParameter(dbCommand, "Other", DbType.AnsiString, model.Other);
            database.AddInParameter(dbCommand, "ExtendedAttributes", DbType.AnsiString, model.ExtendedAttributes);
            database.AddInParameter(dbCommand, "TypeID", DbType.Int32, model.TypeID);
            database.AddInParameter(dbCommand, "Pic", DbType.AnsiString, model.Pic);
            database.AddInParameter(dbCommand, "SortID", DbType.Int32, model.SortID);

            // The affected-row count is not returned, so an ID with no row is a silent no-op.
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SposStuff ");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // Deleting an ID that does not exist affects no rows and raises no error.
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Norvalin.Model.Spos.SposStuff GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            // The sixteen selected names are the ones ReaderBind looks up. Leaving one out here
            // makes ReaderBind fail on that name.
            strSql.Append("select ID,SposStuffTypeID,Name,NickName,Content,NutritionalAnalysis,RelatedGroups,Tips,GramsFood,TherapeuticCffect,Nutrients,Other,ExtendedAttributes,TypeID,Pic,SortID from SposStuff ");
            strSql.Append(" where ID=@ID ");
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            Norvalin.Model.Spos.SposStuff model = null;
            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                // Only the first matching row is bound. No match leaves model null, which is
                // returned as is.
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
            strSql.Append("select ID,SposStuffTypeID,Name,NickName,Content,NutritionalAnalysis,RelatedGroups,Tips,GramsFood,TherapeuticCffect,Nutrients,Other,ExtendedAttributes,TypeID,Pic,SortID ");
            strSql.Append(" FROM SposStuff ");
            // Non-blank strWhere goes verbatim after " where ", e.g. "SposStuffTypeID=4 and
            // TypeID=1". Whitespace-only text returns the whole table, and a null argument throws
            // at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            Database database = DatabaseFactory.CreateDatabase();
            // Returns a DataSet with the same sixteen columns, filled without ReaderBind.
            return database.ExecuteDataSet(System.Data.CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Norvalin.Model.Spos.SposStuff> GetListArray(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,SposStuffTypeID,Name,NickName,Content,NutritionalAnalysis,RelatedGroups,Tips,GramsFood,TherapeuticCffect,Nutrients,Other,ExtendedAttributes,TypeID,Pic,SortID ");
            strSql.Append(" FROM SposStuff ");
            // The filter follows the same rule as GetList.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            List<Norvalin.Model.Spos.SposStuff> list = new List<Norvalin.Model.Spos.SposStuff>();

            Database database = DatabaseFactory.CreateDatabase();
            using (IDataReader dataReader = database.ExecuteReader(System.Data.CommandType.Text, strSql.ToString()))
            {
                // Rows become models in the order the database yields them, with no ORDER BY. No
                // rows gives an empty list.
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
        public Norvalin.Model.Spos.SposStuff ReaderBind(IDataReader dataReader)
        {
            // Each row gets a new model, so an int column skipped as DBNull keeps the model's
            // initial value.
            Norvalin.Model.Spos.SposStuff model = new Norvalin.Model.Spos.SposStuff();
            object ojb;
            ojb = dataReader["ID"];
            // The three int columns and ID are copied only when not DBNull. The (int) cast
            // unboxes, so each must arrive as a 32-bit integer or InvalidCastException is thrown.
            if (ojb != null && ojb != DBNull.Value)
            {
                model.ID = (int)ojb;
            }
            ojb = dataReader["SposStuffTypeID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.SposStuffTypeID = (int)ojb;
            }
            // All twelve text columns use ToString, so a NULL in any of them becomes an empty
            // string, never null.
            model.Name = dataReader["Name"].ToString();
            model.NickName = dataReader["NickName"].ToString();
            model.Content = dataReader["Content"].ToString();
            model.NutritionalAnalysis = dataReader["NutritionalAnalysis"].ToString();
            model.RelatedGroups = dataReader["RelatedGroups"].ToString();
            model.Tips = dataReader["Tips"].ToString();
            model.GramsFood = dataReader["GramsFood"].ToString();
            model.TherapeuticCffect = dataReader["TherapeuticCffect"].ToString();
            model.Nutrients = dataReader["Nutrients"].ToString();
            model.Other = dataReader["Other"].ToString();
            model.ExtendedAttributes = dataReader["ExtendedAttributes"].ToString();
            ojb = dataReader["TypeID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.TypeID = (int)ojb;
            }
            // Pic is read as text like the others, and its NULL also becomes an empty string.
            model.Pic = dataReader["Pic"].ToString();
            ojb = dataReader["SortID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.SortID = (int)ojb;
            }
            // Only the current row is mapped. The caller decides when to call Read again.
            return model;
        }


        #endregion  BasicMethod

    }
}
