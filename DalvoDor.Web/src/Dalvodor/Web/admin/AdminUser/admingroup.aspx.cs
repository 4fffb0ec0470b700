/*
 * Builds a permission editor for one admin account. When the request carries a positive groupid,
 * the MT_admin row with that ID supplies the account name and its stored comma-separated
 * permission IDs, and the checkbox list is drawn with those IDs pre-checked; otherwise the list is
 * drawn with nothing checked. The checkbox markup is assembled as one HTML string from role.config
 * and written into the grouprolelist label. On submit, every checked box posts under the name
 * adminroleid, and the combined value replaces CX_Diction for the same ID.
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
using DalvoDor.Common;
using System.Text;
using System.Text.RegularExpressions;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.AdminUser
{
    public partial class admingroup : System.Web.UI.Page
    {
        /// <summary>
        /// There is no IsPostBack check, so the checkbox HTML is rebuilt on every request,
        /// including the postback that runs addbtn_Click. The boxes are plain HTML, so their posted
        /// state arrives through Request rather than view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果是修改一个权限
            if (!string.IsNullOrEmpty(Request["groupid"]) && Util.GetStringToInt32(Request["groupid"]) > 0)
            {
                // Bind_Group calls Bind_Roles itself only when a row is found, so an unknown ID
                // leaves grouprolelist without a checkbox list.
                Bind_Group(Request["groupid"]);
                addbtn.Text = "修改权限";
            }
            else
            {
                Bind_Roles("");
                addbtn.Text = "提交权限";
            }
        }

        /// <summary>
        /// 绑定权限选项
        /// </summary>
        /// <param name="list"></param>
        public void Bind_Roles(string list)
        {
            // Clears any message left in the label before the list is drawn.
            errroleconfigmsg.Text = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=0 class='tablecss' cellpadding=0 cellspacing=0 align='left' width='100%'></td>");
            // role.config holds sections separated by '$', each written as "title#items", with
            // each item as "name|id|". For example, "Content#News|1|Pages|2|" gives a heading
            // "Content" with checkboxes News (1) and Pages (2).
            string roletitlelist = Util.ReadFileText(Server.MapPath("role.config"), Encoding.Default);
            foreach (string title in roletitlelist.Split('$'))
            {
                //分类
                MatchCollection titleMatchCollection;
                // A section with no '#' makes Split('#')[1] throw IndexOutOfRangeException. $1
                // captures the run of characters other than '.', '/' and ';' before "|digits|",
                // and $2 captures the digits. Matches do not overlap, so after "News|1|" the next
                // match starts at "Pages".
                titleMatchCollection = Regex.Matches(title.Split('#')[1], "([^\\.\\/;]*?)\\|(\\d+)\\|", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);

                //标题
                sb.Append("<tr style='padding-top:10px'><th style='text-align:left;padding-top:5px;padding-bottom:5px;'>");
                sb.Append(title.Split('#')[0]);
                sb.Append("：</th></tr>");

                //权限选项显示
                sb.Append("<tr><td class='itemtd'>");
                //循环权限
                foreach (Match match in titleMatchCollection)
                {
                    sb.Append("<span style='display:block;float:left;width:145px'><input type='checkbox' name='adminroleid' value='" + match.Result("$2") + "' ");
                    if (!string.IsNullOrEmpty(list))
                    {
                        // Both sides are wrapped in commas so only whole IDs match. With list
                        // "1,12", id 2 looks for ",2," in ",1,12," and is not checked, while id 12
                        // is checked.
                        if (("," + list + ",").Contains("," + match.Result("$2") + ","))
                        {
                            sb.Append(" checked ");
                        }
                    }
                    sb.Append("/>" + match.Result("$1") + "</span>");
                }
                sb.Append("</td></tr>");
            }
            sb.Append("</table>");
            grouprolelist.Text = sb.ToString();
        }

        /// <summary>
        /// 绑定某个管理员信息
        /// </summary>
        public void Bind_Group(string gid)
        {
            if (!string.IsNullOrEmpty(gid))
            {
                try
                {
                    // The groupid string is converted to an integer again here, because Bind_Group
                    // receives the raw request text.
                    SqlParameter parameter = new SqlParameter("@groupid", SqlDbType.Int, 4);
                    parameter.Value = Util.GetStringToInt32(gid);

                    // Column 1 (username) goes to msg, and column 2 (CX_Diction) becomes the
                    // pre-checked list. GetString throws on a NULL column, and the empty catch
                    // below then leaves both labels unfilled.
                    using (SqlDataReader mydataReader = SqlHelper.ExecuteReader(CommandType.Text, "select ID,username,CX_Diction from MT_admin where ID=@groupid", parameter))
                    {
                        while (mydataReader.Read())
                        {
                            //绑定管理名称
                            msg.Text = mydataReader.GetString(1);
                            //绑定权限
                            Bind_Roles(mydataReader.GetString(2));
                        }
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// 修改后台管理权限
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            //管理Id
            if (!string.IsNullOrEmpty(Request["groupid"]) && Util.GetStringToInt32(Request["groupid"]) > 0)
            {
                // The click handler runs only after the page's validators pass.
                if (Page.IsValid)
                {
                    try
                    {
                        SqlParameter[] parameters = {
					       new SqlParameter("@CX_Diction",SqlDbType.NVarChar, 500),
                           //当前管理员ID
                           new SqlParameter("@id",SqlDbType.Int, 4)
                                 };
                        // When several boxes are checked, the request value is their values joined
                        // with commas, for example "1,3". This is the same format that Bind_Roles
                        // later splits.
                        parameters[0].Value = Util.ClearUnSafeString(Request["adminroleid"], Util.UnSafeSymbol);
                        //当前管理员ID
                        parameters[1].Value = Util.GetStringToInt32(Request["groupid"]);

                        // status is the number of rows updated: 1 when the ID exists and 0 when no
                        // row has that ID.
                        int status = SqlHelper.ExecuteNonQuery(CommandType.Text, "update MT_admin set CX_Diction=@CX_Diction where ID=@id ", parameters);

                        if (status > 0)
                        {
                            // The button is disabled after a save, and the message links back to
                            // this page to reload the account with its new permissions.
                            addbtn.Enabled = false;
                            errroleconfigmsg.Text = "管理权限修改成功！<a href='admingroup.aspx?groupid=" + Request["groupid"] + "'>继续修改</a>";
                        }
                        else if (status == 0)
                        {
                            errroleconfigmsg.Text = "<img src='../images/no.gif' />对不起！修改管理权限失败！"; return;
                        }
                    }

                    catch
                    {
                        // Any exception from the parameters or the update lands here.
                        errroleconfigmsg.Text = "<img src='../images/no.gif' />修改管理权限失败！";
                    }
                }

            }
            else
            {
                // This branch is reached when groupid is missing or does not convert to a positive
                // number.
                errroleconfigmsg.Text = "没有这个管理名称！";
            }
        }
    }
}
