/*
 * Checks how TypeMap maps columns to Java and JDBC types. For PostgreSQL, the database type name
 * is looked up first. When it is missing, or for other databases, the C# type decides the Java
 * type and the JDBC type is OTHER. Types with no mapping give Object.
 */
using selvoVel.Common;
using selvoVel.Model;
using Xunit;

namespace selvoVel.Tests
{
    public class TypeMapTests
    {
        private static ColModel Col(string dataType, string cSharpType)
        {
            return new ColModel { Data_Type = dataType, Column_Name_CSharp_Type = cSharpType };
        }

        [Fact]
        public void PostgreSqlTypesComeFromTheList()
        {
            // TypeMap reads the database from shared global config, so each test sets it first.
            GlobalConfig.Config.DB = EnumDB.PostgreSQL;
            Assert.Equal("Long", TypeMap.GetJavaType(Col("int8", "Int64")));
            Assert.Equal("BIGINT", TypeMap.GetJDBCType(Col("int8", "Int64")));
            Assert.Equal("byte[]", TypeMap.GetJavaType(Col("bytea", "Byte[]")));
            // The lookup is case-sensitive: INT8 is not in the list and falls to the C# type.
            Assert.Equal("Integer", TypeMap.GetJavaType(Col("INT8", "Int32")));
            Assert.Equal("OTHER", TypeMap.GetJDBCType(Col("INT8", "Int32")));
        }

        [Fact]
        public void OtherDatabasesFallBackToTheCSharpType()
        {
            GlobalConfig.Config.DB = EnumDB.MySQL;
            Assert.Equal("Long", TypeMap.GetJavaType(Col("int8", "Int64")));
            // This MySQL blob column takes its Java type from the C# type and keeps that spelling,
            // Byte[]. The PostgreSQL list gives byte[] for bytea.
            Assert.Equal("Byte[]", TypeMap.GetJavaType(Col("blob", "Byte[]")));
            Assert.Equal("OTHER", TypeMap.GetJDBCType(Col("int8", "Int64")));
        }

        [Fact]
        public void UnmappedTypesGiveObjectAndOther()
        {
            GlobalConfig.Config.DB = EnumDB.PostgreSQL;
            Assert.Equal("Object", TypeMap.GetJavaType(Col("cidr", "String")));
            Assert.Equal("OTHER", TypeMap.GetJDBCType(Col("cidr", "String")));
            // Both cidr and uuid give Object even with a C# type set. The lowercase name "string"
            // also gives Object, while Int32 and Int64 give Integer and Long.
            Assert.Equal("Object", TypeMap.GetJavaType(Col("uuid", "Guid")));
            Assert.Equal("Object", TypeMap.GetJavaTypeByCSharpType("string"));
        }
    }
}
