using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Batch operations of an admin list: on the rows (key MT_ID) whose ids are ticked in valuelist ("1,2,"),
    /// the command of the clicked button: "DelAll" deletes them, "UseAll" sets IsUse to 1, "UnUseAll" sets it to 0.
    /// </summary>
    public class BatchOperation
    {
        public static void Operation(HiddenField valuelist, object sender, string table)
        {
            string sql;
            switch (((IButtonControl)sender).CommandName)
            {
                case "DelAll":
                    sql = "delete from " + table + " where MT_ID=@id";
                    break;
                case "UseAll":
                    sql = "update " + table + " set IsUse=1 where MT_ID=@id";
                    break;
                case "UnUseAll":
                    sql = "update " + table + " set IsUse=0 where MT_ID=@id";
                    break;
                default:
                    return;
            }
            foreach (string s in valuelist.Value.Split(','))
            {
                int id;
                if (int.TryParse(s, out id))
                {
                    SqlHelper.ExecuteNonQuery(sql, new SqlParameter("@id", id));
                }
            }
        }
    }
}
