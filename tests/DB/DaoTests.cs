/*
 * Checks that rows inserted through the generic-code DAO come back from SelectAll when it is
 * filtered by code ID, using a test database.
 */
using System.Linq;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Model;
using Xunit;

namespace lanvaRen.Tests.DB
{
    public class DaoTests
    {
        [Fact]
        public void InsertThenSelectThroughNormalDaoBase()
        {
            using (var db = TestDatabase.Create())
            {
                var dao = new GenericCodeDAO(db.Access);
                dao.Insert(new MGenericCode { CodeId = "CEV40003", CodeValue = "1", CodeName = "初版", SortOrder = 1 });
                dao.Insert(new MGenericCode { CodeId = "CEV40003", CodeValue = "2", CodeName = "改訂", SortOrder = 2 });

                var rows = dao.SelectAll(new DBConditionList { { GenericCodeDAO.CODE_ID, "CEV40003" } }, null);

                // Sorting by SortOrder before comparing makes the assertion hold whatever order
                // the query returns the rows in.
                Assert.Equal(new[] { "初版", "改訂" }, rows.OrderBy(r => r.SortOrder).Select(r => r.CodeName));
            }
        }
    }
}
