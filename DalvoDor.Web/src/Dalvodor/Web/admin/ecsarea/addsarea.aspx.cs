/*
 * Admin page that, on first load, fills the DBconfig drop-down with every row of MT_Provice. Each
 * item shows ProviceName and uses ProviceId as its value. GetJJ turns a bool into one of two
 * captions saying whether several people may log in at once.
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
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using CBMD5;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.ecsarea
{
    public partial class addsarea : PageBase
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getDBlist();
            }
        }


        protected void adminAdd_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 绑定省份列表
        /// </summary>
        public void getDBlist()
        {
            DataTable temp = SqlHelper.ExecuteDataTable("select ProviceId,ProviceName from MT_Provice ");
            // The items are cleared first, so calling getDBlist again does not duplicate the list.
            DBconfig.Items.Clear();
            for (int i = 0; i < temp.Rows.Count; i++)
            {
                DBconfig.Items.Add(new ListItem(temp.Rows[i][1].ToString(), temp.Rows[i][0].ToString()));
            }

        }

        public string GetJJ(bool flag)
        {
            if (flag)
            {
                return "允许多人登陆";
            }
            else
            {
                return "不允许多人登陆";
            }
        }

    }
}
