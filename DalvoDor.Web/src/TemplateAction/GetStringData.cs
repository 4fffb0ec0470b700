using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Analyses template text: each custom label {@MT_Name} becomes its stored content, itself analysed again.
    /// </summary>
    public class GetStringData
    {
        private static readonly Regex CusLabelRegex = new Regex(@"\{@MT_[^{}]+\}");

        /// <summary>
        /// The text with its custom labels replaced; a label that is not stored stays as written.
        /// </summary>
        public string GetResultStr(string content)
        {
            return Analyse(content, new List<string>());
        }

        private string Analyse(string content, List<string> openLabels)
        {
            if (string.IsNullOrEmpty(content))
            {
                return string.Empty;
            }
            return CusLabelRegex.Replace(content, delegate (Match m)
            {
                // a label inside its own content is left as written
                if (openLabels.Contains(m.Value))
                {
                    return m.Value;
                }
                object labelContent = SqlHelper.ExecuteScalar("select top 1 CusLabel_Content from MT_CusLabels where CusLabel_Name=@name", new SqlParameter("@name", m.Value));
                if (labelContent == null || labelContent == System.DBNull.Value)
                {
                    return m.Value;
                }
                openLabels.Add(m.Value);
                string result = Analyse(labelContent.ToString(), openLabels);
                openLabels.Remove(m.Value);
                return result;
            });
        }
    }
}
