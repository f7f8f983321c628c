/*
 * Points the shared GlobalConfig at the MySQL or PostgreSQL server and can rebuild the test tables
 * there. Every test goes through this static state and through the same tables, so the assembly
 * attribute below turns off parallel test runs. Use reloads the config on each call, which resets
 * values an earlier test changed.
 */
using selvoVel.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace selvoVel.Tests
{
    /// <summary>
    /// Loads the program's settings and points GlobalConfig at one of the two test servers, where
    /// it makes a table with a key (tb_test) and one without (tb_nokey).
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// Quotes inside this verbatim string are doubled, so the name column's comment holds plain
        /// double quotes.
        /// </summary>
        public const string MySqlSchema = @"
DROP TABLE IF EXISTS tb_test;
CREATE TABLE tb_test (
  id INT NOT NULL AUTO_INCREMENT COMMENT '主键',
  name VARCHAR(10) NOT NULL DEFAULT 'name_test' COMMENT '名字 ""别名""',
  value DECIMAL(10,2) NULL COMMENT '值',
  create_time DATETIME NULL DEFAULT CURRENT_TIMESTAMP COMMENT '写入时间',
  PRIMARY KEY (id)) COMMENT = '测试表';
DROP TABLE IF EXISTS tb_nokey;
CREATE TABLE tb_nokey (msg VARCHAR(100));";

        public const string PostgreSqlSchema = @"
DROP TABLE IF EXISTS tb_test;
CREATE TABLE tb_test (
  id SERIAL PRIMARY KEY,
  name VARCHAR(10) NOT NULL DEFAULT 'name_test',
  value NUMERIC(10,2),
  create_time TIMESTAMP DEFAULT now());
COMMENT ON TABLE tb_test IS '测试表';
COMMENT ON COLUMN tb_test.id IS '主键';
COMMENT ON COLUMN tb_test.name IS '名字 ""别名""';
COMMENT ON COLUMN tb_test.value IS '值';
COMMENT ON COLUMN tb_test.create_time IS '写入时间';
DROP TABLE IF EXISTS tb_nokey;
CREATE TABLE tb_nokey (msg VARCHAR(100));";

        /// <summary>
        /// For PostgreSQL the port is forced to 5432 and the connection string is rebuilt so the
        /// new port takes effect. MySQL keeps the port and connection string from the loaded
        /// config.
        /// </summary>
        public static void Use(EnumDB db)
        {
            Program.LoadConfig();
            GlobalConfig.Config.DB = db;
            if (db == EnumDB.PostgreSQL)
            {
                GlobalConfig.Config.Port = "5432";
                Program.SetConnectionString();
            }
        }

        public static void UseWithSchema(EnumDB db)
        {
            // Dropping and recreating both tables gives each test the same tb_test and tb_nokey,
            // whatever an earlier test did.
            Use(db);
            if (db == EnumDB.MySQL)
            {
                DbHelperMySql.Query(MySqlSchema);
            }
            else
            {
                DbHelperPostgreSQL.Query(PostgreSqlSchema);
            }
        }
    }
}
