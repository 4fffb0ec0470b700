/*
 * Adds, edits or deletes rows of the MT_PayOnLine payment settings table. The query string chooses
 * the action: pay_ID with type=Edit loads a row into the form on the first request, pay_ID with
 * type=Del deletes that row and returns to the referring page, and no pay_ID leaves an empty add
 * form. On save, the drop-down value picks a fixed display name, and a count query stops the save
 * when a matching row already exists. Otherwise the row is updated or inserted with the parameters
 * from BuildPayParameters, and every outcome shows an alert that goes to PayType_Manage.aspx.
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
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.PayType
{
    public partial class PayType_Modi : PageBase
    {
        /// <summary>
        /// Heading word read by the markup; it switches to the edit wording once an existing row
        /// has been loaded.
        /// </summary>
        public string nsm = "添加";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
        	{

                // Request[...] searches the query string, form, cookies and server variables,
                // while type is read only from the query string.
                if ((!string.IsNullOrEmpty(Request["pay_ID"])) && (Page.Request.QueryString["type"] == "Edit"))
                {
                    updateBind();//修改

                    nsm = "修改";
              	}
                // Deletion happens on a plain request. delete() ends in Response.Redirect, which
                // ends the response, so no later page code runs.
                if (!string.IsNullOrEmpty(Request["pay_ID"]) && Request.QueryString["type"] =="Del")
                {
                    delete();    //删除
                }
            }
        }

        protected void btnSure_Click(object sender, EventArgs e)
        {
            string name=string.Empty;
            if (Page.IsValid)
            {
                try
                {
                    // Maps drop-down values 1, 2 and 3 to fixed names. Any other value leaves name
                    // empty, and the duplicate check below then looks for an empty pay_Name.
                    if (DropName.SelectedValue == "1")
                    {
                        name = "支付宝";
                    }
                    if (DropName.SelectedValue == "2")
                    {
                        name = "财付通";
                    }
                    if (DropName.SelectedValue == "3")
                    {
                        name = "网银在线";
                    }
                    //判断要添加的支付类型是否已经存在
                    int tl = int.Parse(SqlHelper.ExecuteScalar("select count(pay_ID) from MT_PayOnLine where paysele="+DropName.SelectedValue+" and pay_Name='"+name+"'").ToString());
                    // Only a count of 0 lets the save go ahead, and this check sits before the
                    // split between edit and add.
                    if (tl == 0)
                    {
                        string paytype = name;//支付类型
                        string interface_name = interfaceName.Text;
                        string account_id = txtID.Text.Trim();
                        string key = txtKey.Text.Trim();
                        string prentID = txtPrentID.Text.Trim();
                        string paypalemail=txtEmail.Text.Trim();
                        string currencytype = string.Empty;
                        // Builds the currency list by appending each checked item's value and a
                        // comma. For example, checked items A and B give 'A,B,' with a trailing
                        // comma, and updateBind splits this same text on commas to recheck the
                        // boxes.
                        for (int i = 0; i < chblHuoBi.Items.Count; i++)
                        {
                            if (chblHuoBi.Items[i].Selected == true)
                            {
                                currencytype = currencytype + chblHuoBi.Items[i].Value + ",";
                            }
                        }
                        string paydescription = txtDescription.Text.Trim();
                        // The open flag becomes 1 or 0 here, and BuildPayParameters sends it as
                        // text.
                        int ispayopen = chbopen.Checked ? 1 : 0;       
                        // Edit is chosen again from the query string on postback, so the form must
                        // post back to the URL that carried pay_ID and type=Edit.
                        if ((Page.Request["pay_ID"] != null) && (Page.Request["pay_ID"] != "") && (Page.Request.QueryString["type"] == "Edit") )
                        {
                            int id = Util.GetStringToInt32(Request["pay_ID"]);
                            // Only the row id is concatenated, after conversion to an integer;
                            // every edited value travels as a parameter.
                            string strSql = "update MT_PayOnLine set pay_Name=@pay_Name,pay_JieKou=@pay_JieKou,pay_ZhangHao=@pay_ZhangHao,pay_MiYao=@pay_MiYao,pay_PrentID=@pay_PrentID,pay_Email=@pay_Email,pay_ZhiChiHB="
                                         + "@pay_ZhiChiHB,pay_IsOpen=@pay_IsOpen,pay_MiaoShu=@pay_MiaoShu WHERE pay_ID=" + id;

                            int rowsAffected = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, strSql,
                                         BuildPayParameters(paytype, interface_name, account_id, key, prentID, paypalemail, currencytype, ispayopen, paydescription));
                            // Any non-negative row count passes this test, including 0 rows.
                            if (rowsAffected > -1)
                            {
                                alert.showAndGoClientScript("支付方式修改成功！", "PayType_Manage.aspx", Page);
                            }
                            else
                            {
                                alert.showAndGoClientScript("对不起，支付方式修改失败，请重试！", "PayType_Manage.aspx", Page);
                            }
                        }
                        else//add
                        {
                            // The insert lists the same nine columns, in the same order, as the
                            // parameters BuildPayParameters returns.
                            string strInsertSql = "INSERT INTO MT_PayOnLine(pay_Name,pay_JieKou,pay_ZhangHao,pay_MiYao,pay_PrentID,pay_Email,pay_ZhiChiHB,pay_IsOpen,pay_MiaoShu)";
                                          strInsertSql = strInsertSql + " VALUES(@pay_Name,@pay_JieKou,@pay_ZhangHao,@pay_MiYao,@pay_PrentID,@pay_Email,@pay_ZhiChiHB,@pay_IsOpen,@pay_MiaoShu)";
                           int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, strInsertSql,
                                          BuildPayParameters(paytype, interface_name, account_id, key, prentID, paypalemail, currencytype, ispayopen, paydescription));
                            if (result > -1)
                            {                                
                                    alert.showAndGoClientScript("支付方式添加成功！", "PayType_Manage.aspx", Page);
                            }
                            else
                            {
                                alert.showAndGoClientScript("对不起，支付方式添加失败，请重试！", "PayType_Manage.aspx", Page);
                    	    }
                        }
                    }
                    else
                    {
                        alert.showAndGoClientScript("对不起，支付方式添加失败,已有同样名称的支付方式了！", "PayType_Manage.aspx", Page);
                    }
                }
                catch
                {
                    alert.showAndGoClientScript("对不起，支付方式保存失败，请重试！", "PayType_Manage.aspx", Page);
                }
            }
        }

        /// <summary>
        /// 生成支付方式的参数
        /// </summary>
        private SqlParameter[] BuildPayParameters(string paytype, string interface_name, string account_id, string key, string prentID, string paypalemail, string currencytype, int ispayopen, string paydescription)
        {
            // Each parameter is built from a name and a value only, so its SQL type is inferred
            // from the .NET value. Every value here is a string, including the open flag, which is
            // passed as '1' or '0'. The names must match the placeholders in both the UPDATE and
            // INSERT statements above.
            SqlParameter[] ps ={
                  new SqlParameter("@pay_Name", paytype),
                  new SqlParameter("@pay_JieKou", interface_name),
                  new SqlParameter("@pay_ZhangHao", account_id),
                  new SqlParameter("@pay_MiYao", key),
                  new SqlParameter("@pay_PrentID", prentID),
                  new SqlParameter("@pay_Email", paypalemail),
                  new SqlParameter("@pay_ZhiChiHB", currencytype),
                  new SqlParameter("@pay_IsOpen", ispayopen.ToString()),
                  new SqlParameter("@pay_MiaoShu", paydescription)
                             };
            return ps;
        }

        /// <summary>
        /// 动态绑定支持货币复选框组
        /// </summary>
        /// <param name="jiekou">支付的接口类型</param>
        private void bindHuoBi(string jiekou)
        {
            //国际接口表
            string[] currencyInternational = new string[] { "人民币", "美元", "港币", "欧元", "英磅", "加拿大元", "澳元", "韩元", "新加波元", "日元" };
            //国内接口表
            string[] currencyInside = new string[] { "人民币" };
            //paypal 国内
            string[] currencyPayInside = new string[] { "人民币", "美元" };
            // Switches on the stored interface name. Each known name binds its own currency list
            // and fills the account, key, email and partner boxes with either empty text or
            // placeholder text. Only the first case also disables those four boxes. The
            // bank-transfer case leaves the currency list as it was, and an unknown name clears
            // it.
            switch (jiekou)
            {
                case "网币支付":
                    chblHuoBi.DataSource = currencyInternational;
                    chblHuoBi.DataBind();
                    txtID.Enabled = false;
                    txtKey.Enabled = false;
                    txtEmail.Enabled = false;
                    txtPrentID.Enabled = false;
                    txtID.Text = "不必填写";
                    txtKey.Text = "不必填写";
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text ="不必填写";
                    break;
                case "线下支付":
                    chblHuoBi.DataSource = currencyInternational;
                    chblHuoBi.DataBind();
                    txtID.Text = "不必填写";
                    txtKey.Text = "不必填写";
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text = "不必填写";
                    break;
                case "腾讯财付通":
                    chblHuoBi.DataSource = currencyInside;
                    chblHuoBi.DataBind();
                    txtID.Text = string.Empty;
                    txtKey.Text =string.Empty;
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text = "不必填写";
                    break;
                case "支付宝支付接口":
                    chblHuoBi.DataSource = currencyInside;
                    chblHuoBi.DataBind();
                    txtID.Text = string.Empty;
                    txtKey.Text = string.Empty;
                    txtPrentID.Text = string.Empty;
                    txtKey.Text = "不必填写";
                    break;
                case "网银支付接口(国内)":
                    chblHuoBi.DataSource = currencyPayInside;
                    chblHuoBi.DataBind();
                    txtID.Text = string.Empty;
                    txtKey.Text = string.Empty;
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text = "不必填写";
                    break;
                case "PayPal贝宝支付(国内)":
                    chblHuoBi.DataSource = currencyInside;
                    chblHuoBi.DataBind();
                    txtID.Text = string.Empty;
                    txtKey.Text = string.Empty;
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text = "不必填写";
                    break;
                case "PayPal贝宝支付(国外)":
                    chblHuoBi.DataSource = currencyPayInside;
                    chblHuoBi.DataBind();
                    txtID.Text = string.Empty;
                    txtKey.Text = string.Empty;
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text = "不必填写";
                    break;
                case "银行汇款":
                    txtID.Text = "无";
                    txtKey.Text = "无";
                    txtEmail.Text = "不必填写";
                    txtPrentID.Text = "不必填写";
                    break;
                default:
                    chblHuoBi.Items.Clear();
                    break;
            }
 
        }
        

        /// <summary>
        /// 修改数据绑定方法
        /// </summary>
        private void updateBind()
        {
            try
            {
                int payId = Util.GetStringToInt32(Request.QueryString["pay_ID"]);
                // The interface name is read first so bindHuoBi can create the currency checkboxes
                // before the saved currencies are matched against them. Binding also overwrites
                // several text boxes, which the lines below then refill from the row. A missing
                // row makes dt.Rows[0] throw, and the catch leaves the form partly filled.
                string jiekou = (string)SqlHelper.ExecuteScalar("select pay_JieKou from MT_PayOnLine where pay_ID=" + payId + "");
                bindHuoBi(jiekou);
                string strSql = "select pay_Name,pay_JieKou,pay_ZhangHao,pay_MiYao,pay_PrentID,pay_Email,pay_ZhiChiHB,pay_IsOpen,pay_MiaoShu from MT_PayOnLine where pay_ID=" + payId + "";
                DataTable dt = new DataTable();
                dt = SqlHelper.ExecuteDataSet(strSql).Tables[0];
                // Reverses the mapping in btnSure_Click: a stored name sets drop-down value 1, 2
                // or 3, and any other name leaves the drop-down unchanged.
                if (dt.Rows[0]["pay_Name"].ToString()=="支付宝")
                {
                    DropName.SelectedValue = "1";
                }
                if (dt.Rows[0]["pay_Name"].ToString()=="财付通")
                {
                    DropName.SelectedValue = "2";
                }
                if (dt.Rows[0]["pay_Name"].ToString()=="网银在线")

                {
                    DropName.SelectedValue = "3";
                }
                interfaceName.Text = dt.Rows[0]["pay_JieKou"].ToString();
                txtID.Text = dt.Rows[0]["pay_ZhangHao"].ToString();
                txtKey.Text = dt.Rows[0]["pay_MiYao"].ToString();
                txtPrentID.Text = dt.Rows[0]["pay_PrentID"].ToString();
                // The open box is checked only when the stored value reads exactly '1'.
                chbopen.Checked = (dt.Rows[0]["pay_IsOpen"].ToString() == "1" ? true : false);
                txtEmail.Text = dt.Rows[0]["pay_Email"].ToString();
                txtDescription.Text = dt.Rows[0]["pay_MiaoShu"].ToString();
                string huobi = dt.Rows[0]["pay_ZhiChiHB"].ToString();
                // Splits the stored comma list and ticks each checkbox whose value equals one
                // part. For example, 'A,B,' yields 'A', 'B' and an empty last part, which matches
                // no item.
                string[] huobiArray = huobi.Split(',');
                //绑定支持的货币布尔值
                for (int i = 0; i < chblHuoBi.Items.Count; i++)
                {
                    for (int j = 0; j < huobiArray.Length; j++)
                    {
                        if (chblHuoBi.Items[i].Value == huobiArray[j])
                        {
                            chblHuoBi.Items[i].Selected = true;
                        }
                    }
                }
            }
            catch { }
            // This line sits outside the try, so the button shows edit wording whether or not
            // loading succeeded.
            btnSure.Text = "修改";
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        private void delete()
        {
            try
            {
                int payId = Util.GetStringToInt32(Request.QueryString["pay_ID"]);
                string strSql = "delete from MT_PayOnLine where pay_ID=" + payId + "";
                SqlHelper.ExecuteNonQuery(strSql);
            }
            catch { }
            // The browser returns to the referring page whether or not the delete succeeded,
            // because any error is swallowed above; this needs a referrer on the request.
            Response.Redirect(Request.UrlReferrer.ToString());
        }
        /// <summary>
        /// Does nothing. ServerValidateEventArgs starts with IsValid true, so this validator never
        /// makes Page.IsValid false.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }
	}
}
