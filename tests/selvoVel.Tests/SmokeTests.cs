using selvoVel.Common;
using Xunit;

namespace selvoVel.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Connects()
        {
            Db.Use(EnumDB.MySQL);
            string msg;
            Assert.True(DbHelperMySql.TestConnection(out msg), msg);
            Db.Use(EnumDB.PostgreSQL);
            Assert.True(DbHelperPostgreSQL.TestConnection(out msg), msg);
        }
    }
}
