/*
 * Admin page that inserts a notice into MT_Notice from a title box and an editor text area, with
 * MT_Date set by the database's getdate(). Page_Load does nothing. addBtn_Click writes only when
 * the page validators pass and the editor has content, and it navigates to Notice_Manage.aspx only
 * after a row is inserted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.Notice
{
    public partial class Notice_Add : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void addBtn_Click(object sender, EventArgs e)
        {
            if(Page.IsValid)
            {
                if(!string.IsNullOrEmpty(FCKeditor1.Value))
                {

                    try
                    {
                        // Both values go in as typed parameters: the title as NVarChar(50) and the
                        // body as NText.
                        SqlParameter[] parameters = new SqlParameter[]{
                            new SqlParameter("@MT_Title",SqlDbType.NVarChar,50),
                            new SqlParameter("@MT_Content",SqlDbType.NText)
                        };
                        parameters[0].Value = title.Text;
                        parameters[1].Value = FCKeditor1.Value;
                        string insertSql = "insert into MT_Notice(MT_Title,MT_Content,MT_Date) values(@MT_Title,@MT_Content,getdate())";
                        int res = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, insertSql, parameters);
                        // If nothing is inserted, or an exception is caught below, no message is
                        // shown and the page just posts back.
                        if (res > 0)
                        {
                            alert.showAndGoClientScript("添加成功！", "Notice_Manage.aspx", Page);
                        }
                    }
                    catch { }
                    
                }
            }
        }
    }
}
