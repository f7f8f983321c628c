using selvoVel.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace selvoVel.Tests
{
    /// <summary>
    /// Loads the program's settings and points GlobalConfig at one of the two test servers.
    /// </summary>
    public static class Db
    {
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
    }
}
