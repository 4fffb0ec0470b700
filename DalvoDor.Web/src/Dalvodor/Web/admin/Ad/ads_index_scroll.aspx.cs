/*
 * Manages the scrolling items in MT_webadvscroll for the ad chosen by ?adid. It lists them six per
 * page, opens the edit page, deletes one item along with its picture file, or deletes a batch of
 * checked ids. Page_Load binds only on the first request, and every handler ends by calling Bind
 * with the adid from the query string. That means adid must stay in the URL as a number, because
 * int.Parse throws otherwise. The B and adid query values are carried into the paging and edit
 * links.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor;
using System.Data.SqlClient;
namespace DalvoDor.Web.admin.Ad
{
    public class ads_index_scroll : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label aditemname;
        protected Label msg;
        protected Repeater msglist;
        protected HtmlInputHidden valuelist;
        protected Button delBtn;
         /// <summary>
         /// Paging HTML produced by PageHelper.PageHref in Bind.
         /// </summary>
         public string pagertext = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["adid"]))
                {
                    aditemname.Text = DalvoDor.TemplateAction.UsuWebData.GetScrollItemNameByID(int.Parse(Request["adid"]));
                    Bind(int.Parse(Request["adid"]));
                }
                
            }

        }
        /// <summary>
        /// 绑定
        /// </summary>
        private void Bind(int adid)
        {
            // Pages on the id column, six rows per page, using the raw ?page value.
            DalvoDor.TemplateAction.PageHelper p = new DalvoDor.TemplateAction.PageHelper("id", 6, Request["page"]);
            msglist.DataSource = p.PagerBySql("select * from MT_webadvscroll where adid=" + adid, " order by id desc");
            msglist.DataBind();
            pagertext = p.PageHref("ads_index_scroll.aspx?B=" + Request["B"]+"&adid="+Request["adid"]);
        }
        /// <summary>
        /// Reads the row id from the CommandArgument of the clicked LinkButton and opens the edit
        /// page with that id plus B and adid.
        /// </summary>
        protected void editoptionbtn_Click(object sender, EventArgs e)
        {
            //获得ID
            string id = ((LinkButton)sender).CommandArgument;
            if (!string.IsNullOrEmpty(id))
            {
                //跳转到修改页面
                Response.Redirect("addads_index_scroll.aspx?id=" + id + "&B=" + Request["B"] + "&adid=" + Request["adid"]);
            }
        }
        protected void deloptionbtn_Click(object sender, EventArgs e)
        {
            string id = ((LinkButton)sender).CommandArgument;
            // The picture path is read before the row is deleted, since it cannot be read
            // afterwards; the file is mapped under the application root as "~/" plus the stored
            // path.
            if (!string.IsNullOrEmpty(id))
            {
                //获取原先图片
                using (SqlDataReader drpic = SqlHelper.ExecuteReader("select top 1 adpicpath from MT_webadvscroll where id=" + int.Parse(id)))
                {
                    while (drpic.Read())
                    {
                        DalvoDor.TemplateAction.Util.DelFile(Server.MapPath("~/" + drpic[0].ToString()));
                    }
                }
                //删除一项
                SqlHelper.ExecuteNonQuery("delete from MT_webadvscroll where id=" + int.Parse(id));
            }
            // Rebinds even when the id was empty.
            Bind(int.Parse(Request["adid"]));
        }
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                // valuelist holds comma-separated ids: "12,15," loses its trailing comma and
                // yields two deletes. An empty value makes int.Parse throw, and the catch then
                // skips the rebind.
                string delValue = valuelist.Value;
                delValue = delValue.TrimEnd(new char[] { ',' });
                string[] _value = delValue.Split(new char[] { ',' });
                for (int i = 0; i < _value.Length; i++)
                {
                    string _VALUE = _value[i];
                    SqlHelper.ExecuteNonQuery("delete from MT_webadvscroll where id=" + int.Parse(_VALUE));
                }

                Bind(int.Parse(Request["adid"]));
            }
            catch
            {
            }
        }
    }
}
