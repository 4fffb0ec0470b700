/*
 * Shows the shopping cart and updates it from the request. Page_Load turns off caching, reads the
 * signed-in name, cleans the request values, and then either clears the cart or hands the values
 * to BuyBindData. BuyBindData reads the decrypted "cart" cookie, which is a '&'-separated list of
 * "id,quantity,type" entries. It applies an add, a removal or new quantities, then joins the
 * entries with product rows from MT_Pro to build the HTML table in myCart. Finally it writes the
 * cart back to the cookie and adds up the quantities in temp. Getpronum and Getuseradmin are
 * helpers for building that table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using DalvoDor.Web.controls;
using System.Text;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.User
{
    public partial class UserCart : PageBases
    {
        /// <summary>
        /// Holds the cart's whole HTML form, built at the end of BuyBindData.
        /// </summary>
        public string myCart = string.Empty;
        public string username = string.Empty;
        private string typename=string.Empty;
        /// <summary>
        /// The total number of items in the cart, summed over every entry's quantity at the end of
        /// BuyBindData; 0 when the cart is empty or an entry is malformed.
        /// </summary>
        public int temp = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // These headers make the browser fetch the cart again on every visit instead of
            // showing a copy from its cache; the absolute expiry is set one second in the past.
            Response.AddHeader("Pragma", "No-Cache");
            Response.Buffer = true;

            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);

            Response.Expires = 0;

            Response.CacheControl = "no-cache";
            
            // The name is read only when the userid cookie converts to a number above zero.
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }

           
           
            //批量购买一样数量的产品
            string newSums = Request["newsum"];
            if (!string.IsNullOrEmpty(newSums))
                newSums = Util.ClearUnSafeString(newSums);

            string pb = string.Empty;
            // proid is used when it is present; productID is only the fallback, and it is cleaned
            // below.
            if (!string.IsNullOrEmpty(Request["proid"]))
            {
                pb = Util.ClearUnSafeString(Request["proid"]);
            }
            else
            {
                pb = Request["productID"];
            }
            if (!string.IsNullOrEmpty(pb))
                pb = Util.ClearUnSafeString(pb);

            string pn = Server.UrlDecode(Request["productName"]);
            if (!string.IsNullOrEmpty(pn))
                pn = Util.ClearUnSafeString(pn);

            // typeid becomes the third field of a new cart entry; a trailing '|' is trimmed, so
            // "A|B|" is stored as "A|B".
            typename = Server.UrlDecode(Request["typeid"]);
            if (!string.IsNullOrEmpty(typename))
            {
                typename = Util.ClearUnSafeString(typename).TrimEnd('|');
            }

            // The quantity is passed through the int conversion and turned back into text; it
            // becomes "1" when it is missing or when the conversion throws.
            string ps = Request["productSum"];
            if (!string.IsNullOrEmpty(ps))
            {
                ps = Util.ClearUnSafeString(ps);
                try
                {
                    int x = Util.GetStringToInt32(ps);
                    ps = x.ToString();
                }
                catch
                {
                    ps = "1";
                }
            }
            else
                ps = "1";

            string pp = Request["productVipPrice"];
            if (!string.IsNullOrEmpty(pp))
                pp = Util.ClearUnSafeString(pp);

            string btn = Request["buyBtn"];
            if (!string.IsNullOrEmpty(btn))
                btn = Util.ClearUnSafeString(btn);

            string pd = Request["pd"];
            if (!string.IsNullOrEmpty(pd))
                pd = Util.ClearUnSafeString(pd);

            string brand = Request["brand"];
            if (!string.IsNullOrEmpty(brand))
                brand = Util.ClearUnSafeString(brand);

            string buytype = string.Empty;

            // all=del empties the cart cookie and reloads the page, so BuyBindData does not run
            // for that request.
            if (Request["all"] == "del")
            {
                Util.ClearCookie("cart");
                Response.Redirect("UserCart.aspx");
            }
            else
            {
                BuyBindData(pb, ps, btn, newSums, pd,typename);
            }



        }

        /// <summary>
        /// _pid adds a product, _pd removes one "id,type" entry, and _newsum replaces every
        /// quantity. titletype is the type stored with a newly added entry. All of these act on the
        /// cart read from the cookie.
        /// </summary>
        public void BuyBindData(string _pid, string _psum, string _buybtn, string _newsum, string _pd, string titletype)
        {
            //当前cookie
            string strCart = Util.GetDecryptCookie("cart");
            // tempcart is the cart that gets shown and saved; it starts as the current cart, so a
            // request with no cart values leaves the cart unchanged.
            string tempcart = strCart;

            int intpid = 0;
            //加入购物车
            if (!string.IsNullOrEmpty(_pid))
            {
                intpid = Util.GetStringToInt32(_pid);
                bool chectnu = false;

                //购物车为空
                if (string.IsNullOrEmpty(strCart))
                {
                    tempcart = _pid + "," + _psum + "," + titletype;
                }
                else
                {
                    // An existing entry is matched by product id alone, whatever its type.
                    foreach (string tempv in strCart.Split('&'))
                    {
                        if (tempv.Split(',')[0].ToString() == _pid)
                        {
                            chectnu = true;
                            break;
                        }
                    }


                    //分割购物车    查询购物车是否有该商品，如果有。商品数量累加
                    if (chectnu)
                    {
                        string tstrCart = string.Empty;
                        int cartsum = 0;

                        System.Text.StringBuilder cartstring = new System.Text.StringBuilder();

                        foreach (string tempv in strCart.Split('&'))
                        {
                            if (tempv.Split(',')[0].ToString() == _pid)
                            {
                                // The new quantity is added to the stored one, e.g. 2 already in
                                // the cart plus 3 more gives 5.
                                cartsum = Util.GetStringToInt32(_psum) + Util.GetStringToInt32(tempv.Split(',')[1]);

                                //判断商品是否到达库存。
                                int Stock = Convert.ToInt32(DalvoDor.DBUtility.SqlHelper.ExecuteScalar("select top 1 proLiit from MT_Pro where pro_id=" + Util.GetStringToInt32(tempv.Split(',')[0])));
                                // A limit of zero or less counts as 999. This includes the case
                                // where no row is found, because Convert.ToInt32 turns null into
                                // 0.
                                if (Stock <= 0)
                                {
                                    Stock = 999;
                                }

                                // The quantity is capped at the limit: with a limit of 4, the 5
                                // above is saved as 4. The entry keeps its existing type, not
                                // titletype.
                                if (cartsum > Stock)
                                {
                                    cartstring.Append("&" + tempv.Split(',')[0] + "," + Stock + "," + tempv.Split(',')[2] + "");
                                }
                                else
                                {
                                    cartstring.Append("&" + tempv.Split(',')[0] + "," + cartsum + "," + tempv.Split(',')[2] + "");
                                }

                            }
                            else
                            {
                                cartstring.Append("&" + tempv);
                            }
                        }

                        tstrCart = cartstring.ToString();
                        // Drops the '&' that the loop puts in front of the first entry.
                        if (tstrCart.Length >= 2)
                        {
                            tstrCart = tstrCart.Substring(1);
                        }
                        tempcart = tstrCart;

                    }
                    else
                    {
                        // strCart is updated too, so a later step in this request works on the
                        // cart that includes the new entry.
                        tempcart = strCart + "&" + _pid + "," + _psum + "," + titletype;
                        strCart = tempcart;
                    }
                }


            }
            //购物车中删除某一件产品种类

            if (!string.IsNullOrEmpty(_pd))
            {

                string tstrCart = string.Empty;
                System.Text.StringBuilder cartstring = new System.Text.StringBuilder();
                foreach (string tempv in strCart.Split('&'))
                {
                    // _pd is "id,type", as built by each row's delete link, and only the entry
                    // that matches both fields is skipped. The filter reads strCart, not tempcart.
                    if (tempv.Split(',')[0] == _pd.Split(',')[0] && tempv.Split(',')[2] == _pd.Split(',')[1])
                    {
                        continue;
                    }
                    else
                    {
                        cartstring.Append("&" + tempv);
                    }
                }

                // Trims stray separators; when nothing is left, the cart becomes empty.
                string t = cartstring.ToString().TrimEnd('&').TrimStart('&');
                if (string.IsNullOrEmpty(t))
                {
                    tempcart = string.Empty;
                }
                else
                {
                    tempcart = t;
                }

            }

            //当购物车中产品的数量改变时
            if (!string.IsNullOrEmpty(_newsum))
            {
                try
                {
                    if (!string.IsNullOrEmpty(strCart))
                    {
                        //过滤掉所有的作为字符用作判断的标志
                        System.Text.StringBuilder cartstring = new System.Text.StringBuilder();
                        // This local variable hides the temp field; the field is updated at the
                        // end of the method through this.temp.
                        int temp = strCart.Split('&').Length;
                        for (int i = 0; i < temp; i++)
                        {
                            cartstring.Append(strCart.Split('&')[i].Split(',')[0] + "," + Util.GetStringToInt32(_newsum.Split(',')[i].ToString()) + "," + strCart.Split('&')[i].Split(',')[2] + "");
                            if (i != temp - 1)
                            {
                                cartstring.Append("&");
                            }
                        }
                        tempcart = cartstring.ToString();
                    }
                }
                catch
                {
                }
            }
            #region
            //购物车------不带广告的
            StringBuilder CartStr = new StringBuilder();
            // The form posts back to /Shopping/Cart.aspx, carrying the newsum inputs of every row.
            CartStr.Append("<form name='buyForm' method='post' action='/Shopping/Cart.aspx'>");
            CartStr.Append("<table border=0 cellpadding=0   cellspacing=1 style='border:solid 0px #EFEFEF' bgcolor='#DEDEDE' align=center style=' font-size:12px' width='100%'>");
            CartStr.Append("<tr style=' font-size:12px;font-weight:bold;'  height='35' bgcolor='#EDEDED' align='center'>");
            CartStr.Append("<td  style='width:40%'  >商品名称</td>");
            CartStr.Append("<td style='width:15%;' >商城价(元)</td>");
            CartStr.Append("<td  style='width:20%;' >购买数量</td>");
            CartStr.Append("<td style='width:10%;'>小计(元)</td>");
            CartStr.Append("<td  width='15%' >删 除</td>");
            CartStr.Append("</tr>");

            int temps = 0;
            if (!string.IsNullOrEmpty(tempcart))
            {
                decimal intTotalsum = 0;
                string totalstr = string.Empty;

                StringBuilder tempid = new StringBuilder();

                foreach (string tempv in tempcart.Split('&'))
                {
                    // Collects the ids as numbers for the IN list of the query below.
                    tempid.Append(Util.GetStringToInt32(tempv.Split(',')[0]) + ",");
                }

                if (!string.IsNullOrEmpty(tempid.ToString()))
                {

                    using (SqlDataReader Info = DalvoDor.DBUtility.SqlHelper.ExecuteReader("select pro_id,pro_type,pro_vipprice,pro_picpath,proLiit,classID from MT_Pro where pro_id in (" + tempid.ToString().TrimEnd(',') + ")"))
                    {
                        // tempid is reused: it is emptied and refilled with one
                        // "pro_id<pro_type<pro_vipprice<pro_picpath<proLiit<classID&" record per
                        // product, which Getpronum looks up by field number.
                        tempid.Remove(0, tempid.ToString().Length);
                        while (Info.Read())
                        {
                            tempid.Append(Info[0].ToString() + "<" + Info[1].ToString() + "<" + Info[2].ToString() + "<" + Info[3].ToString() + "<" + Info[4].ToString() + "<" + Info[5].ToString() + "" + "&");
                        }
                    }

                    //计算小计
                    decimal tempshow = 0;
                    string tempsum = string.Empty;
                    string imgpath = string.Empty;
                    foreach (string tempv in tempcart.Split('&'))
                    {

                        CartStr.Append("<tr style=' font-size:12px; height:60px;border-bottom:solid 1px #EFEFEF;' bgcolor='#FFFFFF' align='center'>");
                        // The subtotal is field 2, the price, times the entry's quantity, e.g.
                        // 12.50 × 3 gives 37.50.
                        tempshow = Util.GetStringToDecimal(Getpronum(tempv.Split(',')[0], tempid.ToString(), 2)) * Convert.ToInt32(tempv.Split(',')[1]);

                        if (!string.IsNullOrEmpty(Getpronum(tempv.Split(',')[0], tempid.ToString(), 3)))
                        {
                            imgpath = Getpronum(tempv.Split(',')[0], tempid.ToString(), 3);
                        }
                        else
                        {
                            // Products that have no picture path show this default image.
                            imgpath = "/Skins/image/47-47.jpg";
                        }

                        intTotalsum += tempshow;
                        // Field 1 is shown as the product's title; the visible text goes through
                        // Util.GetSomeString with 17, and field 5 goes into the link as classid.
                        CartStr.Append("<td style='text-align:left; '><span style='float:left;'><a title='" + Getpronum(tempv.Split(',')[0], tempid.ToString(), 1) + "' style='margin-left:5px;' href='../Product/ProInfo.aspx?id=" + tempv.Split(',')[0] + "&classid=" + Getpronum(tempv.Split(',')[0], tempid.ToString(), 5) + "' target='parent'>&nbsp;<img  height=50 width=50 src='" + imgpath + "' /></a></span><span style='line-height:20px; ' ><a title='" + Getpronum(tempv.Split(',')[0], tempid.ToString(), 1) + "' style='margin-left:5px;' href='../Product/ProInfo.aspx?id=" + tempv.Split(',')[0] + "&classid=" + Getpronum(tempv.Split(',')[0], tempid.ToString(), 5) + "' target='parent'>" + Util.GetSomeString(Getpronum(tempv.Split(',')[0], tempid.ToString(), 1), 17) + "</a><br/><p style=\"margin-top:5px; margin-left:5px; color:#3366CC\">&nbsp;" + tempv.Split(',')[2] + "</p></span></td>");
                        tempsum = Getpronum(tempv.Split(',')[0], tempid.ToString(), 4);
                        tempsum = Getpronum(tempv.Split(',')[0], tempid.ToString(), 4);
                        // tempsum is field 4, the limit that the page's +/- buttons and the
                        // quantity box pass to setAmount; it is "1" when the field is empty.
                        if (string.IsNullOrEmpty(tempsum))
                        {
                            tempsum = "1";
                        }
                        // The row counter temps is added to each element id, so the setAmount
                        // script can find the price, quantity and subtotal of each row.
                        CartStr.Append("<td><font id='fonts" + temps + "'>￥" + Getpronum(tempv.Split(',')[0], tempid.ToString(), 2) + "</font></td>");
                        // Each quantity box is named newsum, so they post together as the _newsum
                        // list. The box takes at most 3 digit characters.
                        CartStr.Append("<td><div style='padding-top:3px'><span style='line-height:10px;border:1px solid #DBDBDB;'><a class='redu' onclick=\"setAmount.reduce('#newsum" + temps + "');return false;\" href='#'>-</a></span>&nbsp;<input style='width:40px;text-align:center;'type='text' id='newsum" + temps + "' name='newsum' maxlength='3' size='5' value='" + tempv.Split(',')[1] + "' onblur=\"setAmount.modify('#newsum" + temps + "'," + temps + "," + tempsum + ");return false;\"   onKeypress='if (event.keyCode < 48 || event.keyCode > 57) event.returnValue = false;'  style='border:solid 1px #ff7505'>&nbsp;<span style='line-height:10px;border:1px solid #DBDBDB;'><a class='redu' onclick=\"setAmount.add('#newsum" + temps + "'," + temps + "," + tempsum + ");return false;\" href='#'>+</a></span></div></td>");
                        CartStr.Append("<td style='width:20%;'>￥<font id='font" + temps + "' style='color:red'>" + tempshow.ToString() + "</font></td>");

                        // The delete link sends "id,type" URL-encoded as pd, which is the pair
                        // that the removal step matches.
                        CartStr.Append("<td><div style='cursor:pointer' onmouseover=\"this.style.cursor='hand'\" onclick='location.href=\"/Shopping/Cart.aspx?pd=" + Server.UrlEncode(tempv.Split(',')[0] + "," + tempv.Split(',')[2]) + "\"'><font color='red'>×</font></div></td>");
                        CartStr.Append("</tr>");
                        temps++;
                    }

                    decimal discount = 0;
                    string clientName = "游客";
                    string OffStr = string.Empty;
                    if (!string.IsNullOrEmpty(Util.GetCookie("userid")))
                    {
                        // The discount is the grade's gradetage; the query turns a zero or missing
                        // grade value into 1, which means no discount.
                        discount = Convert.ToDecimal(DalvoDor.DBUtility.SqlHelper.ExecuteScalar("select top 1 isnull(nullif((select top 1 gradetage from MT_grade as g where u.u_grade=g.id),0),1) from MT_User as u where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))));
                        // The total is multiplied by the discount and shown with two decimals.
                        totalstr = "<font style='color:red'>￥" + Convert.ToDouble(intTotalsum * discount).ToString("0.00") + "</font>";
                        clientName = Convert.ToString(DalvoDor.DBUtility.SqlHelper.ExecuteScalar("select top 1 (select top 1 gradeName from MT_grade as g where u.u_grade=g.id) from MT_User as u where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))));
                    }
                    else
                    {
                        totalstr = "<font style='color:red'>￥" + Convert.ToDouble(intTotalsum).ToString("0.00") + "</font>";
                    }

                    CartStr.Append("<tr bgcolor='white'>");
                    CartStr.Append("<td colspan='6' align='right' height='40'>");

                    // A factor of 1 or 0 shows no discount. Any other factor is shown times ten
                    // with one decimal, e.g. 0.85 gives 8.5.
                    if (Convert.ToInt32(discount * 100) == 100 || Convert.ToInt32(discount * 100) == 0)
                    {
                        OffStr = "您现在无折扣优惠";
                    }
                    else
                    {
                        OffStr = "您现在享有" + (Convert.ToDouble(discount * 10).ToString("0.0")) + "折优惠";

                    }
                    CartStr.Append("<span>您是" + clientName + "，" + OffStr + "</span>&nbsp;&nbsp;总计：<font>" + totalstr + "</font>&nbsp;&nbsp;");


                    CartStr.Append("</td>");
                    CartStr.Append("</tr>");

                    CartStr.Append("</tr>");
                    CartStr.Append("<tr bgcolor='white'>");
                    CartStr.Append("<td colspan='6' height='100'>");
                    CartStr.Append("&nbsp;&nbsp;&nbsp;");
                    CartStr.Append("<input type='button' onclick='parent.location.href=\"/Shopping/Cart.aspx?all=del\"'  name='continueGo' value='清空购物车' class='buttonBg'>");
                    CartStr.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                    CartStr.Append("<input type='button' onclick=\"location.href='/'\"  name='continueGo' value='继续购物' class='buttonBg'>");
                    CartStr.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                    // The checkout button's onclick comes from Getuseradmin, so it depends on
                    // whether the user is signed in.
                    CartStr.Append("<input type='button' onclick='" + Getuseradmin() + "' name='continueGo' value='去收银台' class='buttonBg'>");
                    CartStr.Append("</td>");
                    CartStr.Append("</tr>");

                }
            }
            else
            {
                // An empty cart shows only this one row.
                CartStr.Append("<tr style=' font-size:12px'><td  bgcolor='white' colspan='6' height='30' style='padding:5px;text-align:center; font-size:14px;'> 您的购物车内暂无任何商品！ </td></tr>");
            }

            CartStr.Append("</table></form>");
            myCart = CartStr.ToString();

            // The cart is always written back, encrypted and URL-encoded, even when it is empty or
            // has not changed.
            Util.SetULoginCookie("cart", Server.UrlEncode(Util.GetEncryptString(tempcart)));
            #endregion
            try
            {
                // The quantities are added up for temp. An empty cart splits into one empty entry,
                // whose missing second field throws, so temp is set to 0.
                foreach (string tempv in tempcart.Split('&'))
                {
                    this.temp += Util.GetStringToInt32(tempv.Split(',')[1]);
                }
            }
            catch
            {
                this.temp = 0;
            }
        }


        /// <summary>
        /// Returns field number no of the record in temp whose first field equals id, or "" when
        /// there is no match or either string is empty. The match is made on text, so an id of "05"
        /// does not find the record "5".
        /// </summary>
        public string Getpronum(string id, string temp, int no)
        {
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(temp))
            {
                foreach (string tempv in temp.Split('&'))
                {
                    if (!string.IsNullOrEmpty(tempv))
                    {
                        if (id == tempv.Split('<')[0])
                        {
                            return tempv.Split('<')[no];
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns script text for the checkout button: signed-in users are sent to CheckBuy.aspx
        /// in the parent window, and everyone else gets a call to loginplayopen().
        /// </summary>
        public string Getuseradmin()
        {
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                return "parent.location.href=\"/Shopping/CheckBuy.aspx\"";
            }
            else
            {
                return "loginplayopen()";
            }
        }

    }
}
