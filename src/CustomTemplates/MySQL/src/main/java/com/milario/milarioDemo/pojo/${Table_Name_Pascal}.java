package ${PackageName}.pojo;

import java.math.BigDecimal;
import java.sql.Time;
import java.sql.Timestamp;
import java.util.Date;

/**
 * ${Table_Comments}
 * 表 ${Table_Name}，主键 ${PKCol.Column_Name}
 * @author ${Author} ${Date}
 */
public class ${Table_Name_Pascal} {

${PrivateFields}
${PublicAttributes}
    @Override
    public String toString() {
        return "${Table_Name_Pascal}{"<for-ltCols> + "${Col.Column_Name_Camel}=" + ${Col.Column_Name_Camel} + ","</for-ltCols> + "}";
    }
}
