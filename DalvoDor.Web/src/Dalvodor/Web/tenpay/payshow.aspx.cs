/*
 * Handles the payment return for Tenpay. Only when GetPayValueFromUrl returns true, Retcode is 0
 * and Status is 3 are the order's unpaid cart rows marked as paid. If that update changes at least
 * one row, each cart row of the order adds a converted amount to its user's score. Every outcome
 * ends by passing a message and "/" to Show_Msg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace DalvoDor.Web.tenpay
{
    public class payshow : System.Web.UI.Page
    {
        protected HtmlForm Form1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            string str = string.Empty;
            TemplateAction.Md5Pay md5Pay = new TemplateAction.Md5Pay();
            string sql = string.Empty;
            // str is passed by ref, and every branch below sets it again before it is shown.
            if (md5Pay.GetPayValueFromUrl(Request.QueryString, ref str))
            {
                if (md5Pay.Retcode == 0)
                {
                    if (int.Parse(md5Pay.Status) == 3)
                    {
                        string orderNo = TemplateAction.Util.ClearUnSafeString(md5Pay.Mch_vno) ?? string.Empty;
                        // The cart_IsPay=0 condition means a repeated return for an order that is
                        // already paid changes no rows. paid is then 0, so no score is credited a
                        // second time.
                        sql = "update MT_Cart set cart_IsPay=1 where cart_OrderNo=@cart_OrderNo and cart_IsPay=0";
                        int paid = DBUtility.SqlHelper.ExecuteNonQuery(DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, new SqlParameter[] { new SqlParameter("@cart_OrderNo", orderNo) });
                        str = "支付成功";
                        // GetSysInfo runs before Getmoneytype and webmoneyper are used below.
                        TemplateAction.SystemLable.GetSysInfo();
                        using (SqlDataReader sdr = DBUtility.SqlHelper.ExecuteReader(DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select cart_Amount,cart_UID from MT_Cart where cart_OrderNo=@cart_OrderNo", new SqlParameter[] { new SqlParameter("@cart_OrderNo", orderNo) }))
                        {
                            // paid > 0 is tested first, so no row is read or credited when the
                            // update changed nothing. Otherwise each cart row of the order adds
                            // its own converted amount to its user's score.
                            while (paid > 0 && sdr.Read())
                            {
                                DBUtility.SqlHelper.ExecuteNonQuery("update MT_User set score=score+" + TemplateAction.SystemLable.Getmoneytype(Convert.ToDouble(sdr[0]), TemplateAction.SystemLable.webmoneyper) + " where u_ID=" + TemplateAction.Util.GetStringToInt32(sdr[1].ToString()));
                            }
                        }
                    }
                    else
                    {
                        str = "异常错误";
                    }
                }
                else
                {
                    str = "支付失败";
                }
            }
            else
            {
                str = "认证签名失败";
            }
            TemplateAction.webconfigpage.Show_Msg(str, "/");
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches Page_Load to the Load event before the base OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
