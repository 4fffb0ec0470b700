/*
 * Lists MT_Msg messages six per page, filtered by the type query value, and handles review-flag
 * updates and deletions passed in the query string. All work happens on the first load. The type
 * builds strWhere and the label in name, and a flag change or delete runs and redirects to the
 * referring page. Otherwise the page number is read and DataBind pages the table with the built
 * condition.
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
namespace DalvoDor.Web.admin.Msg
{
    public partial class Msg_Manage : DalvoDor.TemplateAction.PageBase
    {
        

        public string strWhere = " msg_ID>0";

        public int pageIndexNow = 1;

        public string ShowPageText = string.Empty;

        public string name = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["type"]))
                {
                    try
                    {
                        int types = Util.GetStringToInt32(Request["type"]);
                        // Any positive type adds a msg_type filter; only 1 to 4 also set the label
                        // in name.
                        if (types > 0)
                        {
                            strWhere += " and msg_type=" + types;
                            if (types == 1)
                            {
                                name = "投诉";
                            }
                            else if (types == 2)
                            {
                                name = "建议";
                            }
                            else if (types == 3)
                            {
                                name = "咨询";
                            }
                            else if (types == 4)
                            {
                                name = "咨询";
                                // Type 4 replaces the whole condition, so it lists every message
                                // whose msg_BackDes is empty, whatever its type.
                                strWhere = "  datalength(msg_BackDes)=0";
                            }
                        }
                    }
                    catch
                    {
                        alert.showAndGoClientScript("参数传递错误！该信息不存在！", "Msg_Manage.aspx?type=" + Request["type"], Page);
                    }
                }
                else
                {
                    alert.showAndGoClientScript("参数传递错误！该信息不存在！", "Msg_Manage.aspx?type=" + Request["type"], Page);
                }

                // Flag, action and id must all be present; action carries the new msg_Flag value
                // and, like the id, is converted to an integer.
                if (!string.IsNullOrEmpty(Request["flag"]) && !string.IsNullOrEmpty(Request["action"]) && !string.IsNullOrEmpty(Request["id"]))
                {
                    try
                    {
                        //更新审核状态
                        SqlHelper.ExecuteNonQuery("update MT_Msg set  msg_Flag=" + Util.GetStringToInt32(Request["action"]) + " where msg_ID=" + Util.GetStringToInt32(Request["id"]));

                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                // action doubles as a command here: "del" together with delid deletes that
                // message.
                if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
                {
                    try
                    {
                        SqlHelper.ExecuteNonQuery("delete from  MT_Msg  where msg_ID=" + Util.GetStringToInt32(Request["delid"]));

                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                // The page number is read only now, right before DataBind, which passes
                // pageIndexNow to the pager.
                if (Request.QueryString["page"] != null)
                {
                    try { pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]); }
                    catch { pageIndexNow = 1; }
                }
                else
                    pageIndexNow = 1;
                DataBind(strWhere);
            }
        }

        protected HtmlForm form1;
        protected Repeater msglist;

        /// <summary>
        /// It takes a string argument, so it is an overload beside the inherited DataBind() rather
        /// than a replacement. The pager links reuse the type value so moving between pages keeps
        /// the filter, and with one page the links are dropped.
        /// </summary>
        public void DataBind(string Where)
        {
            Pager p = new Pager();
            DataSet ds = new DataSet();
            ds = p.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Msg", "*", "msg_ID", 6, pageIndexNow, 1, Where);
            msglist.DataSource = ds;
            msglist.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ShowPageText = p.PageText("msg_Manage.aspx?type=" + Request["type"]);//绑定上一页下一页等脚本
                if (p.PageCount <= 1)
                    ShowPageText = string.Empty;
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
            }
        }

    }
}
