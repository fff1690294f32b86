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
                dao.Insert(new MGenericCode { CodeId = "CEV40001", CodeValue = "1", CodeName = "全量", SortOrder = 1 });
                dao.Insert(new MGenericCode { CodeId = "CEV40001", CodeValue = "2", CodeName = "最新分", SortOrder = 2 });

                var rows = dao.SelectAll(new DBConditionList { { GenericCodeDAO.CODE_ID, "CEV40001" } }, null);

                Assert.Equal(new[] { "全量", "最新分" }, rows.OrderBy(r => r.SortOrder).Select(r => r.CodeName));
            }
        }
    }
}
