/*
 * Checks the paging and maximum sort-order helpers in BLL.Common.Common against SposTag and
 * SposStuffType rows that the tests create themselves.
 */
using System.Data;
using Norvalin.Tests.Support;
using Xunit;

namespace Norvalin.Tests
{
    /// <summary>
    /// 各列表所依赖的数据库规则：分页、最大排序号
    /// </summary>
    public class DatabaseRulesTests
    {
        [Fact]
        public void PagingReturnsThePageAndTheTotal()
        {
            string tag = Db.Unique("page");
            for (int i = 1; i <= 3; i++)
                BLL.Spos.SposTag.Add(new Model.Spos.SposTag { TagName = tag, SearchNum = i });
            // The where text starts with a space and is passed as literal SQL; the unique tag
            // limits the range to the three rows just added.
            string where = " TagName='" + tag + "'";

            // With page size 2, page 2 in ascending SearchNum order holds only SearchNum 3, since
            // 1 and 2 fill page 1; the true flag adds a second table whose Total is 3.
            DataSet asc = BLL.Common.Common.GetdDataListByPage("SposTag", "ID,TagName,SearchNum", "SearchNum", 2, 2, true, false, where);
            Assert.Single(asc.Tables[0].Rows);
            Assert.Equal(3, asc.Tables[0].Rows[0]["SearchNum"]);
            Assert.Equal(3, (int)asc.Tables[1].Rows[0]["Total"]);

            // The flags are reversed here: no total table, and descending order, so page 1 holds 3
            // then 2.
            DataSet desc = BLL.Common.Common.GetdDataListByPage("SposTag", "ID,TagName,SearchNum", "SearchNum", 2, 1, false, true, where);
            Assert.Single(desc.Tables);
            Assert.Equal(new object[] { 3, 2 }, new[] { desc.Tables[0].Rows[0]["SearchNum"], desc.Tables[0].Rows[1]["SearchNum"] });
        }

        [Fact]
        public void MaxSortIdIsTheLargestOr9999WhenEmpty()
        {
            // Emptying the table shows that the empty case returns 9999 rather than 0; after
            // adding sort IDs 7 and 3 the maximum is 7.
            Db.Scalar("delete from SposStuffType");
            Assert.Equal(9999, BLL.Common.Common.GetMaxSortID("SposStuffType"));
            BLL.Spos.SposStuffType.Add(new Model.Spos.SposStuffType { Name = "肉类", SortID = 7 });
            BLL.Spos.SposStuffType.Add(new Model.Spos.SposStuffType { Name = "蔬菜", SortID = 3 });
            Assert.Equal(7, BLL.Common.Common.GetMaxSortID("SposStuffType"));
        }
    }
}
