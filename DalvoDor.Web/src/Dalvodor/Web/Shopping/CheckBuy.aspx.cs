/*
 * Runs the checkout page: it shows the cart with the member's grade discount, the payment and
 * delivery choices and the consignee fields, then saves the order. The cart lives in a "cart"
 * cookie whose decrypted text holds '&'-separated entries of "productId,quantity,specText".
 * Product rows are read from MT_Pro and packed into a string that Getpronum searches, and
 * BindDataCart, GetCartAmount and orderGo_Click each rebuild it. modiBtn_Click moves from the
 * entry panel to the confirmation panel. orderGo_Click then writes one MT_Cart header and one
 * MT_Order row per item, clears the cookie and redirects to BuyOrder.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.Model;
using DalvoDor.BLL;
using System.Text;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using System.Collections.Generic;
using DalvoDor.DBUtility;

using DalvoDor.Common;

namespace DalvoDor.Web.Shopping
{
    public partial class CheckBuy : System.Web.UI.Page
    {
        public bool _isOk = false;
        protected void Page_Load(object sender, EventArgs e)
        {

            // With no cart cookie the user goes back to the cart page; Response.Redirect ends the
            // request, so nothing below runs on any request, postback or not.
            if (string.IsNullOrEmpty(Util.GetCookie("cart")))
            {
                Response.Redirect("Cart.aspx");
            }
            if (!IsPostBack)
            {

                if (string.IsNullOrEmpty(Util.GetCookie("cart")))
                {
                    Response.Redirect("Cart.aspx");
                }
                // Client-side blur behaviour is attached only on the first render; postbacks keep
                // the controls as they were rendered.
                WebUtility.WebControlOnblur(email);
                WebUtility.WebControlOnblur(rname);
                WebUtility.WebControlOnblur(tel);
                WebUtility.WebControlOnblur(addr);
                // Both phone boxes get the pattern "[^0-9-]", which matches any character other
                // than a digit or a hyphen.
                Util.TextBoxOnblurClear(tel, "[^0-9-]");
                Util.TextBoxOnblurClear(tel2, "[^0-9-]");
                WebUtility.WebControlOnblur(post);
                // A user id cookie marks a member, whose profile and default address prefill the
                // fields. The inner cart test repeats the check already made above.
                if (!string.IsNullOrEmpty(Util.GetCookie("userid")))
                {

                    if (!string.IsNullOrEmpty(Util.GetCookie("cart")))
                    {
                        BindDataVip(Util.GetCookie("userid"));
                    }
                    else
                    {
                        Response.Redirect("Cart.aspx");
                    }
                }
                else
                {
                    // Guests get hidcar "0", the same value a member with no saved addresses gets.
                    // The save-address button is hidden because btnst_Click only works with a user
                    // id.
                    hidcar.Value = "0";
                    btnst.Visible = false;
                }
                // The three fragments are HTML strings placed into labels; they are built only on
                // the first load, and the click handlers rebuild only the cart.
                buyInfo.Text = BindDataCart();
                paytype.Text = BindDataPayType();
                lblpaypn.Text = BindDataDel();
            }
        }

        /// <summary>
        /// 获取收货地址
        /// </summary>
        /// <returns></returns>
        public string getred()
        {
            // Builds one radio button per saved address of the current member, valued with the
            // escdress id that modiBtn_Click later reads back from Request.Form["raddess"].
            StringBuilder sb = new StringBuilder();
            int ss = 0;
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                using (SqlDataReader rd = SqlHelper.ExecuteReader("select id,uphont,flag,uname,uades from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (rd.Read())
                    {
                        ss++;
                        // Column 2 is the flag, and flag 1 marks the member's default address, so
                        // that radio is rendered checked and preselected.
                        if (Util.GetStringToInt32(rd[2].ToString()) == 1)
                        {
                            sb.Append("<input onclick=\"getclose()\" checked=\"checked\"  id=\"Rad" + ss + "\" name=\"raddess\" value='" + rd[0].ToString() + "' type=\"radio\" /> 收货人：" + rd[3].ToString() + "&nbsp;&nbsp;地址：<span>" + rd[4].ToString() + "&nbsp;&nbsp;电话：" + Util.GetSomeString(rd[1].ToString(), 30) + "</span><br/>");
                        }
                        else
                        {
                            sb.Append("<input onclick=\"getclose()\"  id=\"Rad" + ss + "\" name=\"raddess\" type=\"radio\" value=\"" + rd[0].ToString() + "\"/> 收货人：" + rd[3].ToString() + "&nbsp;&nbsp;地址：<span>" + rd[4].ToString() + "&nbsp;&nbsp;电话：" + Util.GetSomeString(rd[1].ToString(), 30) + "</span><br/>");
                        }

                    }
                }
            }
            // ss counts the address rows; with none, or with no member id, hidcar is set to "0".
            if (ss == 0)
            {
                hidcar.Value = "0";
            }
            return sb.ToString();
        }

        /// <summary>
        /// 取支付类型
        /// </summary>
        /// <returns></returns>
        public string BindDataPayType()
        {
            // Lists each open payment method as a radio named "payid". Its value is the method's
            // name (column 1), not pay_ID, so orderGo_Click has to look the id up again by name.
            StringBuilder strTemp = new StringBuilder();
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader("select pay_ID,pay_Name,pay_MiaoShu from MT_PayOnLine where pay_IsOpen=1"))
                {
                    int int_Result = 0;
                    while (reader.Read())
                    {
                        strTemp.Append("<table border='0' cellpadding='0' cellspacing='0' align='center' width='100%' bgcolor='white' style='border:solid 1px #C5C5C5'>");
                        strTemp.Append("<tr><td height='5'></td></tr>");
                        strTemp.Append("<tr><td style='padding:2px 2px 2px 5px; color:#FF5A00;font-weight:bold'><input type='radio' name='payid' value='" + reader[1].ToString() + "'");
                        // Only the first row gets "checked", so the first open method is the
                        // preselected default.
                        if (int_Result == 0)
                        {
                            strTemp.Append("checked");
                        }
                        strTemp.Append(">&nbsp;" + reader[1].ToString() + "</td></tr>");
                        strTemp.Append("<tr><td style='padding:2px 2px 2px 15px'>" + reader[2].ToString() + "</td></tr>");
                        strTemp.Append("</table><br>");

                        int_Result = int_Result + 1;
                    }
                }
            }
            catch { }
            // Any exception is swallowed, so a failing query returns whatever markup was built
            // before it, possibly an empty string.
            return strTemp.ToString();
        }

        /// <summary>
        /// 取配送方式
        /// </summary>
        /// <returns></returns>
        public string BindDataDel()
        {
            // Lists each active delivery option as a radio named "deliid" valued with its id
            // (column 1) and labelled with dname (column 0); orderGo_Click stores the posted id as
            // is.
            StringBuilder strTemp = new StringBuilder();
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader("select dname,id,ddes from MT_Delivery where flag=1"))
                {
                    int int_Result = 0;
                    while (reader.Read())
                    {
                        strTemp.Append("<table border='0' cellpadding='0' cellspacing='0' align='center' width='100%' bgcolor='white' style='border:solid 1px #C5C5C5'>");
                        strTemp.Append("<tr><td height='5'></td></tr>");
                        strTemp.Append("<tr><td style='padding:2px 2px 2px 5px; color:#FF5A00;font-weight:bold'><input type='radio' name='deliid' value='" + reader[1].ToString() + "'");
                        // As with payment types, only the first delivery row is checked by
                        // default.
                        if (int_Result == 0)
                        {
                            strTemp.Append("checked");
                        }
                        strTemp.Append(">&nbsp;" + reader[0].ToString() + "</td></tr>");
                        strTemp.Append("<tr><td style='padding:2px 2px 2px 15px'>" + reader[2].ToString() + "</td></tr>");
                        strTemp.Append("</table><br>");

                        int_Result = int_Result + 1;
                    }
                }
            }
            catch { }
            return strTemp.ToString();
        }

        /// <summary>
        /// 如果登录  预填用户名 email TEL 等
        /// </summary>
        /// <param name="_uid"></param>
        public void BindDataVip(string _uid)
        {
            // The three queries run in order and later values overwrite earlier ones. Profile
            // fields come first, then the default address, then a row count; any exception leaves
            // whatever was filled so far.
            try
            {
                int jj = 0;
                // The profile query uses the _uid argument, while the two address queries read the
                // user id cookie again.
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 1  u_Name,u_Email,u_RName,u_Tel,u_Addr,u_Post,u_grade from MT_User where u_ID=" + Util.GetStringToInt32(_uid)))
                {
                    while (dr.Read())
                    {
                        email.Text = dr[1].ToString();
                        rname.Text = dr[2].ToString();
                        tel.Text = dr[3].ToString();
                        addr.Text = dr[4].ToString();
                        post.Text = dr[5].ToString();
                    }
                }
                // The default address (flag 1) overrides name, phone, address and email. The
                // postcode has no column here, so it stays as the profile value.
                using (SqlDataReader rd = SqlHelper.ExecuteReader("select id,uname,uphont,uades,uemail from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and flag=1"))
                {
                    while (rd.Read())
                    {
                        rname.Text = rd[1].ToString();
                        tel.Text = rd[2].ToString();
                        addr.Text = rd[3].ToString();
                        email.Text = rd[4].ToString();

                    }
                }
                // The rows are only counted, to tell whether the member has any saved address at
                // all.
                using (SqlDataReader rd = SqlHelper.ExecuteReader("select id,uphont,flag,uname,uades from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (rd.Read())
                    {
                        jj++;
                    }
                }
                if (jj == 0)
                {
                    hidcar.Value = "0";
                }
            }
            catch { }
        }

        /// <summary>
        /// 修改本单默认信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void modiBtn_Click(object sender, EventArgs e)
        {
            // raddess carries the chosen saved-address id. A value of 0 means the typed fields are
            // used, and these must first pass the page validators.
            if (Util.GetStringToInt32(Request.Form["raddess"]) == 0)
            {
                // On failed validation nothing changes and the entry panel stays visible.
                if (this.Page.IsValid)
                {
                    //--游客
                    if (string.IsNullOrEmpty(Util.GetCookie("userid")))
                    {
                        try
                        {
                            // Hides the entry panel, shows the confirmation panel and rebuilds the
                            // cart and consignee summary from the current textbox values.
                            userInfoPanel.Visible = false;
                            userBuyInfoPanel.Visible = true;
                            if (Util.GetCookie("cart") != null)
                            {
                                buyInfo.Text = BindDataCart();
                                userInfoList.Text = BindDataUserInfo();
                            }
                            else
                            {
                                Response.Redirect("Cart.aspx");
                            }
                        }
                        catch
                        {
                            alert.showAndGoClientScript("购物操作失败！异常情况！", "/", this.Page);
                        }
                    }
                    else
                    {
                        userInfoPanel.Visible = false;
                        userBuyInfoPanel.Visible = true;
                        if (Util.GetCookie("cart") != null)
                        {
                            buyInfo.Text = BindDataCart();
                            userInfoList.Text = BindDataUserInfo();
                        }
                        else
                        {
                            Response.Redirect("Cart.aspx");
                        }
                    }
                }
            }
            else
            {
                // The chosen address is loaded only if it belongs to the current member's id, and
                // it overwrites the textboxes before the summary is built. Validators are not
                // consulted on this branch.
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select id,uname,uphont,uades,uemail from escdress where id=" + Util.GetStringToInt32(Request.Form["raddess"]) + " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (dr.Read())
                    {
                        rname.Text = dr[1].ToString();
                        tel.Text = dr[2].ToString();
                        addr.Text = dr[3].ToString();
                        email.Text = dr[4].ToString();
                    }
                }
                //--游客
                if (string.IsNullOrEmpty(Util.GetCookie("userid")))
                {
                    try
                    {
                        userInfoPanel.Visible = false;
                        userBuyInfoPanel.Visible = true;
                        if (Util.GetCookie("cart") != null)
                        {
                            buyInfo.Text = BindDataCart();
                            userInfoList.Text = BindDataUserInfo();
                        }
                        else
                        {
                            Response.Redirect("Cart.aspx");
                        }
                    }
                    catch
                    {
                        alert.showAndGoClientScript("购物操作失败！异常情况！", "/", this.Page);
                    }
                }
                else
                {
                    userInfoPanel.Visible = false;
                    userBuyInfoPanel.Visible = true;
                    if (Util.GetCookie("cart") != null)
                    {
                        buyInfo.Text = BindDataCart();
                        userInfoList.Text = BindDataUserInfo();
                    }
                    else
                    {
                        Response.Redirect("Cart.aspx");
                    }
                }
            }
        }


        /// <summary>
        /// 购物清单
        /// </summary>
        /// <returns></returns>
        public string BindDataCart()
        {
            // Renders the cart as an HTML table of name, unit price, quantity and line total,
            // followed by a row with the grade discount and grand total. It returns an empty
            // string without a cart cookie.
            if (Util.GetCookie("cart") != null)
            {
                string getIds = Util.GetDecryptCookie("cart");

                StringBuilder sb = new StringBuilder();
                sb.Append("<table border=0 cellpadding=0   cellspacing=1 style='border:solid 0px #EFEFEF' ' bgcolor='#EDEDED' align=center width='100%'>");
                sb.Append("<tr><td height='1' colspan='7' bgcolor='#E6F2FB'></td></tr>");
                sb.Append("<tr   height='30'  style='font-weight:bold'bgcolor='#EDEDED' align='center'>");
                sb.Append("<td  style='width:50%'  >商品名称</td>");
                sb.Append("<td style='width:15%;' >商城价(元)</td>");
                sb.Append("<td  style='width:20%;' >购买数量</td>");
                sb.Append("<td style='width:15%;'>小计(元)</td>");
                sb.Append("</tr>");
                decimal pridTotal = 0;
                string totalstr = string.Empty;
                string imgpath = string.Empty;
                StringBuilder siid = new StringBuilder();
                // Collects the numeric product ids into a comma list, e.g. entries
                // "5,2,M|Red&9,1," give "5,9," and the trailing comma is trimmed for the IN
                // clause.
                foreach (string s in getIds.Split('&'))
                {
                    siid.Append(Util.GetStringToInt32(s.Split(',')[0]) + ",");
                }
                if (!string.IsNullOrEmpty(siid.ToString()))
                {

                    using (SqlDataReader reader = SqlHelper.ExecuteReader("select pro_id,pro_type,pro_vipprice,pro_picpath,proLiit,classID from MT_Pro where pro_id in (" + siid.ToString().TrimEnd(',') + ")"))
                    {
                        // The same builder is emptied and reused for the product rows
                        // "id<type<vipprice<picpath<proLiit<classID&", which Getpronum indexes by
                        // position.
                        siid.Remove(0, siid.ToString().Length);
                        while (reader.Read())
                        {
                            siid.Append(reader[0].ToString() + "<" + reader[1].ToString() + "<" + reader[2].ToString() + "<" + reader[3].ToString() + "<" + reader[4].ToString() + "<" + reader[5].ToString() + "&");
                        }
                    }
                    foreach (string pp in getIds.Split('&'))
                    {
                        // Entries whose quantity text is exactly "0" are left out of the table and
                        // the total.
                        if (pp.Split(',')[1] != "0")
                        {
                            sb.Append("<tr bgcolor='#FFFFFF' style='font-size:12px; height:60px; border-bottom:solid 1px #EFEFEF;' align='center' height='20'>");
                            // Line total = vipprice × quantity, e.g. 12.50 × 2 = 25.00, and it is
                            // added to pridTotal.
                            decimal sbp = Convert.ToDecimal(Getpronum(pp.Split(',')[0], siid.ToString(), 2));
                            decimal sbrice = sbp * (decimal)Util.GetStringToInt32(pp.Split(',')[1]);
                            // Products without a picture path get the fixed placeholder image.
                            if (!string.IsNullOrEmpty(Getpronum(pp.Split(',')[0], siid.ToString(), 3)))
                            {
                                imgpath = Getpronum(pp.Split(',')[0], siid.ToString(), 3);
                            }
                            else
                            {
                                imgpath = "/Skins/image/47-47.jpg";
                            }
                                pridTotal += sbrice;
                                // Field 1 (pro_type) serves as the title and shortened display
                                // name, and field 5 (classID) goes into the product link. The spec
                                // text has its '|' separators shown as commas.
                                sb.Append("<td style='text-align:left; '><span style='float:left;'><a title='" + Getpronum(pp.Split(',')[0], siid.ToString(), 1) + "' style='margin-left:5px;' href='../Product/ProInfo.aspx?id=" + pp.Split(',')[0] + "&classid=" + Getpronum(pp.Split(',')[0], siid.ToString(), 5) + "' target='parent'><img style='border:solid 1px #E6E6E6;' height=50 width=50 src='" + imgpath + "' /></a></span><span><a title='" + Getpronum(pp.Split(',')[0], siid.ToString(), 1) + "' href='../Product/ProInfo.aspx?id=" + pp.Split(',')[0] + "&classid=" + Getpronum(pp.Split(',')[0], siid.ToString(), 5) + "' target='parent'>" + Util.GetSomeString(Getpronum(pp.Split(',')[0], siid.ToString(), 1), 28) + "</a><br/><p style=\"margin-top:5px; margin-left:5px; color:#3366CC\">&nbsp;" + pp.Split(',')[2].Replace('|', ',') + "</p></span></td>");

                                sb.Append("<td>￥" + Getpronum(pp.Split(',')[0], siid.ToString(), 2) + "</td>");
                                sb.Append("<td style='color:red'>" + pp.Split(',')[1] + "</td>");
                                sb.Append("<td>￥" + sbrice.ToString() + "</td>");

                            sb.Append("</tr>");
                        }
                    }

                    // dgetvalue stays 0 for guests, which the message logic below treats as no
                    // discount.
                    decimal dgetvalue = 0;
                    //--默认游客
                    string dgetname = "游客";
                    string dvisivalue = string.Empty;
                    if (!string.IsNullOrEmpty(Util.GetCookie("userid")))
                    {
                        // nullif turns a zero gradetage into null and isnull turns null (no grade
                        // or zero rate) into 1, so the rate is never 0 for a member, and 1 means
                        // full price.
                        dgetvalue = Convert.ToDecimal(SqlHelper.ExecuteScalar("select top 1 isnull(nullif((select top 1 gradetage from MT_grade as g where u.u_grade=g.id),0),1) from MT_User as u where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))));

                        // The discounted total is rounded to two places, e.g. 28.00 × 0.9 gives
                        // "25.20", and is also kept in the hiddpridpic hidden field.
                        totalstr = "<font style='color:red'>￥" + Convert.ToDouble(pridTotal * dgetvalue).ToString("0.00") + "</font>";
                        hiddpridpic.Value = Convert.ToDouble(pridTotal * dgetvalue).ToString("0.00");

                        // For members the grade name replaces the default guest label in the
                        // summary row.
                        dgetname = Convert.ToString(SqlHelper.ExecuteScalar("select top 1 (select top 1 gradeName from MT_grade as g where u.u_grade=g.id) from MT_User as u where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))));
                    }
                    else
                    {
                        totalstr = "<font style='color:red'>￥" + pridTotal.ToString() + "</font>";
                    }
                    
                    sb.Append("<tr bgcolor='white'>");
                    // A rate of 1 (100) or a guest's 0 shows the no-discount text. Otherwise the
                    // rate times ten is shown, e.g. 0.85 becomes "8.5".
                    if (Convert.ToInt32(dgetvalue * 100) == 100 || Convert.ToInt32(dgetvalue * 100) == 0)
                    {
                        dvisivalue = "您现在无折扣优惠";
                    }
                    else
                    {                        
                        dvisivalue = "您现在享有" + Convert.ToDouble(dgetvalue * 10).ToString("0.0") + "折优惠";
                    }
                    sb.Append("<td colspan='5' align='right' height='22'><span>您是" + dgetname + "，" + dvisivalue + "</span>，&nbsp;总计:<font>" + totalstr + "</font>&nbsp;&nbsp;</td>");
                    sb.Append("</tr>");
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    sb.Append("</table>");
                    return sb.ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        public string Getpronum(string id, string temp, int no)
        {
            // Looks up field number `no` of the row whose first field equals id in a
            // "<"-separated, "&"-terminated row string; the first matching row wins.
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(temp))
            {
                foreach (string s in temp.Split('&'))
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        if (id == s.Split('<')[0])
                        {
                            // no must be below the row's field count (6 in the full rows, 3 in
                            // GetCartAmount's rows), or the index throws.
                            return s.Split('<')[no];
                        }
                    }
                }
            }
            // An empty id, an empty row string or no matching product all give an empty string.
            return "";
        }

        public string BindDataUserInfo()
        {
            // Builds the read-only consignee summary from whatever the textboxes hold at call
            // time, so callers fill them first. The values are concatenated into the markup as
            // typed.
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=0 cellpadding=0   cellspacing=1  align=center width='100%'>");
            sb.Append("<tr height='22'  bgcolor='#FCFCFC' >");

            sb.Append("<td>");
            sb.Append("收货人姓名： " + rname.Text);
            sb.Append("</td>");
            sb.Append("<td>");
            sb.Append("</td>");

            sb.Append("</tr>");
            sb.Append("<tr height='22' >");
            sb.Append("<td colspan='2'>");
            sb.Append("联系电话： " + tel.Text);
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr height='22'   bgcolor='#FCFCFC' >");
            sb.Append("<td colspan='2'>");
            sb.Append("联系电话2： " + tel2.Text);
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr height='22'  >");
            sb.Append("<td  colspan='2'> ");
            sb.Append("联系地址：" + addr.Text);
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr height='22'   bgcolor='#FCFCFC'  >");
            sb.Append("<td>");
            sb.Append("邮政编码：" + post.Text);
            sb.Append("</td>");
            sb.Append("<td>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr height='22'  >");
            sb.Append("<td colspan='2'>");
            sb.Append("电子邮箱： " + email.Text);
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr height='22'   bgcolor='#FCFCFC'   >");
            sb.Append("<td colspan='2'>");
            sb.Append("备注信息： ");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr height='22'    bgcolor='#FCFCFC'  >");
            sb.Append("<td colspan='2' style='word-break:break-all'>");
            sb.Append(telldes.Text);
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("</table>");
            return sb.ToString();
        }

        protected void orderGo_Click(object sender, EventArgs e)
        {
            // Places the order only when the cart cookie exists; otherwise it redirects to the
            // cart page.
            if (Util.GetCookie("cart") != null)
            {
                int getuid = 0;
                string getemail = Util.ClearUnSafeString(email.Text);
                string getrname = Util.ClearUnSafeString(rname.Text);
                string gettel = Util.ClearUnSafeString(tel.Text);
                string getaddr = Util.ClearUnSafeString(addr.Text);
                string getpostcode = Util.ClearUnSafeString(post.Text);
                string paytype = string.Empty;
                // payid posts the payment name rendered by BindDataPayType. Without it, the open
                // method with a fixed name is used, and Convert.ToString turns a missing row into
                // an empty string.
                if (string.IsNullOrEmpty(Request["payid"]))
                {
                    paytype = Convert.ToString(SqlHelper.ExecuteScalar("select top 1 pay_ID from MT_PayOnLine where  pay_Name='支付宝' and pay_IsOpen=1"));
                }
                else
                {
                    // ExecuteScalar returns null when no open method has the posted name, and
                    // calling ToString on that throws.
                    paytype = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select top 1 pay_ID from MT_PayOnLine where pay_Name=@pay_Name and pay_IsOpen=1  ", new SqlParameter[] { new SqlParameter("@pay_Name", Util.ClearUnSafeString(Request["payid"])) }).ToString();
                }


                // The delivery id is taken as posted; it stays empty when no delivery radio was
                // sent.
                string getdeliid = string.Empty;
                if (!string.IsNullOrEmpty(Request["deliid"]))
                {
                    getdeliid = Request["deliid"];
                }


                // Guests get an alert script that sends them to the login page with this URL as
                // return target. getuid stays 0, so nothing below is inserted.
                if (string.IsNullOrEmpty(Util.GetCookie("userid")))
                {
                    alert.showAndGoClientScript("提示：请登录后购买！", "/login/Login.html?url=" + Request.RawUrl.ToString(), this.Page);
                }
                else
                {
                    getuid = Util.GetStringToInt32(Util.GetCookie("userid"));
                }
                if (getuid != 0)
                {
                    // The header insert ends with SELECT @@IDENTITY, so the scalar result is the
                    // new cart_ID. The add date goes in as the server clock's text in the current
                    // culture.
                    string sql = "insert into MT_Cart(cart_UID,cart_Amount,cart_AddDate,cart_IsPay,cart_Des,isshou,isfa,payway,suser,stel,stel2,saddr,spost,semail,deliid,cart_UIDname)values(@cart_UID,@cart_Amount,'" + System.DateTime.Now.ToString() + "',0,@cart_Des,0,0,@payway,@suser,@stel,@stel2,@saddr,@spost,@semail,@deliid,@cart_UIDname);SELECT @@IDENTITY";
                    SqlParameter[] parms = new SqlParameter[]{
					new SqlParameter("@cart_UID",SqlDbType.Int),	
					new SqlParameter("@cart_Amount",SqlDbType.Decimal),	
					new SqlParameter("@cart_Des",SqlDbType.NText),	
					new SqlParameter("@payway",SqlDbType.Int),
					new SqlParameter("@suser",SqlDbType.NVarChar,50),
					new SqlParameter("@stel",SqlDbType.NVarChar,50),
					new SqlParameter("@stel2",SqlDbType.NVarChar,50),
					new SqlParameter("@saddr",SqlDbType.NVarChar,255),
					new SqlParameter("@spost",SqlDbType.NVarChar,50),
					new SqlParameter("@semail",SqlDbType.NVarChar,100),
					new SqlParameter("@deliid",SqlDbType.Int),
					new SqlParameter("@cart_UIDname",SqlDbType.NVarChar,50)};
                    parms[0].Value = getuid;
                    // The stored amount is recomputed from database prices and the grade rate by
                    // GetCartAmount; the hiddpridpic value is not read.
                    parms[1].Value = GetCartAmount(getuid);
                    
                    parms[2].Value = Util.ClearUnSafeString(telldes.Text);
                    // paytype and getdeliid feed Int parameters, so they have to hold numeric text
                    // by the time the command runs.
                    parms[3].Value = Util.ClearUnSafeString(paytype);
                    parms[4].Value = Util.ClearUnSafeString(rname.Text);
                    parms[5].Value = Util.ClearUnSafeString(tel.Text);
                    parms[6].Value = Util.ClearUnSafeString(tel2.Text);
                    parms[7].Value = Util.ClearUnSafeString(addr.Text);
                    parms[8].Value = Util.ClearUnSafeString(post.Text);
                    parms[9].Value = Util.ClearUnSafeString(email.Text);
                    parms[10].Value = Util.ClearUnSafeString(getdeliid);
                    parms[11].Value = Util.ClearUnSafeString(UsuWebData.GetUsername(getuid.ToString()));
                    int ocode = 0;
                    // TryParse leaves ocode at 0 when the scalar is not an integer, and then no
                    // order lines or redirect follow.
                    int.TryParse(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, parms).ToString(), out ocode);
                    if (ocode != 0)
                    {
                        // The order number is the current time as digits up to seconds, with the
                        // unpadded millisecond appended, e.g. millisecond 7 adds a single "7".
                        string ood = DateTime.Now.ToString("yyyyMMddhhmmss") + DateTime.Now.Millisecond.ToString();
                        try
                        {
                            // A failed order-number update is ignored and the order keeps going
                            // without cart_OrderNo.
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "update MT_Cart set cart_OrderNo='" + ood + "'  where cart_ID=" + ocode);
                        }
                        catch
                        {
                        }
                        //--订单详情
                        bool _isOk = true;
                        string getIds = Util.GetDecryptCookie("cart");
                        StringBuilder sb = new StringBuilder();
                        foreach (string s in getIds.Split('&'))
                        {
                            sb.Append(Util.GetStringToInt32(s.Split(',')[0]) + ",");
                        }
                    

                        // The product lookup is rebuilt exactly as in BindDataCart, so Getpronum
                        // field numbers mean the same here.
                        using (SqlDataReader reader = SqlHelper.ExecuteReader("select pro_id,pro_type,pro_vipprice,pro_picpath,proLiit,classID from MT_Pro where pro_id in (" + sb.ToString().TrimEnd(',') + ")"))
                        {
                            sb.Remove(0, sb.ToString().Length);
                            while (reader.Read())
                            {
                                sb.Append(reader[0].ToString() + "<" + reader[1].ToString() + "<" + reader[2].ToString() + "<" + reader[3].ToString() + "<" + reader[4].ToString() + "<" + reader[5].ToString() + "&");
                            }
                        }

                        foreach (string p in getIds.Split('&'))
                        {
                            if (p.Split(',')[1] != "0")
                            {
                                // Each item row stores the unit vipprice before the grade discount
                                // and the raw spec text with its '|' separators. Quantity-"0"
                                // entries are skipped as in the displayed cart.
                                string str = "insert into MT_Order(o_UID,o_CartID,o_PID,o_PName,o_PSum,o_PPrice,o_AddDate,o_IsDeal,o_typestu)values(@o_UID,@o_CartID,@o_PID,@o_PName,@o_PSum,@o_PPrice,getdate(),0,@o_typestu)";
                                SqlParameter[] parms1 = new SqlParameter[]{
					new SqlParameter("@o_UID",SqlDbType.Int),	
					new SqlParameter("@o_CartID",SqlDbType.Int),	
					new SqlParameter("@o_PID",SqlDbType.NVarChar,50),	
					new SqlParameter("@o_PName",SqlDbType.NVarChar,200),
					new SqlParameter("@o_PSum",SqlDbType.Int),
					new SqlParameter("@o_PPrice",SqlDbType.Decimal),
                    new SqlParameter("@o_typestu",SqlDbType.NVarChar,100)};
                                parms1[0].Value = getuid;
                                parms1[1].Value = ocode;
                                parms1[2].Value = p.Split(',')[0];
                                parms1[3].Value = Getpronum(p.Split(',')[0], sb.ToString(), 1);
                                parms1[4].Value = Util.GetStringToInt32(p.Split(',')[1]);
                                parms1[5].Value = Convert.ToDecimal(Getpronum(p.Split(',')[0], sb.ToString(), 2));
                                parms1[6].Value = p.Split(',')[2];
                                try
                                {
									SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, str, parms1);
                                }
                                catch
                                {
                                    // A failing item insert only clears the flag; the remaining
                                    // items are still attempted and the header row stays.
                                    _isOk = false;
                                }
                            }
                        }

                        // The cookie is cleared either way. Success passes the cart id, the
                        // URL-encoded payment name and the delivery id to BuyOrder.aspx, and
                        // failure passes only err=1.
                        if (_isOk)
                        {
                            Util.ClearCookie("cart");
                            Response.Redirect("BuyOrder.aspx?od=" + ocode + "&paytype=" + Server.UrlEncode(Request["payid"]) + "&deliid=" + getdeliid);
                        }
                        else
                        {
                            Util.ClearCookie("cart");
                            
                            Response.Redirect("BuyOrder.aspx?err=" + 1);
                        }
                    }
                }
            }
            else
            {
                Response.Redirect("Cart.aspx");
            }
        }

        private decimal GetCartAmount(int uid)
        {
            // Computes the payable amount for a member from the cookie's ids and quantities and
            // the current MT_Pro prices, then applies the same grade-rate query BindDataCart uses.
            string getIds = Util.GetDecryptCookie("cart");
            StringBuilder ids = new StringBuilder();
            foreach (string s in getIds.Split('&'))
            {
                ids.Append(Util.GetStringToInt32(s.Split(',')[0]) + ",");
            }
            StringBuilder rows = new StringBuilder();
            using (SqlDataReader reader = SqlHelper.ExecuteReader("select pro_id,pro_type,pro_vipprice from MT_Pro where pro_id in (" + ids.ToString().TrimEnd(',') + ")"))
            {
                while (reader.Read())
                {
                    rows.Append(reader[0].ToString() + "<" + reader[1].ToString() + "<" + reader[2].ToString() + "&");
                }
            }
            decimal total = 0;
            foreach (string pp in getIds.Split('&'))
            {
                if (pp.Split(',')[1] != "0")
                {
                    // A cart id with no product row gives an empty price string, which
                    // Convert.ToDecimal rejects with a FormatException. Example: 12.50 × 2 + 3.00
                    // × 1 = 28.00.
                    total += Convert.ToDecimal(Getpronum(pp.Split(',')[0], rows.ToString(), 2)) * (decimal)Util.GetStringToInt32(pp.Split(',')[1]);
                }
            }
            decimal rate = Convert.ToDecimal(SqlHelper.ExecuteScalar("select top 1 isnull(nullif((select top 1 gradetage from MT_grade as g where u.u_grade=g.id),0),1) from MT_User as u where u_ID=" + uid));
            // Rounding goes through a double formatted as "0.00", e.g. 28.00 × 0.9 = 25.20 is
            // returned as 25.20.
            return Convert.ToDecimal(Convert.ToDouble(total * rate).ToString("0.00"));
        }

        public decimal GetAllAmount()
        {
            // Reads each cookie entry's fields 3 and 4 as price and quantity and, for members,
            // multiplies by the grade rate, which is queried once per entry.
            decimal total = 0;
            if (Util.GetCookie("cart") != null)
            {
                try
                {
                    decimal total1 = 0;
                    decimal total2 = 0;
                    foreach (string s in Util.GetDecryptCookie("cart").Split('&'))
                    {
                        total2 = Convert.ToDecimal(s.Split(',')[3]) * Util.GetStringToInt32(s.Split(',')[4]);
                        if (!string.IsNullOrEmpty(Util.GetCookie("userid")))
                        {
                            decimal dd = Convert.ToDecimal(SqlHelper.ExecuteScalar("select top 1 isnull(nullif((select top 1 gradetage from MT_grade as g where u.u_grade=g.id),0),1) from MT_User as u where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))));
                            total2 = Convert.ToDecimal(s.Split(',')[3]) * Convert.ToInt32(s.Split(',')[4])*dd;
                        }
                        total1 = total1 + total2;
                    }
                    // total is assigned only after the whole loop, so any exception inside it
                    // leaves the result at 0.
                    total = total1;
                }
                catch
                {
                }
            }
            else
            {
                // Without a cart cookie the user is redirected and the method does not return
                // normally.
                Response.Redirect("Cart.aspx");
            }
            return total;
        }

        /// <summary>
        /// 把当前新输入的收货地址添加到目前仓库里面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnst_Click(object sender, EventArgs e)
        {
            // Saves the typed consignee as a new address of the logged-in member; it needs a name,
            // a phone and a positive user id, and otherwise does nothing.
            int result = 0;
            if (!string.IsNullOrEmpty(rname.Text) && !string.IsNullOrEmpty(tel.Text) && Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                // A member may hold at most 10 addresses; at 10 or more only a notice script is
                // registered.
                int addrcount = (int)SqlHelper.ExecuteScalar("select count(id) from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")));
                if (!(addrcount >= 10))
                {
                    string sql = "insert into escdress(uid,uname,uphont,uades,uemail,flag)values(@uid,@uname,@uphont,@uades,@uemail,@flag)";
                    SqlParameter[] parms = new SqlParameter[]{
					new SqlParameter("@uid",SqlDbType.Int),	
					new SqlParameter("@uname",SqlDbType.NVarChar,50),	
					new SqlParameter("@uphont",SqlDbType.NVarChar,50),	
					new SqlParameter("@uades",SqlDbType.NVarChar,255),
					new SqlParameter("@uemail",SqlDbType.NVarChar,100),
					new SqlParameter("@flag",SqlDbType.Int)};
                    parms[0].Value = Util.GetStringToInt32(Util.GetCookie("userid"));
                    parms[1].Value = Util.ClearUnSafeString(rname.Text);
                    parms[2].Value = Util.ClearUnSafeString(tel.Text);
                    parms[3].Value = Util.ClearUnSafeString(addr.Text);
                    parms[4].Value = Util.ClearUnSafeString(email.Text);
                    // addrcount is reused to count default addresses. The new row becomes the
                    // default (flag 1) only when the member has none yet, e.g. a first saved
                    // address.
                    addrcount=(int)SqlHelper.ExecuteScalar("select count(id) from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))+" and flag=1");
                    if (addrcount == 0)
                    {
                        parms[5].Value = 1;
                    }
                    else
                    {
                        parms[5].Value = 0;
                    }
                    // The insert stores name, phone, address and email; tel2 and the postcode are
                    // not saved. Every outcome registers its alert under the key "dokey", so one
                    // alert is emitted per request.
                    result = SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
                    if (result > 0)
                    {
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('保存收货地址成功')</script>");
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('保存收货地址失败')</script>");
                    }
                }
                else
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('温馨提示：您的有效收货地址已达最大10个数量！请删除后再添加')</script>");
                }
            }
        }
    }
}
