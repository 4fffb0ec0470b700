/*
 * Admin page that lists custom labels in pages of 20. On the first request it first deletes the
 * label named by LabelID when action=del, then binds the list, filtered by LabelKindID if one is
 * given. The pager links keep LabelKindID so paging stays within the same kind. CutString and
 * GetKindName format each row's fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;


namespace DalvoDor.Web.admin.Templates
{
    public class Mo_CusLabelManage : PageBase
    {
        protected HtmlForm form1;
        protected Repeater CusLabel_List;

        public int pageIndexNow = 1;
        public string ShowPageText = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing page parameter means page 1. The catch also falls back to 1 if the
            // conversion throws.
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
                }
                catch
                {
                    pageIndexNow = 1;
                }

            }
            else
            {
                pageIndexNow = 1;
            }
            if (!IsPostBack)
            {

                // The deletion runs before BindData so the list already reflects it. Delete errors
                // are ignored.
                if (!string.IsNullOrEmpty(Request["LabelID"]) && Request["action"] == "del")
                {
                    try
                    {
                        CusLabelDo.DelCusLabel(Request["LabelID"]);
                    }
                    catch
                    {

                    }
                    
                }

                //读取管理员管理数据
                if (!string.IsNullOrEmpty(Request["LabelKindID"]))
                {
                    BindData(Request["LabelKindID"]);
                }
                else
                {
                    BindData("");
                }
            }
        }

        /// <summary>
        /// 读取数据列表
        /// </summary>
        /// <param name="_where"></param>
        public void BindData(string _where)
        {
            string _sql="";
            if (!string.IsNullOrEmpty(_where))
            {
                int kindId;
                // A kind id that is not numeric parses to 0, so the filter becomes
                // CusLabel_Kind=0.
                int.TryParse(_where, out kindId);
                _sql = " CusLabel_Kind="+kindId;
            }
            try
            {
                Pager torderList = new Pager();
                // Loads page pageIndexNow of MT_CusLabels, 20 rows per page, keyed on CusLabel_ID.
                // An empty _sql means no filter. Any error leaves the list and pager unbound.
                CusLabel_List.DataSource = torderList.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_CusLabels", "CusLabel_ID,CusLabel_Name,CusLabel_Des,CusLabel_Content,CusLabel_Date,CusLabel_Kind", "CusLabel_ID", 20, pageIndexNow, 1, _sql);
                CusLabel_List.DataBind();
                ShowPageText = torderList.PageText("Mo_CusLabelManage.aspx?LabelKindID=" + Request["LabelKindID"]);
            }
            catch
            {


            }


        }

        public string CutString(string str)
        {

            // ".." is always appended, even when the text is shorter than 12 characters.
            return Util.GetSomeString(str, 12) + "..";
        }

        public string GetKindName(string _kindId)
        {
            // An empty kind id shows a red placeholder instead of querying CusLabelDo.
            if (!string.IsNullOrEmpty(_kindId))
            {
                return CusLabelDo.GetSingleLabelKindName(_kindId);
            }
            else
            {
                return "<font color='red'>不详</font>";
            }

           

        }

        
    }
}
