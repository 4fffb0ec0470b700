using System.Data;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Custom labels (MT_CusLabels) and their kinds (MT_CusLabelKind).
    /// </summary>
    public class CusLabelDo
    {
        /// <summary>
        /// All label kinds: CusLabelKind_ID, CusLabelKind_Name.
        /// </summary>
        public static DataSet GetLabelKindName()
        {
            return SqlHelper.ExecuteDataSet("select CusLabelKind_ID,CusLabelKind_Name from MT_CusLabelKind order by CusLabelKind_ID");
        }

        /// <summary>
        /// The name of one label kind, empty when there is none.
        /// </summary>
        public static string GetSingleLabelKindName(string kindId)
        {
            object name = SqlHelper.ExecuteScalar("select CusLabelKind_Name from MT_CusLabelKind where CusLabelKind_ID=@id", new SqlParameter("@id", Util.GetStringToInt32(kindId)));
            return name == null ? string.Empty : name.ToString();
        }

        /// <summary>
        /// One custom label's row.
        /// </summary>
        public static DataSet GetCusLabel(string labelId)
        {
            return SqlHelper.ExecuteDataSet("select * from MT_CusLabels where CusLabel_ID=@id", new SqlParameter("@id", Util.GetStringToInt32(labelId)));
        }

        /// <summary>
        /// Adds a custom label; the rows affected.
        /// </summary>
        public static int AddCusLabel(string name, string kind, string des, string content)
        {
            SqlParameter contentParam = new SqlParameter("@content", SqlDbType.NText);
            contentParam.Value = content;
            return SqlHelper.ExecuteNonQuery("insert into MT_CusLabels(CusLabel_Name,CusLabel_Kind,CusLabel_Des,CusLabel_Content,CusLabel_Date) values(@name,@kind,@des,@content,getdate())",
                new SqlParameter("@name", name),
                new SqlParameter("@kind", Util.GetStringToInt32(kind)),
                new SqlParameter("@des", des),
                contentParam);
        }

        /// <summary>
        /// Deletes a custom label; the rows affected.
        /// </summary>
        public static int DelCusLabel(string labelId)
        {
            return SqlHelper.ExecuteNonQuery("delete from MT_CusLabels where CusLabel_ID=@id", new SqlParameter("@id", Util.GetStringToInt32(labelId)));
        }

        /// <summary>
        /// 1 when a label other than labelId already has the name, else 0.
        /// </summary>
        public static int CheckLabelNameSame(string labelId, string name)
        {
            object count = SqlHelper.ExecuteScalar("select count(CusLabel_ID) from MT_CusLabels where CusLabel_Name=@name and CusLabel_ID<>@id",
                new SqlParameter("@name", name),
                new SqlParameter("@id", Util.GetStringToInt32(labelId)));
            return System.Convert.ToInt32(count) > 0 ? 1 : 0;
        }
    }
}
