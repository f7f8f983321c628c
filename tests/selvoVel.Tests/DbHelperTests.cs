/*
 * Checks the MySQL and PostgreSQL helpers against live servers. A good connection test returns
 * true with an empty message, and a wrong password returns false with the server's own error text.
 * GetSingle returns the scalar value, or null when there is none.
 */
using selvoVel.Common;
using Xunit;

namespace selvoVel.Tests
{
    public class DbHelperTests
    {
        [Fact]
        public void TestConnectionSucceedsOnEachServer()
        {
            string msg;
            Db.Use(EnumDB.MySQL);
            Assert.True(DbHelperMySql.TestConnection(out msg), msg);
            Assert.Equal("", msg);
            Db.Use(EnumDB.PostgreSQL);
            Assert.True(DbHelperPostgreSQL.TestConnection(out msg), msg);
        }

        [Fact]
        public void TestConnectionGivesTheServerMessageOnABadPassword()
        {
            Db.Use(EnumDB.PostgreSQL);
            // The password is changed only in the shared config, so the connection string is
            // rebuilt before TestConnection can see it.
            GlobalConfig.Config.Pwd = "wrong";
            Program.SetConnectionString();
            string msg;
            Assert.False(DbHelperPostgreSQL.TestConnection(out msg));
            Assert.Contains("password authentication failed", msg);
        }

        [Fact]
        public void GetSingleGivesTheValueOrNull()
        {
            Db.Use(EnumDB.PostgreSQL);
            Assert.Equal(42, DbHelperPostgreSQL.GetSingle("select 42"));
            // No row and a SQL null both come back as plain null, not DBNull.
            Assert.Null(DbHelperPostgreSQL.GetSingle("select 1 where false"));
            Assert.Null(DbHelperPostgreSQL.GetSingle("select null"));
        }
    }
}
