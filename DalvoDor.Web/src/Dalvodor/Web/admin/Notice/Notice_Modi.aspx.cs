/*
 * Edits one MT_Notice entry chosen by the noticId query value. On first load BindData fills the
 * title box and the editor area from the stored row. The save button writes both back as
 * parameters and stamps MT_Date with the server time. When a row changes, it reports success and
 * goes to Notice_Manage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.Model;
using DalvoDor.BLL;

namespace DalvoDor.Web.admin.Notice
{
    public partial class Notice_Modi : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox title;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlTextArea FCKeditor1;
        protected Button addBtn;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only an empty-string noticId triggers this message; wherever the id reaches SQL, it
            // is converted to an integer.
            if (Request["noticId"] == "")
                alert.showAndGoClientScript("参数传递错误！ ", "Notice_Manage.aspx", Page);

            // Binding only on the first request keeps edited text from being overwritten by the
            // stored values on postback.
            if (!IsPostBack)
                BindData();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select MT_Title,MT_Content from MT_Notice where MT_ID=" + Util.GetStringToInt32(Request["noticId"])))
            {
                while (dr.Read())
                {
                    title.Text = dr[0].ToString();
                    FCKeditor1.Value = dr[1].ToString();
                }
            }
        }
        protected void addBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                try
                {
                    // An empty editor body or an empty noticId skips the update without any
                    // message.
                    if (!string.IsNullOrEmpty(FCKeditor1.Value) && Request["noticId"]!="")
                    {
                        SqlParameter[] paras ={   
                                    new SqlParameter("@MT_Title",SqlDbType.NVarChar,50),     
                                    new SqlParameter("@MT_Content",SqlDbType.NText)    
                              };
                        paras[0].Value = title.Text;
                        paras[1].Value = FCKeditor1.Value;
                        // Title and content travel as parameters, while the id is inlined as a
                        // converted integer.
                        string str = "update MT_Notice set MT_Title=@MT_Title,MT_Content=@MT_Content,MT_Date=getdate() where MT_ID=" + Util.GetStringToInt32(Request["noticId"]);
                        int flag = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, str, paras);
                        // Zero affected rows, such as an id with no matching notice, leaves the
                        // page as it is with no message.
                        if (flag > 0)
                        {
                            alert.showAndGoClientScript("修改成功！", "Notice_Manage.aspx", Page);
                        }
                    }

                }
                catch { }
            }
        }
    }
}
