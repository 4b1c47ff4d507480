/*
 * Reads and writes rows of the SposNutrition table, mapping each row to a
 * Norvalin.Model.Spos.SposNutrition with 21 columns: the ints ID, SposNutritionTypeID, TypeID and
 * SortID, fifteen text fields from Name to ExtendedAttributes, the text SortEnID, and the CreateDT
 * timestamp. Each method creates its own Database from the default configuration, so nothing
 * carries over between calls. The same column list is spelled out in Add, Update, GetModel,
 * GetList, GetListArray and ReaderBind, so adding or renaming a column means editing all six.
 * GetModel and GetListArray rely on ReaderBind to build objects, so their select lists must
 * include every column it reads.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model.Spos;

namespace Norvalin.DAL.Spos
{
    /// <summary>
    /// 数据访问类:SposNutrition
    /// </summary>
    public class SposNutrition
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Returns one past the highest ID. For example, a top ID of 41 gives 42. The value is
            // only computed, and no row or number is held for the caller.
            string sqlText = "select max(ID)+1 from SposNutrition";
			Database db = DatabaseFactory.CreateDatabase();
            object obj = db.ExecuteScalar( CommandType.Text,sqlText);
            // max over an empty table is NULL, which arrives as DBNull, so the first ID handed out
            // is 1.
            if ((obj == null) || (obj == System.DBNull.Value))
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
			StringBuilder strSql = new StringBuilder();
            // Counts the rows carrying this ID. The parameter keeps the ID out of the SQL text.
            strSql.Append("select count(1) from SposNutrition where ID=@ID ");
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);
            int cmdresult;
            object obj = database.ExecuteScalar(dbCommand);
            // A null or DBNull result is taken as a count of zero, so the method answers false
            // instead of throwing.
            if ((object.Equals(obj, null)) || (object.Equals(obj, System.DBNull.Value)))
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
            // Any count above zero, including a duplicated ID, reports true.
            return true;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Norvalin.Model.Spos.SposNutrition model)
        {
            int result;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SposNutrition(");
            // This column list and the value list below are matched by position, so the two must
            // stay in the same order. ID is left out because the database assigns it.
            strSql.Append(
                "SposNutritionTypeID,Name,NickName,Abstract,Content,HistoryFound,MetabolicAbsorption,PhysiologicalFunction,NormalNeed,ExcessivePerformance,Deficiency,FoodSources,RelatedGroups,Other,Pic,ExtendedAttributes,TypeID,SortID,SortEnID,CreateDT)");
            strSql.Append(" values (");
            strSql.Append(
                "@SposNutritionTypeID,@Name,@NickName,@Abstract,@Content,@HistoryFound,@MetabolicAbsorption,@PhysiologicalFunction,@NormalNeed,@ExcessivePerformance,@Deficiency,@FoodSources,@RelatedGroups,@Other,@Pic,@ExtendedAttributes,@TypeID,@SortID,@SortEnID,@CreateDT)");
            // Returning @@IDENTITY from the same batch hands back the new row's ID without a
            // second round trip.
            strSql.Append(";select @@IDENTITY");
			Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "SposNutritionTypeID", DbType.Int32, model.SposNutritionTypeID);
            // Every text field is sent as DbType.AnsiString, the non-Unicode string type. The int
            // fields go as Int32 and CreateDT as DateTime.
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "NickName", DbType.AnsiString, model.NickName);
            database.AddInParameter(dbCommand, "Abstract", DbType.AnsiString, model.Abstract);
            database.AddInParameter(dbCommand, "Content", DbType.AnsiString, model.Content);
            database.AddInParameter(dbCommand, "HistoryFound", DbType.AnsiString, model.HistoryFound);
            database.AddInParameter(dbCommand, "MetabolicAbsorption", DbType.AnsiString, model.MetabolicAbsorption);
            database.AddInParameter(dbCommand, "PhysiologicalFunction", DbType.AnsiString, model.PhysiologicalFunction);
            database.AddInParameter(dbCommand, "NormalNeed", DbType.AnsiString, model.NormalNeed);
            database.AddInParameter(dbCommand, "ExcessivePerformance", DbType.AnsiString, model.ExcessivePerformance);
            database.AddInParameter(dbCommand, "Deficiency", DbType.AnsiString, model.Deficiency);
            database.AddInParameter(dbCommand, "FoodSources", DbType.AnsiString, model.FoodSources);
            database.AddInParameter(dbCommand, "RelatedGroups", DbType.AnsiString, model.RelatedGroups);
            database.AddInParameter(dbCommand, "Other", DbType.AnsiString, model.Other);
            database.AddInParameter(dbCommand, "Pic", DbType.AnsiString, model.Pic);
            database.AddInParameter(dbCommand, "ExtendedAttributes", DbType.AnsiString, model.ExtendedAttributes);
            database.AddInParameter(dbCommand, "TypeID", DbType.Int32, model.TypeID);
            database.AddInParameter(dbCommand, "SortID", DbType.Int32, model.SortID);
            // SortEnID is bound as text even though SortID next to it is an int, and ReaderBind
            // reads it back with ToString to match.
            database.AddInParameter(dbCommand, "SortEnID", DbType.AnsiString, model.SortEnID);
            // The creation time comes from the model, not the database clock, so the caller must
            // fill CreateDT before adding.
            database.AddInParameter(dbCommand, "CreateDT", DbType.DateTime, model.CreateDT);
            object obj = database.ExecuteScalar(dbCommand);
            // The identity arrives as a numeric, so it is parsed from its text. For example, 57
            // becomes "57" and then the int 57. Anything unparsable yields 0.
            if (int.TryParse(obj.ToString(), out result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Norvalin.Model.Spos.SposNutrition model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SposNutrition set ");
            strSql.Append("SposNutritionTypeID=@SposNutritionTypeID,");
            strSql.Append("Name=@Name,");
            strSql.Append("NickName=@NickName,");
            strSql.Append("Abstract=@Abstract,");
            strSql.Append("Content=@Content,");
            strSql.Append("HistoryFound=@HistoryFound,");
            strSql.Append("MetabolicAbsorption=@MetabolicAbsorption,");
            strSql.Append("PhysiologicalFunction=@PhysiologicalFunction,");
            strSql.Append("NormalNeed=@NormalNeed,");
            strSql.Append("ExcessivePerformance=@ExcessivePerformance,");
            strSql.Append("Deficiency=@Deficiency,");
            strSql.Append("FoodSources=@FoodSources,");
            strSql.Append("RelatedGroups=@RelatedGroups,");
            strSql.Append("Other=@Other,");
            strSql.Append("Pic=@Pic,");
            strSql.Append("ExtendedAttributes=@ExtendedAttributes,");
            strSql.Append("TypeID=@TypeID,");
            strSql.Append("SortID=@SortID,");
            strSql.Append("SortEnID=@SortEnID,");
            // CreateDT is rewritten like every other column, so an update must carry the stored
            // creation time in the model or that time is replaced.
            strSql.Append("CreateDT=@CreateDT");
            strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            // Only ID selects the row. Every other field in the model overwrites the stored one,
            // so a partly filled model blanks or zeroes the rest.
            database.AddInParameter(dbCommand, "ID", DbType.Int32, model.ID);
            database.AddInParameter(dbCommand, "SposNutritionTypeID", DbType.Int32, model.SposNutritionTypeID);
            database.AddInParameter(dbCommand, "Name", DbType.AnsiString, model.Name);
            database.AddInParameter(dbCommand, "NickName", DbType.AnsiString, model.NickName);
            database.AddInParameter(dbCommand, "Abstract", DbType.AnsiString, model.Abstract);
            database.AddInParameter(dbCommand, "Content", DbType.AnsiString, model.Content);
            database.AddInParameter(dbCommand, "HistoryFound", DbType.AnsiString, model.HistoryFound);
            database.AddInParameter(dbCommand, "MetabolicAbsorption", DbType.AnsiString, model.MetabolicAbsorption);
            database.AddInParameter(dbCommand, "PhysiologicalFunction", DbType.AnsiString, model.PhysiologicalFunction);
            database.AddInParameter(dbCommand, "NormalNeed", DbType.AnsiString, model.NormalNeed);
            database.AddInParameter(dbCommand, "ExcessivePerformance", DbType.AnsiString, model.ExcessivePerformance);
            database.AddInParameter(dbCommand, "Deficiency", DbType.AnsiString, model.Deficiency);
            database.AddInParameter(dbCommand, "FoodSources", DbType.AnsiString, model.FoodSources);
            database.AddInParameter(dbCommand, "RelatedGroups", DbType.AnsiString, model.RelatedGroups);
            database.AddInParameter(dbCommand, "Other", DbType.AnsiString, model.Other);
            database.AddInParameter(dbCommand, "Pic", DbType.AnsiString, model.Pic);
            database.AddInParameter(dbCommand, "ExtendedAttributes", DbType.AnsiString, model.ExtendedAttributes);
            database.AddInParameter(dbCommand, "TypeID", DbType.Int32, model.TypeID);
            database.AddInParameter(dbCommand, "SortID", DbType.Int32, model.SortID);
            database.AddInParameter(dbCommand, "SortEnID", DbType.AnsiString, model.SortEnID);
            database.AddInParameter(dbCommand, "CreateDT", DbType.DateTime, model.CreateDT);
            // The affected-row count is ignored, so an ID with no row passes silently.
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SposNutrition ");
            strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);
            // Removes at most the rows with this ID. An absent ID changes nothing, and no count is
            // returned.
            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Norvalin.Model.Spos.SposNutrition GetModel(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(
                "select ID,SposNutritionTypeID,Name,NickName,Abstract,Content,HistoryFound,MetabolicAbsorption,PhysiologicalFunction,NormalNeed,ExcessivePerformance,Deficiency,FoodSources,RelatedGroups,Other,Pic,ExtendedAttributes,TypeID,SortID,SortEnID,CreateDT from SposNutrition ");
            strSql.Append(" where ID=@ID ");
			Database database = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());
            database.AddInParameter(dbCommand, "ID", DbType.Int32, ID);
            Norvalin.Model.Spos.SposNutrition model = null;
            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                // Only the first matching row is bound. With no match the method returns null, so
                // callers must check before use.
                if (reader.Read())
                {
                    model = ReaderBind(reader);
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
            strSql.Append(
                "select ID,SposNutritionTypeID,Name,NickName,Abstract,Content,HistoryFound,MetabolicAbsorption,PhysiologicalFunction,NormalNeed,ExcessivePerformance,Deficiency,FoodSources,RelatedGroups,Other,Pic,ExtendedAttributes,TypeID,SortID,SortEnID,CreateDT ");
            strSql.Append(" FROM SposNutrition ");
            // strWhere is pasted after "where" as literal SQL, for example "TypeID=3 order by
            // SortID". A blank string lists every row, and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
			Database database = DatabaseFactory.CreateDatabase();
            // The whole result is loaded into a DataSet with one table, holding all 21 columns of
            // every matched row.
            return database.ExecuteDataSet(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Norvalin.Model.Spos.SposNutrition> GetListArray(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(
                "select ID,SposNutritionTypeID,Name,NickName,Abstract,Content,HistoryFound,MetabolicAbsorption,PhysiologicalFunction,NormalNeed,ExcessivePerformance,Deficiency,FoodSources,RelatedGroups,Other,Pic,ExtendedAttributes,TypeID,SortID,SortEnID,CreateDT ");
            strSql.Append(" FROM SposNutrition ");
            if (strWhere.Trim() != "")
            {
                // The same raw-filter rule as GetList applies here: the string must be a complete
                // condition.
                strSql.Append(" where " + strWhere);
            }
            List<Norvalin.Model.Spos.SposNutrition> list = new List<Norvalin.Model.Spos.SposNutrition>();
			Database database = DatabaseFactory.CreateDatabase();
            // The reader is disposed by the using block even if ReaderBind throws partway through
            // the rows.
            using (IDataReader reader = database.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (reader.Read())
                {
                    list.Add(ReaderBind(reader));
                }
            }
            return list;
        }



        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public Norvalin.Model.Spos.SposNutrition ReaderBind(IDataReader dataReader)
        {
            Norvalin.Model.Spos.SposNutrition model = new Norvalin.Model.Spos.SposNutrition();
            object obj = dataReader["ID"];
            // The int casts unbox, so these columns must arrive as 32-bit ints. A NULL keeps
            // whatever the model's constructor set.
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                model.ID = (int)obj;
            }
            obj = dataReader["SposNutritionTypeID"];
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                model.SposNutritionTypeID = (int)obj;
            }
            // A NULL text column becomes "" because DBNull.ToString() is empty, so the model never
            // holds null for these fields.
            model.Name = dataReader["Name"].ToString();
            model.NickName = dataReader["NickName"].ToString();
            model.Abstract = dataReader["Abstract"].ToString();
            model.Content = dataReader["Content"].ToString();
            model.HistoryFound = dataReader["HistoryFound"].ToString();
            model.MetabolicAbsorption = dataReader["MetabolicAbsorption"].ToString();
            model.PhysiologicalFunction = dataReader["PhysiologicalFunction"].ToString();
            model.NormalNeed = dataReader["NormalNeed"].ToString();
            model.ExcessivePerformance = dataReader["ExcessivePerformance"].ToString();
            model.Deficiency = dataReader["Deficiency"].ToString();
            model.FoodSources = dataReader["FoodSources"].ToString();
            model.RelatedGroups = dataReader["RelatedGroups"].ToString();
            model.Other = dataReader["Other"].ToString();
            model.Pic = dataReader["Pic"].ToString();
            model.ExtendedAttributes = dataReader["ExtendedAttributes"].ToString();
            obj = dataReader["TypeID"];
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                model.TypeID = (int)obj;
            }
            obj = dataReader["SortID"];
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                model.SortID = (int)obj;
            }
            // ToString turns any stored SortEnID into text, and a NULL into "".
            model.SortEnID = dataReader["SortEnID"].ToString();
            obj = dataReader["CreateDT"];
            if ((obj != null) && (obj != System.DBNull.Value))
            {
                // The cast needs the column to arrive as DateTime. A NULL leaves CreateDT at the
                // model's initial value.
                model.CreateDT = (System.DateTime)obj;
            }
            return model;
        }
    }
}
