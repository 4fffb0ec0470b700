/*
 * Handles a payment notification. The merchant key comes from the MT_PayOnLine row for this
 * gateway, and the notification fields are read from the request. The result is accepted only if
 * the MD5 of order number, status, amount, currency and key matches v_md5str and the stored
 * cart_Amount equals v_amount. Status "20" then marks the cart paid and writes "success", and
 * status "30" writes "fail".
 */
using System;
using System.Web;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using cn.com.chinabank.CBSecurity;


namespace DalvoDor.Web.chinabank
{
    public class Receive : System.Web.UI.Page
    {
        /// <summary>
        /// 订单号
        /// </summary>
        protected string v_oid;

        /// <summary>
        /// 支付状态
        /// </summary>
        protected string v_pstatus;

        /// <summary>
        /// 支付方式,value目前取值规则：
        /// 法币支付，值为两位字母，例如：CC，DC，PP，IO，NP，NT，QP，SQ, CH；
        /// 金币支付，值为三位字母，例如：UNN，UCN，UWN ，UNC ，UCC， UWC ， UNW ，UCW ， UWW ；
        /// 周易及扬州代理商支付，值为 PC ，GP， GC。
        /// </summary>
        protected string v_pstring;

        /// <summary>
        /// 支付银行代码，如果为信用卡支付，值为BOCB2C，CMBCHINA，CCB，ICBC意义同v_pstring
        /// </summary>
        protected string v_pmode;

        /// <summary>
        /// 支付结果校验值，由MD5（订单编号+支付状态+订单金额+订币种+密钥）生成，用于商户校验
        /// </summary>
        protected string v_md5info;

        /// <summary>
        /// 订单金额
        /// </summary>
        protected string v_amount;

        /// <summary>
        /// 币种
        /// </summary>
        protected string v_moneytype;

        /// <summary>
        /// remark1
        /// </summary>
        protected string remark1;

        /// <summary>
        /// remark2。如果客户通过银行，邮局汇款， 银联卡，电话支付方式进行支付，则返回的备注2参数， 必须等于原来订单里面填的备注2参数， 此参数不变！不然可能会在上传对账文件里造成对 账不成功！
        /// </summary>
        protected string remark2;

        protected string v_md5str;


        /// <summary>
        /// 支付结果
        /// </summary>
        protected string status_msg;

        //处理标识
        protected string falg;
        //用户ID
        protected string userid;

        //保存到数据库的SQL语句
        public string sql = string.Empty;


        private void Page_Load(object sender, EventArgs e)
        {
            string pMiYao = string.Empty;
            string pZhangHao = string.Empty;
            // If several rows match, the last row read supplies the key and the account.
            string sqlStr = "SELECT * FROM MT_PayOnLine where pay_Name='网银在线'";
            try
            {
                using (SqlDataReader sreader = SqlHelper.ExecuteReader(sqlStr))
                {
                    while (sreader.Read())
                    {
                        pMiYao = sreader["pay_MiYao"].ToString();
                        pZhangHao = sreader["pay_ZhangHao"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // A failed lookup writes an error message and returns before any request fields
                // are read.
                Response.Write("查询网银信息时出错！");
                return;
            }


           
            //调用SDK的Util类，验证接收明文数据的方法
            string v_mac = pMiYao;
            v_oid = Request["v_oid"];
            v_pstatus = Request["v_pstatus"];
            v_pstring = Request["v_pstring"];
            v_pmode = Request["v_pmode"];
            v_md5str = Request["v_md5str"];
            v_amount = Request["v_amount"];
            v_moneytype = Request["v_moneytype"];
            remark1 = Request["remark1"];
            remark2 = Request["remark2"];
            // The fields are joined in the same order the v_md5info comment describes: order
            // number, status, amount, currency, key.
            string ComePlain = v_oid + v_pstatus + v_amount + v_moneytype + v_mac;
            // Because && short-circuits, the order amount is queried only when the signature
            // matches. Amounts are compared as decimals, so "100" and "100.00" count as equal.
            bool flag = MD5Util.verifyMD5(ComePlain, v_md5str) && Convert.ToDecimal(SqlHelper.ExecuteScalar("select cart_Amount from MT_Cart where cart_OrderNo=@cart_OrderNo", new SqlParameter("@cart_OrderNo", v_oid ?? string.Empty))) == Util.GetStringToDecimal(v_amount);

            if (flag == true)
            {
                status_msg = "ok";
                // A verified notice with a status other than "20" or "30" sets status_msg but
                // writes nothing to the response.
                if (v_pstatus.Equals("20"))
                {
                    // Single quotes in the order number are doubled before it goes into the
                    // literal.
                    sql = "update MT_Cart set cart_IsPay=1 where cart_OrderNo='" + v_oid.Replace("'", "''") + "'";
                    SqlHelper.ExecuteNonQuery(sql);
                    Response.Write("success");

                }
                else if (v_pstatus.Equals("30"))
                {
                    Response.Write("fail");

                }
            }
            else
            {
                status_msg = "error";
            }
        }
    }
}
