/*
 * Handles the payment service's notification for an order. It reads the merchant key from the
 * payment settings, and the tenpay PayResponseHandler checks the request signature with that key.
 * The payment is accepted only when the result code is 0 and the paid amount in cents equals the
 * cart amount times 100. An accepted order is marked paid and its user's score is credited, then
 * the handler renders a page that moves the browser to show.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using tenpay;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.tenpay
{
    public partial class paynotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.Config siteconfig = new BLL.Config();
            Model.Config siteset = siteconfig.GetConfig(1);

            string tenpaykey = string.Empty;
            // If several rows match, the loop keeps the key from the last row read. The key comes
            // from pay_ZhangHao, the second column; with no rows, the key stays empty.
            string strSql = "SELECT pay_PrentID,pay_ZhangHao FROM MT_PayOnLine where pay_Name='财付通' ";
            SqlDataReader rdr;
            try
            {
                rdr = DBUtility.SqlHelper.ExecuteReader(strSql);
                using (rdr)
                {
                    while (rdr.Read())
                    {
                        tenpaykey = rdr[1].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write("查询财付通时出错！" + ex.Message);
                return;

            }

            //创建PayResponseHandler实例
            PayResponseHandler resHandler = new PayResponseHandler(Context);

            //设置密钥
            resHandler.setKey(tenpaykey);

            //判断签名是否合法
            if (resHandler.isTenpaySign())
            {
                //交易单号
                string transaction_id = resHandler.getParameter("transaction_id");

                //商户订单号
                string sp_billno = resHandler.getParameter("sp_billno");

                //金额,以分为单位
                string total_fee = resHandler.getParameter("total_fee");

                //支付结果
                string pay_result = resHandler.getParameter("pay_result");

                // Amounts are compared in cents: a cart amount of 12.50 becomes 1250 and must
                // equal total_fee exactly. An order with no cart row gives a null scalar, which
                // Convert.ToDecimal turns into 0.
                if ("0".Equals(pay_result) && Convert.ToDecimal(DBUtility.SqlHelper.ExecuteScalar("select cart_Amount from MT_Cart where cart_OrderNo=@OrderNo", new SqlParameter("@OrderNo", sp_billno))) * 100 == Util.GetStringToDecimal(total_fee))
                {
                    //------------------------------
                    //处理业务开始
                    //------------------------------

                    string strUpdateSql = "update MT_Cart set cart_IsPay=1 where cart_OrderNo=@OrderNo and cart_IsPay=0";
                    // The update only touches unpaid rows. A repeated notification for an order
                    // already marked paid therefore gets 0 here, the score credit below is
                    // skipped, and the show page still renders.
                    int paid = DBUtility.SqlHelper.ExecuteNonQuery(DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, strUpdateSql,
                        new SqlParameter[] { new SqlParameter("@OrderNo", sp_billno) });
                    // Called before the credit loop, which reads SystemLable.webmoneyper and calls
                    // SystemLable.Getmoneytype.
                    SystemLable.GetSysInfo();
                    System.Data.DataSet cartSet = DBUtility.SqlHelper.ExecuteDataSet(DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text,
                        "select cart_Amount,cart_UID from MT_Cart where cart_OrderNo=@OrderNo",
                        new SqlParameter[] { new SqlParameter("@OrderNo", sp_billno) });
                    foreach (System.Data.DataRow cartRow in cartSet.Tables[0].Rows)
                    {
                        if (paid > 0)
                        {
                            // Each cart row for the order adds its converted amount to the owning
                            // user's score. The user id is converted to an integer before it is
                            // concatenated into the SQL.
                            DBUtility.SqlHelper.ExecuteNonQuery("update MT_User set score=score+" + SystemLable.Getmoneytype(Convert.ToDouble(cartRow[0]), SystemLable.webmoneyper) + " where u_ID=" + Util.GetStringToInt32(cartRow[1].ToString()) + "");
                        }
                            
                    }
                    //调用doShow, 打印meta值跳转, 2秒后到include_page_url产生的地址,如果不使用doShow，则printHttpHead后台跳转到RedirectUrl
                    resHandler.doShow("http://" + siteset.WebUrl + "/tenpay/show.aspx");
                }
                else
                {
                    Response.Write("支付失败");
                }
            }
            else
            {
                Response.Write("认证签名失败");
            }
        }

        
        /// <summary>
        /// Runs the empty designer hook before the base page initialisation.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            
        }
        
    }
}
