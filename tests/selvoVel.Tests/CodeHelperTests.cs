/*
 * Checks CodeHelper's name conversions and its Java and MyBatis snippets against a fixed
 * four-column list, with no database involved. The columns are a key, a required column with a
 * comment, a required column without one, and an optional one. Each snippet's handling of the key,
 * nullability and missing comments is therefore visible in its asserts.
 */
using selvoVel.Common;
using selvoVel.Model;
using System.Collections.Generic;
using Xunit;

namespace selvoVel.Tests
{
    /// <summary>
    /// CodeHelper的命名转换与各代码片段
    /// </summary>
    public class CodeHelperTests
    {
        #region 命名转换
        /// <summary>
        /// Names are split on "_" and each part is capitalised. "CREATE_TIME" becomes "CreateTime",
        /// so letters after the first are lowered. A name without "_" keeps its inner capital and
        /// only its first letter changes.
        /// </summary>
        [Theory]
        [InlineData("tb_test", "TbTest", "tbTest")]
        [InlineData("CREATE_TIME", "CreateTime", "createTime")]
        [InlineData("milarioDemo", "MilarioDemo", "milarioDemo")]
        public void ConvertsNames(string name, string pascal, string camel)
        {
            Assert.Equal(pascal, CodeHelper.ConvertToPascal(name, "_"));
            Assert.Equal(camel, CodeHelper.ConvertToCamel(name, "_"));
        }

        [Fact]
        public void LowersFirstLetter()
        {
            // Only the first character changes; the inner capital T stays.
            Assert.Equal("tbTest", CodeHelper.FirstLetterToLower("TbTest"));
        }
        #endregion

        #region 代码片段
        /// <summary>
        /// 主键id，不可为空的user_name（有注释）与code（无注释），可为空的remark
        /// </summary>
        private static List<ColModel> Cols()
        {
            // The order matters: the column-list, insert and result-map asserts expect id,
            // user_name, code, remark in this sequence.
            return new List<ColModel>
            {
                Col("id", "Id", "Long", "BIGINT", "N", "1", "主键"),
                Col("user_name", "UserName", "String", "VARCHAR", "N", "0", "用户名"),
                Col("code", "Code", "String", "VARCHAR", "N", "0", ""),
                Col("remark", "Remark", "String", "VARCHAR", "Y", "0", "备注")
            };
        }

        /// <summary>
        /// The camel name is derived from the Pascal one, so "UserName" gives "userName". Nullable
        /// uses "N"/"Y" and IsPK uses "1"/"0" strings, the same forms DBInfoHelper returns.
        /// </summary>
        private static ColModel Col(string name, string pascal, string javaType, string jdbcType, string nullable, string isPK, string comments)
        {
            return new ColModel
            {
                Column_Name = name,
                Column_Name_Pascal = pascal,
                Column_Name_Camel = CodeHelper.FirstLetterToLower(pascal),
                Column_Name_Java_Type = javaType,
                Column_Name_Jdbc_Type = jdbcType,
                Nullable = nullable,
                IsPK = isPK,
                Column_Comments = comments
            };
        }

        [Fact]
        public void MakesJavaFields()
        {
            // Fields are indented four spaces, with comment lines in doc-comment style above each
            // commented field.
            string fields = CodeHelper.GetPrivateFields(Cols());
            Assert.Contains("     * 用户名", fields);
            Assert.Contains("    private Long id;", fields);
            Assert.Contains("    private String userName;", fields);

            // Method names use the Pascal column name, while bodies and parameters use the camel
            // name.
            string attributes = CodeHelper.GetPublicAttributes(Cols());
            Assert.Contains("    public String getUserName() {", attributes);
            Assert.Contains("        return userName;", attributes);
            Assert.Contains("    public void setRemark(String remark) {", attributes);
            Assert.Contains("        this.remark = remark;", attributes);
        }

        [Fact]
        public void MakesSwaggerModel()
        {
            // The arguments are table, columns, table comment, package and author. The class
            // becomes "Req" plus the Pascal table name, in the package's viewpojo subpackage.
            string model = CodeHelper.GetModel_Swagger("tb_user", Cols(), "用户", "com.demo.app", "milario");
            Assert.StartsWith("package com.demo.app.viewpojo;", model);
            Assert.Contains("import io.swagger.v3.oas.annotations.media.Schema;", model);
            Assert.Contains("@Schema(name = \"ReqTbUser\", description = \"用户\")", model);
            Assert.Contains("public class ReqTbUser {", model);
            // A NOT NULL column ("N") is marked REQUIRED and a nullable one ("Y") NOT_REQUIRED,
            // with the column comment as the description.
            Assert.Contains("@Schema(description = \"用户名\", requiredMode = Schema.RequiredMode.REQUIRED)", model);
            Assert.Contains("@Schema(description = \"备注\", requiredMode = Schema.RequiredMode.NOT_REQUIRED)", model);
            Assert.Contains("public String getRemark() {", model);
        }

        [Fact]
        public void MakesResultMapAndColumnList()
        {
            string map = CodeHelper.GetBaseResultMap(Cols());
            // The key column is written as an <id> element and every other column as <result>.
            Assert.Contains("    <id column=\"id\" property=\"id\" jdbcType=\"BIGINT\" />", map);
            Assert.Contains("    <result column=\"user_name\" property=\"userName\" jdbcType=\"VARCHAR\" />", map);
            // One line per column: four columns give four lines once the trailing newline is
            // trimmed.
            Assert.Equal(4, map.Trim().Split('\n').Length);
            Assert.Equal("id, user_name, code, remark", CodeHelper.GetBase_Column_List(Cols()));
        }

        [Fact]
        public void MakesInserts()
        {
            string insert = CodeHelper.GetInsert(Cols());
            // The plain insert includes the key column in both the column list and the values
            // list.
            Assert.StartsWith("(id, user_name, code, remark)", insert);
            Assert.EndsWith("values (#{id,jdbcType=BIGINT}, #{userName,jdbcType=VARCHAR}, #{code,jdbcType=VARCHAR}, #{remark,jdbcType=VARCHAR})", insert);

            string selective = CodeHelper.GetInsertSelective(Cols());
            // Each column sits in an <if> that skips nulls. The trim's suffixOverrides removes the
            // comma left after the last included column.
            Assert.StartsWith("    <trim prefix=\"(\" suffix=\")\" suffixOverrides=\",\">", selective);
            Assert.Contains("<if test=\"userName != null\">user_name,</if>", selective);
            Assert.Contains("<trim prefix=\"values (\" suffix=\")\" suffixOverrides=\",\">", selective);
            Assert.Contains("<if test=\"userName != null\">#{userName,jdbcType=VARCHAR},</if>", selective);
            Assert.EndsWith("</trim>", selective);
        }

        [Fact]
        public void MakesUpdates()
        {
            string update = CodeHelper.GetUpdateByPrimaryKey(Cols());
            // The key never appears in the set list; it is used only in the trailing where clause.
            Assert.StartsWith("set user_name = #{userName,jdbcType=VARCHAR},", update);
            Assert.Contains("remark = #{remark,jdbcType=VARCHAR}", update);
            Assert.DoesNotContain("id = #{id,jdbcType=BIGINT},", update);
            Assert.EndsWith("where id = #{id,jdbcType=BIGINT}", update);

            string selective = CodeHelper.GetUpdateByPrimaryKeySelective(Cols());
            // The selective form wraps the non-key columns in a <set> block, each guarded by a
            // null test.
            Assert.StartsWith("    <set>", selective);
            Assert.Contains("<if test=\"remark != null\">remark = #{remark,jdbcType=VARCHAR},</if>", selective);
            Assert.DoesNotContain("test=\"id != null\"", selective);
            Assert.Contains("    </set>", selective);
            Assert.EndsWith("where id = #{id,jdbcType=BIGINT}", selective);
        }

        [Fact]
        public void ValidatesNotNullColumns()
        {
            // "1"（修改）含主键，"0"（新增）不含；可为空的列不校验，无注释时用列名
            string withPK = CodeHelper.GetBaseValidate(Cols(), "1");
            // The key's comment "主键" becomes the message text. Code, with an empty comment, falls
            // back to its column name in "code不能为空".
            Assert.Contains("        if (ObjectUtils.isEmpty(req.getId())) {", withPK);
            Assert.Contains("            return ResponseUtil.fail(ResultCodeEnum.PARAM_ERROR, \"主键不能为空\");", withPK);
            Assert.Contains("req.getUserName()", withPK);
            Assert.Contains("\"用户名不能为空\"", withPK);
            Assert.Contains("\"code不能为空\"", withPK);
            Assert.DoesNotContain("getRemark", withPK);

            string withoutPK = CodeHelper.GetBaseValidate(Cols(), "0");
            // The insert variant has no key check at all, since a new row has no key yet.
            Assert.DoesNotContain("getId", withoutPK);
            Assert.Contains("req.getUserName()", withoutPK);
            Assert.Contains("req.getCode()", withoutPK);
            Assert.DoesNotContain("getRemark", withoutPK);
        }
        #endregion
    }
}
