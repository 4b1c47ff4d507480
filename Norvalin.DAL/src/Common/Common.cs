/*
 * Provides two helpers that take the table from the caller. GetMaxSortID reads the largest sortid
 * of a named table, and GetdDataListByPage passes paging and sort arguments to the stored
 * procedure UP_GetRecordByPageOrder and returns its result set. Each call uses its own Database
 * and keeps no state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Norvalin.DAL.Common
{
	/// <summary>
	/// 数据访问类:Common
	/// </summary>
	public class Common
	{
		public int GetMaxSortID(string tabName)
		{
			StringBuilder strSql = new StringBuilder();
			// The table name is concatenated into the SQL text, so it must name a table that has a
			// sortid column.
			strSql.Append("select max(sortid) from " + tabName);

			Database database = DatabaseFactory.CreateDatabase();
			DbCommand dbCommand = database.GetSqlStringCommand(strSql.ToString());

			object obj = database.ExecuteScalar(dbCommand);
			// An empty table yields DBNull, whose text is empty and fails to parse, so 9999 is
			// returned; a maximum of 12 returns 12.
			if (!int.TryParse(obj.ToString(), out int result))
			{
				return 9999;
			}
			else
			{
				return result;
			}
		}


		public Common()
		{}
		#region  BasicMethod
	/// <summary>
	/// 分页获取数据列表
	/// </summary>
	public DataSet GetdDataListByPage(string tblName, string fldName, string OrderfldName, int PageSize, int PageIndex,bool IsReCount, bool OrderType, string strWhere)
	{
		Database database = DatabaseFactory.CreateDatabase();
		// Paging, sorting and filtering all happen inside the stored procedure, and the parameter
		// names below must match the names it declares.
		DbCommand dbCommand=database.GetStoredProcCommand("UP_GetRecordByPageOrder");
		database.AddInParameter(dbCommand, "tblName", DbType.AnsiString, tblName);
		database.AddInParameter(dbCommand, "fldName", DbType.AnsiString, fldName);
		database.AddInParameter(dbCommand, "OrderfldName", DbType.AnsiString, OrderfldName);
		database.AddInParameter(dbCommand, "PageSize", DbType.Int32, PageSize);
		database.AddInParameter(dbCommand, "PageIndex", DbType.Int32, PageIndex);
		database.AddInParameter(dbCommand, "IsReCount", DbType.Boolean, IsReCount);
		database.AddInParameter(dbCommand, "OrderType", DbType.Boolean, OrderType);
		database.AddInParameter(dbCommand, "strWhere", DbType.AnsiString, strWhere);
		return database.ExecuteDataSet(dbCommand);
	}
		#endregion  BasicMethod
	}
}
