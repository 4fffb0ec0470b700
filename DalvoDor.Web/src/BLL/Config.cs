/*
 * Reads and writes one MT_Config row, chosen by id, and maps its seventeen columns to and from
 * Model.Config through SqlHelper. GetConfig always returns a new model. If no row matches, the
 * model's fields keep their default values. UpdateConfig writes every column back from the model,
 * and Text turns null strings into empty ones first.
 */
using System;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 网站配置（MT_Config）
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 读取编号为 webid 的配置
        /// </summary>
        public Model.Config GetConfig(int webid)
        {
            // The model is created before the query, so an unknown id still gives a non-null
            // object with default values. Callers can't tell that object apart from a row that was
            // found.
            Model.Config model = new Model.Config();
            // The reader below reads columns by name, so each name in this list must match one of
            // those reads. "top 1" limits the result to a single row.
            string sql = "select top 1 id,webName,webUrl,webInstallDir,webAdminName,webAdminEmail,companyName,companyTel,companyAddr,companyPost,"
                + "companyBankNo,companyBankName,companyFax,webCopyRight,QQ,emailsmtp,emailpwd from MT_Config where id=@id";
            // The using block disposes the reader when the block ends, even if a conversion inside
            // it throws.
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, new SqlParameter("@id", webid)))
            {
                // Only the first row is read. When there is no row, the model is returned
                // untouched.
                if (dr.Read())
                {
                    // Convert.ToInt32 throws on DBNull, so the id column must hold a value. It
                    // does for any row that matched @id.
                    model.Webid = Convert.ToInt32(dr["id"]);
                    // Convert.ToString turns a DBNull column into an empty string, so a text field
                    // of a found row never comes back null.
                    model.WebName = Convert.ToString(dr["webName"]);
                    model.WebUrl = Convert.ToString(dr["webUrl"]);
                    model.WebInstallDir = Convert.ToString(dr["webInstallDir"]);
                    model.WebAdminName = Convert.ToString(dr["webAdminName"]);
                    model.WebAdminEmail = Convert.ToString(dr["webAdminEmail"]);
                    model.CompanyName = Convert.ToString(dr["companyName"]);
                    model.CompanyTel = Convert.ToString(dr["companyTel"]);
                    model.CompanyAddr = Convert.ToString(dr["companyAddr"]);
                    model.CompanyPost = Convert.ToString(dr["companyPost"]);
                    model.CompanyBankNo = Convert.ToString(dr["companyBankNo"]);
                    model.CompanyBankName = Convert.ToString(dr["companyBankName"]);
                    model.CompanyFax = Convert.ToString(dr["companyFax"]);
                    model.WebCopyRight = Convert.ToString(dr["webCopyRight"]);
                    model.QQ = Convert.ToString(dr["QQ"]);
                    model.emailsmtp = Convert.ToString(dr["emailsmtp"]);
                    model.emailpwd = Convert.ToString(dr["emailpwd"]);
                }
            }
            return model;
        }

        /// <summary>
        /// 保存配置（按 model.Webid），返回受影响的行数
        /// </summary>
        public int UpdateConfig(Model.Config model)
        {
            // Every column is overwritten. A caller that wants to change one field must first load
            // the whole model, for example with GetConfig, or the other columns are saved as empty
            // strings.
            string sql = "update MT_Config set webName=@webName,webUrl=@webUrl,webInstallDir=@webInstallDir,webAdminName=@webAdminName,"
                + "webAdminEmail=@webAdminEmail,companyName=@companyName,companyTel=@companyTel,companyAddr=@companyAddr,companyPost=@companyPost,"
                + "companyBankNo=@companyBankNo,companyBankName=@companyBankName,companyFax=@companyFax,webCopyRight=@webCopyRight,QQ=@QQ,"
                + "emailsmtp=@emailsmtp,emailpwd=@emailpwd where id=@id";
            // Each text value goes through Text because ADO.NET doesn't send a parameter whose
            // Value is null. An empty string is sent in its place.
            SqlParameter[] parms = {
                new SqlParameter("@webName", Text(model.WebName)),
                new SqlParameter("@webUrl", Text(model.WebUrl)),
                new SqlParameter("@webInstallDir", Text(model.WebInstallDir)),
                new SqlParameter("@webAdminName", Text(model.WebAdminName)),
                new SqlParameter("@webAdminEmail", Text(model.WebAdminEmail)),
                new SqlParameter("@companyName", Text(model.CompanyName)),
                new SqlParameter("@companyTel", Text(model.CompanyTel)),
                new SqlParameter("@companyAddr", Text(model.CompanyAddr)),
                new SqlParameter("@companyPost", Text(model.CompanyPost)),
                new SqlParameter("@companyBankNo", Text(model.CompanyBankNo)),
                new SqlParameter("@companyBankName", Text(model.CompanyBankName)),
                new SqlParameter("@companyFax", Text(model.CompanyFax)),
                new SqlParameter("@webCopyRight", Text(model.WebCopyRight)),
                new SqlParameter("@QQ", Text(model.QQ)),
                new SqlParameter("@emailsmtp", Text(model.emailsmtp)),
                new SqlParameter("@emailpwd", Text(model.emailpwd)),
                new SqlParameter("@id", model.Webid) };
            // The result is the number of rows affected: 1 when Webid exists and 0 when it
            // doesn't. So 0 means nothing was saved.
            return SqlHelper.ExecuteNonQuery(sql, parms);
        }

        /// <summary>
        /// Returns "" for null and any other string unchanged.
        /// </summary>
        private static string Text(string value)
        {
            return value ?? string.Empty;
        }
    }
}
