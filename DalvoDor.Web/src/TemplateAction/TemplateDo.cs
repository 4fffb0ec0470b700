/*
 * Reads and writes template programmes, templates, dynamic pages and custom label content through
 * SqlHelper, one statement per method with its values bound as parameters. GetAnalysisContents and
 * GetCusLabels pass the stored text through GetStringData.GetResultStr, which replaces custom
 * labels. Templates and dynamic pages each share one parameter builder between insert and update,
 * and update appends @id after the six shared parameters. Ids that arrive as text go through
 * Util.GetStringToInt32 before they are bound.
 */
using System.Data;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Template programmes (MT_TemplateProgramme), templates (MT_Templates), dynamic pages (MT_DynamicPage)
    /// and the analysis of a template into a page.
    /// </summary>
    public class TemplateDo
    {
        /// <summary>
        /// The default template of type typeName in the default programme, with its labels analysed.
        /// </summary>
        public static string GetAnalysisContents(string typeName)
        {
            // The comma join keeps only templates of the default programme that are default
            // themselves and of the given type, and top 1 returns a single row when several match.
            object content = SqlHelper.ExecuteScalar("select top 1 mo.Mo_Content from MT_Templates mo,MT_TemplateProgramme tp where mo.Mo_Tp=tp.TP_ID and tp.TP_IsDefault=1 and mo.Mo_IsDefault=1 and mo.Mo_Type=@type",
                new SqlParameter("@type", typeName));
            // No row gives null and a NULL column gives DBNull, whose ToString is empty, so either
            // case sends an empty string to the analysis and the result is empty.
            return new GetStringData().GetResultStr(content == null ? string.Empty : content.ToString());
        }

        /// <summary>
        /// The analysed content of the custom label numbered labelId.
        /// </summary>
        public static string GetCusLabels(int labelId)
        {
            // Null and DBNull are handled as in GetAnalysisContents, and the label's content is
            // analysed too, so labels nested in it are replaced.
            object content = SqlHelper.ExecuteScalar("select CusLabel_Content from MT_CusLabels where CusLabel_ID=@id", new SqlParameter("@id", labelId));
            return new GetStringData().GetResultStr(content == null ? string.Empty : content.ToString());
        }

        #region 模板方案
        /// <summary>
        /// All template programmes: TP_ID, TP_Name, TP_Des, TP_IsDefault.
        /// </summary>
        public static DataSet GetTemplateList()
        {
            // TP_IsDefault marks the programme whose templates GetAnalysisContents reads.
            return SqlHelper.ExecuteDataSet("select TP_ID,TP_Name,TP_Des,TP_IsDefault from MT_TemplateProgramme order by TP_ID");
        }

        /// <summary>
        /// Adds a template programme; the rows affected.
        /// </summary>
        public static int AddTemplate(TemplateModel model)
        {
            // This overload adds a programme, and the string overload below adds a template.
            // TP_IsDefault is written as given, so adding a second default leaves two programmes
            // with the flag set, and GetAnalysisContents then takes one of them.
            return SqlHelper.ExecuteNonQuery("insert into MT_TemplateProgramme(TP_Name,TP_Des,TP_IsDefault) values(@name,@des,@isDefault)",
                new SqlParameter("@name", model.TP_Name),
                new SqlParameter("@des", model.TP_Des),
                new SqlParameter("@isDefault", model.TP_IsDefault));
        }

        /// <summary>
        /// One programme's number, name and description.
        /// </summary>
        public static TemplateModel GetTemplateSingleNameDes(string tpId)
        {
            // When no programme has the id, the model keeps its default values.
            TemplateModel model = new TemplateModel();
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select TP_ID,TP_Name,TP_Des,TP_IsDefault from MT_TemplateProgramme where TP_ID=@id", new SqlParameter("@id", Util.GetStringToInt32(tpId))))
            {
                if (dr.Read())
                {
                    // Values are read as text and turned back into numbers by
                    // Util.GetStringToInt32.
                    model.TP_ID = Util.GetStringToInt32(dr[0].ToString());
                    model.TP_Name = dr[1].ToString();
                    model.TP_Des = dr[2].ToString();
                    model.TP_IsDefault = Util.GetStringToInt32(dr[3].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// Renames a programme and sets its description; the rows affected.
        /// </summary>
        public static int UpdateTemplateSingleNameDes(string tpId, string name, string des)
        {
            // TP_IsDefault is left untouched, and an unknown id updates nothing and returns 0.
            return SqlHelper.ExecuteNonQuery("update MT_TemplateProgramme set TP_Name=@name,TP_Des=@des where TP_ID=@id",
                new SqlParameter("@name", name),
                new SqlParameter("@des", des),
                new SqlParameter("@id", Util.GetStringToInt32(tpId)));
        }
        #endregion

        #region 模板
        /// <summary>
        /// Adds a template; the rows affected.
        /// </summary>
        public static int AddTemplate(string name, string tpId, string channel, string type, string content, string isDefault)
        {
            // The parameters come from TemplateParameters, which UpdateTemplate shares, so insert
            // and update bind the same names and types.
            return SqlHelper.ExecuteNonQuery("insert into MT_Templates(Mo_Name,Mo_Tp,Mo_Channel,Mo_Type,Mo_Content,Mo_IsDefault) values(@name,@tp,@channel,@type,@content,@isDefault)",
                TemplateParameters(name, tpId, channel, type, content, isDefault));
        }

        /// <summary>
        /// Updates a template; the rows affected.
        /// </summary>
        public static int UpdateTemplate(string moId, string name, string tpId, string channel, string type, string content, string isDefault)
        {
            // The six shared parameters are copied into a seven-slot array and @id takes the last
            // slot, index 6. SqlClient binds by name, so the position has no effect on the SQL.
            SqlParameter[] parameters = TemplateParameters(name, tpId, channel, type, content, isDefault);
            SqlParameter[] all = new SqlParameter[parameters.Length + 1];
            parameters.CopyTo(all, 0);
            all[parameters.Length] = new SqlParameter("@id", Util.GetStringToInt32(moId));
            return SqlHelper.ExecuteNonQuery("update MT_Templates set Mo_Name=@name,Mo_Tp=@tp,Mo_Channel=@channel,Mo_Type=@type,Mo_Content=@content,Mo_IsDefault=@isDefault where Mo_ID=@id", all);
        }

        /// <summary>
        /// content is typed NText explicitly rather than inferred from the string, and the number
        /// fields are converted from text here, so callers can pass form text directly.
        /// </summary>
        private static SqlParameter[] TemplateParameters(string name, string tpId, string channel, string type, string content, string isDefault)
        {
            SqlParameter contentParam = new SqlParameter("@content", SqlDbType.NText);
            contentParam.Value = content;
            return new SqlParameter[]
            {
                new SqlParameter("@name", name),
                new SqlParameter("@tp", Util.GetStringToInt32(tpId)),
                new SqlParameter("@channel", Util.GetStringToInt32(channel)),
                new SqlParameter("@type", type),
                contentParam,
                new SqlParameter("@isDefault", Util.GetStringToInt32(isDefault))
            };
        }

        /// <summary>
        /// Adds a copy of a template, not the default one.
        /// </summary>
        public static void CopyTemplateContent(int moId)
        {
            // The insert-select copies each column but the key and forces Mo_IsDefault to 0. The
            // copy keeps the name, programme, channel and type but is never the template
            // GetAnalysisContents picks. An unknown id inserts no row.
            SqlHelper.ExecuteNonQuery("insert into MT_Templates(Mo_Name,Mo_Tp,Mo_Channel,Mo_Type,Mo_Content,Mo_IsDefault) select Mo_Name,Mo_Tp,Mo_Channel,Mo_Type,Mo_Content,0 from MT_Templates where Mo_ID=@id",
                new SqlParameter("@id", moId));
        }

        /// <summary>
        /// Deletes a template.
        /// </summary>
        public static void DelTemplateContent(int moId)
        {
            // Deleting the default template of a type leaves the default programme without one,
            // unless another default exists, and GetAnalysisContents then returns an empty string
            // for that type.
            SqlHelper.ExecuteNonQuery("delete from MT_Templates where Mo_ID=@id", new SqlParameter("@id", moId));
        }
        #endregion

        #region 动态页面
        /// <summary>
        /// The given columns of one dynamic page.
        /// </summary>
        public static DataSet GetDynamicPage(string fields, string dyId)
        {
            // fields goes into the select list as written, so it must be a column list of
            // MT_DynamicPage, and only the id is bound as a parameter.
            return SqlHelper.ExecuteDataSet("select " + fields + " from MT_DynamicPage where DynamicPage_ID=@id", new SqlParameter("@id", Util.GetStringToInt32(dyId)));
        }

        /// <summary>
        /// Adds a dynamic page, to be generated (flag 1); the rows affected.
        /// </summary>
        public static int AddDynamicPage(string name, string text, string content, string kindId, string key, string dyName)
        {
            // The date comes from the server's getdate(), and flag is set to 1 in the SQL text
            // rather than through a parameter.
            return SqlHelper.ExecuteNonQuery("insert into MT_DynamicPage(DynamicPage_Name,DynamicPage_Text,DynamicPage_Content,Dykindid,Dynamekey,Dyname_Name,DynamicPage_Date,flag) values(@name,@text,@content,@kind,@key,@dyName,getdate(),1)",
                DynamicPageParameters(name, text, content, kindId, key, dyName));
        }

        /// <summary>
        /// Updates a dynamic page; the rows affected.
        /// </summary>
        public static int UpdateDynamicPage(string dyId, string name, string text, string content, string kindId, string key, string dyName)
        {
            // The parameters are built the same way as in UpdateTemplate, with @id at index 6, and
            // the update leaves DynamicPage_Date and flag as they were.
            SqlParameter[] parameters = DynamicPageParameters(name, text, content, kindId, key, dyName);
            SqlParameter[] all = new SqlParameter[parameters.Length + 1];
            parameters.CopyTo(all, 0);
            all[parameters.Length] = new SqlParameter("@id", Util.GetStringToInt32(dyId));
            return SqlHelper.ExecuteNonQuery("update MT_DynamicPage set DynamicPage_Name=@name,DynamicPage_Text=@text,DynamicPage_Content=@content,Dykindid=@kind,Dynamekey=@key,Dyname_Name=@dyName where DynamicPage_ID=@id", all);
        }

        /// <summary>
        /// Shared by add and update, this binds content as NText like template content and converts
        /// the kind id from text.
        /// </summary>
        private static SqlParameter[] DynamicPageParameters(string name, string text, string content, string kindId, string key, string dyName)
        {
            SqlParameter contentParam = new SqlParameter("@content", SqlDbType.NText);
            contentParam.Value = content;
            return new SqlParameter[]
            {
                new SqlParameter("@name", name),
                new SqlParameter("@text", text),
                contentParam,
                new SqlParameter("@kind", Util.GetStringToInt32(kindId)),
                new SqlParameter("@key", key),
                new SqlParameter("@dyName", dyName)
            };
        }

        /// <summary>
        /// Deletes a dynamic page; the rows affected.
        /// </summary>
        public static int DelDynamicPage(string dyId)
        {
            // An unknown id deletes nothing and returns 0.
            return SqlHelper.ExecuteNonQuery("delete from MT_DynamicPage where DynamicPage_ID=@id", new SqlParameter("@id", Util.GetStringToInt32(dyId)));
        }
        #endregion
    }
}
