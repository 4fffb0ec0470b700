/*
 * Admin view of one cart, identified by the cartid query value, whose header lives in MT_Cart and
 * whose product lines live in MT_Order; it also handles two GET actions on single MT_Order rows.
 * On the first request with cartid, BindData fills the product and header repeaters and the order
 * number label, and BindDataPZ loads the admin note. action=deal sets a line's o_IsDeal and
 * action=del deletes a line; each then returns to the referring page. Button1_Click saves the
 * edited note. The remaining public methods turn ids and codes into display text and return an
 * empty string when their lookup fails.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
using System.Web.Security;
using CookieCollection = DalvoDor.Common.CookieCollection;

namespace DalvoDor.Web.admin.Order
{
    public partial class OrderDetail : DalvoDor.TemplateAction.PageBase
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // All query-string handling happens only on the first request; a postback runs only
            // Button1_Click.
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["cartid"]))
                {
                    BindData();
                    BindDataPZ();
                }

                // The deal value is written to o_IsDeal as an integer. Errors are ignored so the
                // redirect still happens.
                if (Request["action"]== "deal"&& !string.IsNullOrEmpty(Request["oid"]) && !string.IsNullOrEmpty(Request["deal"]))
                {
                    
                    

                    try
                    {
                        SqlHelper.ExecuteNonQuery("update MT_Order set o_IsDeal=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["deal"]) + " where o_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["oid"]));
                    }
                    catch
                    {
                    }
                    Response.Redirect(Request.UrlReferrer.ToString());
                    
                }


                if (Request["action"] == "del" && !string.IsNullOrEmpty(Request["oid"]))
                {



                    try
                    {
                        // Deletes the single MT_Order row with that o_ID; errors are ignored
                        // before the redirect.
                        SqlHelper.ExecuteNonQuery("delete from  MT_Order where o_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["oid"]));
                    }
                    catch
                    {
                    }
                    Response.Redirect(Request.UrlReferrer.ToString());

                }
                
            }

        }

        public void  BindData()
        {
            // The three queries all key on cartid. An exception in any of them skips the remaining
            // bindings, and the catch hides it.
            try
            {


                productlist.DataSource = SqlHelper.ExecuteDataSet(@"select * from MT_Order  where o_CartID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["cartid"]));
                productlist.DataBind();



                msg.Text = (string)SqlHelper.ExecuteScalar(@"select cart_OrderNo from MT_Cart where cart_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["cartid"]));


                info.DataSource = SqlHelper.ExecuteDataSet(@"select * from  MT_Cart where cart_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["cartid"]));
                info.DataBind();
            }
            catch { }

            

        }

        public void BindDataPZ()
        {

            try
            {
                // Casting a NULL note to string throws, and the catch then leaves the box empty.
                pz.Text = (string)SqlHelper.ExecuteScalar(@"select admindes from MT_Cart where cart_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["cartid"]));
                


            }
            catch { }


        }



        protected void Button1_Click(object sender, EventArgs e)
        {



            // The note goes in as an NText parameter; cartid is read from the query string, which
            // is still in the URL on postback.
            SqlParameter parm = new SqlParameter("@con", SqlDbType.NText);

            parm.Value = pz.Text;

            int rint = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_Cart set admindes=@con where cart_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(Request["cartid"]), parm);

            // Any count of zero or more, including 0 rows when no cart matches, reports success.
            if (rint > -1)
            {

                msgpz.Text = "订单批注提交成功！";

            }
            else
            {
                msgpz.Text= "订单批注提交失败！";
            }
        }

        public string GetPayWayName(string id)
        {

            string arrayStr = string.Empty;
            // An empty id returns an empty string without querying.
            if (!string.IsNullOrEmpty(id))
            {
                try
                {

                    arrayStr = (string)SqlHelper.ExecuteScalar(@"select  pay_Name  from MT_PayOnLine where pay_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(id));
                }
                catch { }
            }
            return arrayStr;
        }
        public string GetPayphydion(string id, string fa, string o_back)
        {

            string arrayStr = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {

                    arrayStr = (string)SqlHelper.ExecuteScalar(@"select phyname from MT_phydion where id=" + DalvoDor.TemplateAction.Util.GetStringToInt32(id));
                    // When fa converts to a positive number, the shipment number o_back is
                    // appended after the label "发货单号:".
                    if (DalvoDor.TemplateAction.Util.GetStringToInt32(fa) > 0)
                    {
                        arrayStr += "  发货单号:" + o_back;
                    }
                }
                catch { }
            }
            return arrayStr;
        }




        public string GetDeliveryName(string id, string o_phy)
        {

            string arrayStr = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {

                    // Only delivery rows with flag=1 are looked up; when none matches, the result
                    // stays empty or the cast fails into the catch.
                    arrayStr = (string)SqlHelper.ExecuteScalar(@"select dname  from MT_Delivery where id=" + DalvoDor.TemplateAction.Util.GetStringToInt32(id) + " and flag=1");

                  
                }
                catch { }
            }
            return arrayStr;
        }

        /// <summary>
        /// 发货状态
        /// </summary>
        public string getorder(string id)
        {
            string arrayStr = string.Empty;
            // Shipping status codes 0, 1 and 2 map to text; any other code returns an empty
            // string.
            if ((DalvoDor.TemplateAction.Util.GetStringToInt32(id)) == 0)
            {

                arrayStr = "还未发货";
            }
            else if ((DalvoDor.TemplateAction.Util.GetStringToInt32(id)) == 1)
            {

                arrayStr = "已发货，等待客户确认";
            }
            else if ((DalvoDor.TemplateAction.Util.GetStringToInt32(id)) == 2)
            {

                arrayStr = "客户已确认收到货";
            }

            return arrayStr;
        }
        /// <summary>
        /// 返回商品单价现价
        /// </summary>
        public string GetMoney(string _money)
        {
            // Returns the text unchanged, whether or not it parses as a decimal.
            string ss = _money;
            try
            {
                decimal xj = new decimal(0);
                xj = Convert.ToDecimal(_money);
            }
            catch
            {
            }
            return ss;


        }
    }


}
