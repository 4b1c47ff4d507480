/*
 * Maps rows of the Spos table to Norvalin.Model.Spos.Spos objects and keeps two counters,
 * BrowseHot and ChkHot, that setBrowseHot and setChkHot raise in place. Each method gets its own
 * Database from DatabaseFactory.CreateDatabase(), runs one command and returns, sharing no state
 * with the others. Add and Update send the same 35 data columns as named parameters. GetModel,
 * GetList and GetListArray select those columns plus ID, and ReaderBind copies one row into a
 * model. A new column must be added to the insert and update texts, the parameter lists, the
 * select lists and ReaderBind together.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Norvalin.Model.Spos;
using System.Collections.Generic; 

namespace Norvalin.DAL.Spos
{
     /// <summary>
	/// 数据访问类:Spos
	/// </summary>
	public class Spos
	{
		/// <summary>
		/// The class holds no fields, so any instance behaves the same and each call stands alone.
		/// </summary>
		public Spos()
		{}

        /// <summary>
        /// Adds one to BrowseHot for a single row inside one UPDATE statement. The read and the
        /// write therefore happen in the same statement, with no separate select. An ID with no row
        /// changes nothing and reports nothing.
        /// </summary>
        public void setBrowseHot(int sId)
        {
            StringBuilder strSql = new StringBuilder();
            // isnull treats a NULL counter as 0, so a row that was never counted goes from NULL to
            // 1. Without it, NULL+1 would leave the column NULL.
            strSql.Append("update spos set BrowseHot=isnull(BrowseHot,0)+1 where ID=@ID");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

            db.AddInParameter(dbCommand, "ID", DbType.Int32, sId);
            db.ExecuteNonQuery(dbCommand);

        }

        /// <summary>
        /// Works like setBrowseHot but on the ChkHot column, with the same isnull step so that a
        /// NULL count becomes 1 on the first call.
        /// </summary>
        public void setChkHot(int sId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update spos set ChkHot=isnull(ChkHot,0)+1 where ID=@ID");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

            db.AddInParameter(dbCommand, "ID", DbType.Int32, sId);
            db.ExecuteNonQuery(dbCommand);

        }

        /// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Takes the largest ID and adds 1; for example, IDs 1 to 7 give 8. On an empty table max
		// is NULL and NULL+1 stays NULL, which arrives as DBNull and makes the method return 1.
		string strSql="select max(ID)+1 from Spos";
        Database db = DatabaseFactory.CreateDatabase();
        object obj = db.ExecuteScalar(CommandType.Text, strSql);

            if (obj == null || obj == DBNull.Value)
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
        // count(1) always yields one integer row, so a missing ID normally comes back as 0.
        strSql.Append("select count(1) from Spos where ID=@ID ");
        DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

		db.AddInParameter(dbCommand, "ID", DbType.Int32,ID);
		object obj = db.ExecuteScalar(dbCommand);
		int num;
		// An empty or DBNull scalar counts as 0, so the method returns false instead of failing in
		// int.Parse.
		if ((object.Equals(obj,null)) || (object.Equals(obj,DBNull.Value)))
		{
			num=0;
		}
		else
		{
			num=int.Parse(obj.ToString());
		}
		// Any nonzero count, for example 1, means the row exists.
		if (num == 0)
		{
			return false;
		}
		return true;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Norvalin.Model.Spos.Spos model)
		{

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Spos(");
			// The column list here and the values list below must match position for position
			// across all 35 columns. ID is left out because the table assigns it, and the new
			// value is read back by the select that follows.
			strSql.Append("CategoryIDs,LocalCategoryIDs,SposFunctionCategoryIDs,OtherCategoryIDs,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName,Pic,Title,Title2,Content,TogethersSposStuffIDs,AccessoriesSposStuffIDs,SeasoningSposStuffIDs,Features,SposTechnology,MakeMethods,CreateDT,FitSeason,FitTime,OtherContent,DataSource,Author,IsUser,IsIndexPic,IsTop,UpdateDT,UpdateUserID,UserID,Taste,ProductionTime,IsFeatures,ChkHot,BrowseHot)");
			strSql.Append(" values (");
			strSql.Append("@CategoryIDs,@LocalCategoryIDs,@SposFunctionCategoryIDs,@OtherCategoryIDs,@CategoryName,@LocalCategoryName,@SposFunctionCategoryName,@OtherCategoryName,@Pic,@Title,@Title2,@Content,@TogethersSposStuffIDs,@AccessoriesSposStuffIDs,@SeasoningSposStuffIDs,@Features,@SposTechnology,@MakeMethods,@CreateDT,@FitSeason,@FitTime,@OtherContent,@DataSource,@Author,@IsUser,@IsIndexPic,@IsTop,@UpdateDT,@UpdateUserID,@UserID,@Taste,@ProductionTime,@IsFeatures,@ChkHot,@BrowseHot)");
			// Running "select @@IDENTITY" in the same batch makes ExecuteScalar return the last
			// identity value created in this session, which becomes the method's result.
			strSql.Append(";select @@IDENTITY");

         
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

			// Text goes as AnsiString (non-Unicode), dates as DateTime, flags as Boolean, and IDs
			// and counters as Int32. These are the same CLR types ReaderBind casts back to when it
			// reads a row.
			db.AddInParameter(dbCommand, "CategoryIDs", DbType.AnsiString,model.CategoryIDs);
			db.AddInParameter(dbCommand, "LocalCategoryIDs", DbType.AnsiString,model.LocalCategoryIDs);
			db.AddInParameter(dbCommand, "SposFunctionCategoryIDs", DbType.AnsiString,model.SposFunctionCategoryIDs);
			db.AddInParameter(dbCommand, "OtherCategoryIDs", DbType.AnsiString,model.OtherCategoryIDs);
			db.AddInParameter(dbCommand, "CategoryName", DbType.AnsiString,model.CategoryName);
			db.AddInParameter(dbCommand, "LocalCategoryName", DbType.AnsiString,model.LocalCategoryName);
			db.AddInParameter(dbCommand, "SposFunctionCategoryName", DbType.AnsiString,model.SposFunctionCategoryName);
			db.AddInParameter(dbCommand, "OtherCategoryName", DbType.AnsiString,model.OtherCategoryName);
			db.AddInParameter(dbCommand, "Pic", DbType.AnsiString,model.Pic);
			db.AddInParameter(dbCommand, "Title", DbType.AnsiString,model.Title);
			db.AddInParameter(dbCommand, "Title2", DbType.AnsiString,model.Title2);
			db.AddInParameter(dbCommand, "Content", DbType.AnsiString,model.Content);
			db.AddInParameter(dbCommand, "TogethersSposStuffIDs", DbType.AnsiString,model.TogethersSposStuffIDs);
			db.AddInParameter(dbCommand, "AccessoriesSposStuffIDs", DbType.AnsiString,model.AccessoriesSposStuffIDs);
			db.AddInParameter(dbCommand, "SeasoningSposStuffIDs", DbType.AnsiString,model.SeasoningSposStuffIDs);
			db.AddInParameter(dbCommand, "Features", DbType.AnsiString,model.Features);
			db.AddInParameter(dbCommand, "SposTechnology", DbType.AnsiString,model.SposTechnology);
			db.AddInParameter(dbCommand, "MakeMethods", DbType.AnsiString,model.MakeMethods);
			// CreateDT is stored exactly as the model carries it; Add does not stamp the time
			// itself.
			db.AddInParameter(dbCommand, "CreateDT", DbType.DateTime,model.CreateDT);
			db.AddInParameter(dbCommand, "FitSeason", DbType.AnsiString,model.FitSeason);
			db.AddInParameter(dbCommand, "FitTime", DbType.AnsiString,model.FitTime);
			db.AddInParameter(dbCommand, "OtherContent", DbType.AnsiString,model.OtherContent);
			db.AddInParameter(dbCommand, "DataSource", DbType.AnsiString,model.DataSource);
			db.AddInParameter(dbCommand, "Author", DbType.AnsiString,model.Author);
			db.AddInParameter(dbCommand, "IsUser", DbType.Boolean,model.IsUser);
			db.AddInParameter(dbCommand, "IsIndexPic", DbType.Boolean,model.IsIndexPic);
			db.AddInParameter(dbCommand, "IsTop", DbType.Boolean,model.IsTop);
			db.AddInParameter(dbCommand, "UpdateDT", DbType.DateTime,model.UpdateDT);
			db.AddInParameter(dbCommand, "UpdateUserID", DbType.Int32,model.UpdateUserID);
			db.AddInParameter(dbCommand, "UserID", DbType.Int32,model.UserID);
			db.AddInParameter(dbCommand, "Taste", DbType.AnsiString,model.Taste);
			db.AddInParameter(dbCommand, "ProductionTime", DbType.AnsiString,model.ProductionTime);
			db.AddInParameter(dbCommand, "IsFeatures", DbType.Boolean,model.IsFeatures);
			// ChkHot and BrowseHot start at whatever the model holds. setChkHot and setBrowseHot
			// only raise them afterwards.
			db.AddInParameter(dbCommand, "ChkHot", DbType.Int32,model.ChkHot);
			db.AddInParameter(dbCommand, "BrowseHot", DbType.Int32,model.BrowseHot);

            object obj = db.ExecuteScalar(dbCommand);
            int retId;
            // The identity arrives as a number whose string form, for example "15", parses to 15.
            // A DBNull or non-numeric result makes Add return 0.
            if (!int.TryParse(obj.ToString(), out retId))
            {
                return 0;
            }
            return retId;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Norvalin.Model.Spos.Spos model)
		{
            StringBuilder strSql = new StringBuilder();
            // Every data column is rewritten, including CreateDT and both counters. The row
            // therefore ends with the model's counter values, and increments made by setChkHot or
            // setBrowseHot after the model was read are replaced.
            strSql.Append("update Spos set ");
			strSql.Append("CategoryIDs=@CategoryIDs,");
			strSql.Append("LocalCategoryIDs=@LocalCategoryIDs,");
			strSql.Append("SposFunctionCategoryIDs=@SposFunctionCategoryIDs,");
			strSql.Append("OtherCategoryIDs=@OtherCategoryIDs,");
			strSql.Append("CategoryName=@CategoryName,");
			strSql.Append("LocalCategoryName=@LocalCategoryName,");
			strSql.Append("SposFunctionCategoryName=@SposFunctionCategoryName,");
			strSql.Append("OtherCategoryName=@OtherCategoryName,");
			strSql.Append("Pic=@Pic,");
			strSql.Append("Title=@Title,");
			strSql.Append("Title2=@Title2,");
			strSql.Append("Content=@Content,");
			strSql.Append("TogethersSposStuffIDs=@TogethersSposStuffIDs,");
			strSql.Append("AccessoriesSposStuffIDs=@AccessoriesSposStuffIDs,");
			strSql.Append("SeasoningSposStuffIDs=@SeasoningSposStuffIDs,");
			strSql.Append("Features=@Features,");
			strSql.Append("SposTechnology=@SposTechnology,");
			strSql.Append("MakeMethods=@MakeMethods,");
			strSql.Append("CreateDT=@CreateDT,");
			strSql.Append("FitSeason=@FitSeason,");
			strSql.Append("FitTime=@FitTime,");
			strSql.Append("OtherContent=@OtherContent,");
			strSql.Append("DataSource=@DataSource,");
			strSql.Append("Author=@Author,");
			strSql.Append("IsUser=@IsUser,");
			strSql.Append("IsIndexPic=@IsIndexPic,");
			strSql.Append("IsTop=@IsTop,");
			strSql.Append("UpdateDT=@UpdateDT,");
			strSql.Append("UpdateUserID=@UpdateUserID,");
			strSql.Append("UserID=@UserID,");
			strSql.Append("Taste=@Taste,");
			strSql.Append("ProductionTime=@ProductionTime,");
			strSql.Append("IsFeatures=@IsFeatures,");
			strSql.Append("ChkHot=@ChkHot,");
			strSql.Append("BrowseHot=@BrowseHot");
			// An ID that matches no row updates nothing, and the method returns without any
			// signal.
			strSql.Append(" where ID=@ID ");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

			// The row is chosen by model.ID, so the model must carry the ID of an existing row,
			// for example one returned by GetModel or Add.
			db.AddInParameter(dbCommand, "ID", DbType.Int32,model.ID);
			db.AddInParameter(dbCommand, "CategoryIDs", DbType.AnsiString,model.CategoryIDs);
			db.AddInParameter(dbCommand, "LocalCategoryIDs", DbType.AnsiString,model.LocalCategoryIDs);
			db.AddInParameter(dbCommand, "SposFunctionCategoryIDs", DbType.AnsiString,model.SposFunctionCategoryIDs);
			db.AddInParameter(dbCommand, "OtherCategoryIDs", DbType.AnsiString,model.OtherCategoryIDs);
			db.AddInParameter(dbCommand, "CategoryName", DbType.AnsiString,model.CategoryName);
			db.AddInParameter(dbCommand, "LocalCategoryName", DbType.AnsiString,model.LocalCategoryName);
			db.AddInParameter(dbCommand, "SposFunctionCategoryName", DbType.AnsiString,model.SposFunctionCategoryName);
			db.AddInParameter(dbCommand, "OtherCategoryName", DbType.AnsiString,model.OtherCategoryName);
			db.AddInParameter(dbCommand, "Pic", DbType.AnsiString,model.Pic);
			db.AddInParameter(dbCommand, "Title", DbType.AnsiString,model.Title);
			db.AddInParameter(dbCommand, "Title2", DbType.AnsiString,model.Title2);
			db.AddInParameter(dbCommand, "Content", DbType.AnsiString,model.Content);
			db.AddInParameter(dbCommand, "TogethersSposStuffIDs", DbType.AnsiString,model.TogethersSposStuffIDs);
			db.AddInParameter(dbCommand, "AccessoriesSposStuffIDs", DbType.AnsiString,model.AccessoriesSposStuffIDs);
			db.AddInParameter(dbCommand, "SeasoningSposStuffIDs", DbType.AnsiString,model.SeasoningSposStuffIDs);
			db.AddInParameter(dbCommand, "Features", DbType.AnsiString,model.Features);
			db.AddInParameter(dbCommand, "SposTechnology", DbType.AnsiString,model.SposTechnology);
			db.AddInParameter(dbCommand, "MakeMethods", DbType.AnsiString,model.MakeMethods);
			db.AddInParameter(dbCommand, "CreateDT", DbType.DateTime,model.CreateDT);
			db.AddInParameter(dbCommand, "FitSeason", DbType.AnsiString,model.FitSeason);
			db.AddInParameter(dbCommand, "FitTime", DbType.AnsiString,model.FitTime);
			db.AddInParameter(dbCommand, "OtherContent", DbType.AnsiString,model.OtherContent);
			db.AddInParameter(dbCommand, "DataSource", DbType.AnsiString,model.DataSource);
			db.AddInParameter(dbCommand, "Author", DbType.AnsiString,model.Author);
			db.AddInParameter(dbCommand, "IsUser", DbType.Boolean,model.IsUser);
			db.AddInParameter(dbCommand, "IsIndexPic", DbType.Boolean,model.IsIndexPic);
			db.AddInParameter(dbCommand, "IsTop", DbType.Boolean,model.IsTop);
			db.AddInParameter(dbCommand, "UpdateDT", DbType.DateTime,model.UpdateDT);
			db.AddInParameter(dbCommand, "UpdateUserID", DbType.Int32,model.UpdateUserID);
			db.AddInParameter(dbCommand, "UserID", DbType.Int32,model.UserID);
			db.AddInParameter(dbCommand, "Taste", DbType.AnsiString,model.Taste);
			db.AddInParameter(dbCommand, "ProductionTime", DbType.AnsiString,model.ProductionTime);
			db.AddInParameter(dbCommand, "IsFeatures", DbType.Boolean,model.IsFeatures);
			db.AddInParameter(dbCommand, "ChkHot", DbType.Int32,model.ChkHot);
			db.AddInParameter(dbCommand, "BrowseHot", DbType.Int32,model.BrowseHot);

            db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Spos ");
            strSql.Append(" where ID=@ID ");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

			db.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // The affected-row count is discarded, so deleting a missing ID does nothing and
            // raises no error.
            db.ExecuteNonQuery(dbCommand);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Norvalin.Model.Spos.Spos GetModel(int ID)
		{
            StringBuilder strSql = new StringBuilder();
            // This select list must include every column ReaderBind reads, because ReaderBind
            // looks up columns by name and a missing one fails at the lookup.
            strSql.Append("select ID,CategoryIDs,LocalCategoryIDs,SposFunctionCategoryIDs,OtherCategoryIDs,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName,Pic,Title,Title2,Content,TogethersSposStuffIDs,AccessoriesSposStuffIDs,SeasoningSposStuffIDs,Features,SposTechnology,MakeMethods,CreateDT,FitSeason,FitTime,OtherContent,DataSource,Author,IsUser,IsIndexPic,IsTop,UpdateDT,UpdateUserID,UserID,Taste,ProductionTime,IsFeatures,ChkHot,BrowseHot from Spos ");
            strSql.Append(" where ID=@ID ");

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand(strSql.ToString());

            db.AddInParameter(dbCommand, "ID", DbType.Int32, ID);

            // model stays null when no row has the ID, so a missing record reaches the caller as
            // null.
            Norvalin.Model.Spos.Spos model = null;
            using (IDataReader dataReader = db.ExecuteReader(dbCommand))
            {
                // Only the first row is read, so one model is returned at most.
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
            strSql.Append("select ID,CategoryIDs,LocalCategoryIDs,SposFunctionCategoryIDs,OtherCategoryIDs,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName,Pic,Title,Title2,Content,TogethersSposStuffIDs,AccessoriesSposStuffIDs,SeasoningSposStuffIDs,Features,SposTechnology,MakeMethods,CreateDT,FitSeason,FitTime,OtherContent,DataSource,Author,IsUser,IsIndexPic,IsTop,UpdateDT,UpdateUserID,UserID,Taste,ProductionTime,IsFeatures,ChkHot,BrowseHot ");
            strSql.Append(" FROM Spos ");
			// strWhere is appended as SQL text after " where ". For example, "IsTop=1" gives "...
			// FROM Spos  where IsTop=1". A blank or whitespace-only string returns every row, and
			// a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}

            Database db = DatabaseFactory.CreateDatabase();
            // The DataSet holds one table with ID followed by the 35 data columns, in the order of
            // the select list.
            return db.ExecuteDataSet(CommandType.Text, strSql.ToString());
		}

        public List<Norvalin.Model.Spos.Spos> GetListArray(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,CategoryIDs,LocalCategoryIDs,SposFunctionCategoryIDs,OtherCategoryIDs,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName,Pic,Title,Title2,Content,TogethersSposStuffIDs,AccessoriesSposStuffIDs,SeasoningSposStuffIDs,Features,SposTechnology,MakeMethods,CreateDT,FitSeason,FitTime,OtherContent,DataSource,Author,IsUser,IsIndexPic,IsTop,UpdateDT,UpdateUserID,UserID,Taste,ProductionTime,IsFeatures,ChkHot,BrowseHot ");
            strSql.Append(" FROM Spos ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            // The list is returned even when no row matches, so callers get an empty list rather
            // than null.
            List<Norvalin.Model.Spos.Spos> lstModel = new List<Norvalin.Model.Spos.Spos>();
            Database db = DatabaseFactory.CreateDatabase();
            using (IDataReader dataReader = db.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    // Each row is copied into a model before the reader advances, because the
                    // reader exposes only its current row.
                    lstModel.Add(ReaderBind(dataReader));
                }
            }
            return lstModel;
        }

        /// <summary>
        /// Builds a fresh model from the reader's current row, so the caller must have called
        /// Read() and selected every column named below. Non-text columns are assigned only when
        /// they are not DBNull, and otherwise keep the model's default.
        /// </summary>
        public Norvalin.Model.Spos.Spos ReaderBind(IDataReader dataReader)
        {
            Norvalin.Model.Spos.Spos model = new Norvalin.Model.Spos.Spos();
            object ojb;

            // The direct cast needs the ID column to hold an int.
            ojb = dataReader["ID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.ID = (int)ojb;
            }
            // Text columns go through ToString, so a NULL column (DBNull) becomes an empty string,
            // never null.
            model.CategoryIDs = dataReader["CategoryIDs"].ToString();
            model.LocalCategoryIDs = dataReader["LocalCategoryIDs"].ToString();
            model.SposFunctionCategoryIDs = dataReader["SposFunctionCategoryIDs"].ToString();
            model.OtherCategoryIDs = dataReader["OtherCategoryIDs"].ToString();
            model.CategoryName = dataReader["CategoryName"].ToString();
            model.LocalCategoryName = dataReader["LocalCategoryName"].ToString();
            model.SposFunctionCategoryName = dataReader["SposFunctionCategoryName"].ToString();
            model.OtherCategoryName = dataReader["OtherCategoryName"].ToString();
            model.Pic = dataReader["Pic"].ToString();
            model.Title = dataReader["Title"].ToString();
            model.Title2 = dataReader["Title2"].ToString();
            model.Content = dataReader["Content"].ToString();
            model.TogethersSposStuffIDs = dataReader["TogethersSposStuffIDs"].ToString();
            model.AccessoriesSposStuffIDs = dataReader["AccessoriesSposStuffIDs"].ToString();
            model.SeasoningSposStuffIDs = dataReader["SeasoningSposStuffIDs"].ToString();
            model.Features = dataReader["Features"].ToString();
            model.SposTechnology = dataReader["SposTechnology"].ToString();
            model.MakeMethods = dataReader["MakeMethods"].ToString();
            // CreateDT is cast to DateTime, so the column must come back as a date-time value.
            // When it is NULL the assignment is skipped and the model keeps its default.
            ojb = dataReader["CreateDT"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.CreateDT = (DateTime)ojb;
            }
            model.FitSeason = dataReader["FitSeason"].ToString();
            model.FitTime = dataReader["FitTime"].ToString();
            model.OtherContent = dataReader["OtherContent"].ToString();
            model.DataSource = dataReader["DataSource"].ToString();
            model.Author = dataReader["Author"].ToString();
            // IsUser, IsIndexPic and IsTop are cast to bool, so they must come back as boolean
            // values. A NULL flag leaves the model's default in place.
            ojb = dataReader["IsUser"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.IsUser = (bool)ojb;
            }
            ojb = dataReader["IsIndexPic"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.IsIndexPic = (bool)ojb;
            }
            ojb = dataReader["IsTop"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.IsTop = (bool)ojb;
            }
            // UpdateDT follows the same rule as CreateDT: it is cast when present and left at the
            // default when NULL.
            ojb = dataReader["UpdateDT"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.UpdateDT = (DateTime)ojb;
            }
            // UpdateUserID and UserID must come back as int to pass the cast. When either is NULL,
            // the model keeps its default.
            ojb = dataReader["UpdateUserID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.UpdateUserID = (int)ojb;
            }
            ojb = dataReader["UserID"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.UserID = (int)ojb;
            }
            model.Taste = dataReader["Taste"].ToString();
            model.ProductionTime = dataReader["ProductionTime"].ToString();
            // IsFeatures follows the same rule as the other flags.
            ojb = dataReader["IsFeatures"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.IsFeatures = (bool)ojb;
            }
            // ChkHot and BrowseHot are cast to int when present. A NULL counter leaves the model's
            // default, just as setChkHot and setBrowseHot treat NULL as 0 before adding.
            ojb = dataReader["ChkHot"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.ChkHot = (int)ojb;
            }
            ojb = dataReader["BrowseHot"];
            if (ojb != null && ojb != DBNull.Value)
            {
                model.BrowseHot = (int)ojb;
            }
            // The model returned is new on every call, so changing it does not affect the reader
            // or earlier results.
            return model;
        }
	}
}
