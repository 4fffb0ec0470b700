/*
 * Lets a logged-in user redeem points (score) for a product and records the redemption. On every
 * request Page_Load loads the product named by proid into labels and hidden fields. On the first
 * request it also prefills the delivery contact, the quantity, the user's balance and the points
 * required. getred renders the user's saved addresses as radio buttons named raddess, and
 * btnadd_Click1 reads the chosen one from the posted form. btnadd_Click1 then recomputes quantity
 * times unit points, deducts them with a guarded UPDATE on MT_User and inserts the redemption into
 * MT_Integral.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.Common;
namespace DalvoDor.Web.Product
{
    public partial class addscore : System.Web.UI.Page
    {
        /// <summary>
        /// Current user's id, read from the userid cookie before the balance query and before the
        /// deduction.
        /// </summary>
        int id = 0;
        /// <summary>
        /// Unit point cost of the product, converted from the MT_Pro score column.
        /// </summary>
        int num = 0;
        /// <summary>
        /// Total points for the requested quantity, e.g. quantity 3 at 200 points each gives 600.
        /// </summary>
        int no = 0;
        /// <summary>
        /// Filled from the product row: name holds pro_type, nums the score as text, and Sto the
        /// proLiit column; pid holds the raw proid request value.
        /// </summary>
        public string name = string.Empty;
        public string nums = string.Empty;
        public string pid = string.Empty;
        public string Sto = string.Empty;
        public string tyonam = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, with a character class that matches anything other than
            // digits and dashes.
            Util.TextBoxOnblurClear(txtphon, "[^0-9-]");
            pid = Request.QueryString["proid"];
            // This block also runs on postbacks, and Page_Load runs before the button's click
            // event, so the product fields are refreshed before btnadd_Click1. An id that does not
            // convert to a positive integer skips the block and leaves the controls as they were.
            if (Util.GetStringToInt32(pid) > 0)
            {
                pid = Util.ClearUnSafeString(pid);
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select pro_id,pro_type,score,Stock,proLiit from MT_Pro where pro_id=" + Util.GetStringToInt32(pid)))
                {
                    while (sdr.Read())
                    {
                        // Stock is compared as text, so only an exact "0" shows the out-of-stock
                        // label; any other value, including an empty one, counts as in stock.
                        if (sdr[3].ToString() == "0")
                        {
                            labnum.Text = "缺货";
                        }
                        else
                        {
                            labnum.Text = "<font style='color:#4598D2;'>有货</font>";
                        }
                       
                        this.name = sdr[1].ToString();
                        this.num = Util.GetStringToInt32(sdr[2].ToString());
                        this.lblpro.Text = sdr[2].ToString();
                        this.nums = sdr[2].ToString();
                        this.Hidcbox.Value = this.nums; 
                        this.Sto = sdr[4].ToString();
                        this.hiddes.Value = this.Sto;
                        this.htddid.Value = sdr[0].ToString();
                    }
                }
            }
            if (!string.IsNullOrEmpty(Request["typeid"]))
            {
                // The typeid value is URL-decoded and passed through ClearUnSafeString before the
                // specification prefix is added.
                tyonam = "规格：" + Util.ClearUnSafeString(Server.UrlDecode(Request["typeid"]));
            }
            // Prefill runs only on the first request, so on postback the textboxes keep what the
            // user typed.
            if (!IsPostBack)
            {
                if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
                {
                    // Contact fields are filled in up to three layers, each overwriting the last:
                    // the user's profile, then the default address (flag=1), then an address
                    // picked through dessid.
                    using (SqlDataReader sdr = SqlHelper.ExecuteReader("select top 1 u_Tel,u_Addr,u_RName from MT_User where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                    {
                        while (sdr.Read())
                        {
                            txtname.Text = sdr[2].ToString();
                            txtphon.Text = sdr[0].ToString();
                            txttest.Text = sdr[1].ToString(); 
                        }
                    }
                    //默认的地址信息
                    using (SqlDataReader sdr = SqlHelper.ExecuteReader("select id,uname,uphont,uades,uemail from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and flag=1"))
                    {
                        while (sdr.Read())
                        {
                            txtname.Text = sdr[1].ToString();
                            txtphon.Text = sdr[2].ToString();
                            txttest.Text = sdr[3].ToString(); 
                        }
                    } 
                     
                    // The Request indexer also searches form, cookies and server variables, so
                    // this load can find a proid the QueryString lookup above missed; with the
                    // same value it just repeats that load.
                    pid = Request["proid"];
                    if (Util.GetStringToInt32(pid) > 0)
                    {
                        pid = Util.ClearUnSafeString(pid);
                        using (SqlDataReader sdr = SqlHelper.ExecuteReader("select pro_id,pro_type,score,Stock,proLiit from MT_Pro where pro_id=" + Util.GetStringToInt32(pid)))
                        {
                            while (sdr.Read())
                            {
                                if (sdr[3].ToString() == "0")
                                {
                                    labnum.Text = "缺货";
                                }
                                else
                                {
                                    labnum.Text = "<font style='color:#4598D2;'>有货</font>";
                                }
                                this.name = sdr[1].ToString();
                                this.num = Util.GetStringToInt32(sdr[2].ToString());
                                this.lblpro.Text = sdr[2].ToString();
                                this.nums = sdr[2].ToString();
                                this.Hidcbox.Value = this.nums;
                                this.Sto = sdr[4].ToString();
                                this.hiddes.Value = this.Sto;
                                this.htddid.Value = sdr[0].ToString();
                            }
                        }
                    }

                    //修改积分兑换时 默认的选中配送地址 
                    if (Util.GetStringToInt32(Request["dessid"]) > 0)
                    {
                        // The uid condition limits dessid to the user's own addresses; an id owned
                        // by someone else matches no row, and the earlier values stay.
                        using (SqlDataReader sdr = SqlHelper.ExecuteReader("select id,uname,uphont,uades,uemail from escdress where id=" + Util.GetStringToInt32(Request["dessid"]) + " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                        {
                            while (sdr.Read())
                            {
                                txtname.Text = sdr[1].ToString();
                                txtphon.Text = sdr[2].ToString();
                                txttest.Text = sdr[3].ToString(); 
                            }
                        }
                    }
                    string productSum = Request["productSum"];
                    if (!String.IsNullOrEmpty(productSum))
                    {
                        productSum = Util.ClearUnSafeString(productSum);
                        try
                        {
                            // A zero result, or an exception during conversion, falls back to a
                            // quantity of 1.
                            int rue = Util.GetStringToInt32(productSum);
                            if(rue==0)
                            {
                                productSum = "1";
                            }
                        }
                        catch (Exception)
                        {

                            productSum = "1";
                        }
                        this.txtnum.Value = productSum;
                    }
                    else
                    {
                        productSum = "1";
                        this.txtnum.Value= productSum;
                    }
                    this.id = Util.GetStringToInt32(Util.GetCookie("userid"));
                    // This balance is shown to the user and later used by the click handler's
                    // pre-check; the UPDATE there checks the balance again in the database.
                    using (SqlDataReader sdr = SqlHelper.ExecuteReader("select score from MT_User where u_ID=" + this.id))
                    {
                        while (sdr.Read())
                        {
                            this.lblusers.Text = sdr[0].ToString();
                        }
                    }
                }
                else
                {
                    // Anonymous users get a login prompt, with the current raw URL passed as the
                    // url parameter.
                    alert.showAndGoClientScript("提示！请登录后兑换！" , "/login/Login.html?url=" + Request.RawUrl.ToString(), this.Page);
                }
                // This also runs for anonymous users; e.g. quantity 3 and unit score 200 show 600
                // as the points needed.
                this.no = Util.GetStringToInt32(txtnum.Value) * Util.GetStringToInt32(lblpro.Text);
                this.lblsc.Text = "需要积分" + no.ToString();
            }
        }

        /// <summary>
        /// /收货地址
        /// </summary>
        /// <returns></returns>
        public string getred()
        {
            System.Text.StringBuilder webStr = new System.Text.StringBuilder(); 
            // i numbers the radios Rad1, Rad2 and so on, and also serves as the row count checked
            // at the end.
            int i = 0;
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                // Lists every address of the cookie user. The one with flag 1 is pre-checked, and
                // each radio's value is the address id that btnadd_Click1 looks up.
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select id,uphont,flag,uname,uades from escdress where uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (sdr.Read())
                    {
                        i = i + 1;
                        if (Util.GetStringToInt32(sdr[2].ToString()) == 1)
                        {
                            webStr.Append("<input onclick=\"getclose()\" checked=\"checked\"  id=\"Rad" + i + "\" name=\"raddess\" value='" + sdr[0].ToString() + "' type=\"radio\" /> 收货人：" + sdr[3].ToString() + "&nbsp;&nbsp;地址："
                        + "<span>" + sdr[4].ToString() + "&nbsp;&nbsp;" + "电话：" + Util.GetSomeString(sdr[1].ToString(), 30) + "</span><br/>");
                        }
                        else
                        {
                            webStr.Append("<input onclick=\"getclose()\"  id=\"Rad" + i + "\" name=\"raddess\" type=\"radio\" value=\"" + sdr[0].ToString() + "\"/> 收货人：" + sdr[3].ToString() + "&nbsp;&nbsp;地址："
                        + "<span>" + sdr[4].ToString() + "&nbsp;&nbsp;" + "电话：" + Util.GetSomeString(sdr[1].ToString(), 30) + "</span><br/>");
                        }
                    }
                }
            }
            // hidcar is set to "0" only when no address row was read, which includes anonymous
            // users; otherwise its value is left as it was.
            if (i == 0)
            {
                this.hidcar.Value = "0";
            }
            return webStr.ToString();
        }

        protected void btnadd_Click1(object sender, EventArgs e)
        {                
            pid = Request["proid"];
            // A selected radio replaces the textbox values with that stored address, limited to
            // the user's own rows; with none selected, the typed values are used.
            if (Util.GetStringToInt32(Request.Form["raddess"]) != 0)
            {
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select id,uname,uphont,uades,uemail from escdress where id=" + Util.GetStringToInt32(Request.Form["raddess"]) + " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (sdr.Read())
                    {
                        txtname.Text = sdr[1].ToString();
                        txtphon.Text = sdr[2].ToString();
                        txttest.Text = sdr[3].ToString();
                    }
                }
            }
            // Reloads the product row so htddid and the unit cost in lblpro come from MT_Pro
            // before the total is computed.
            if (Util.GetStringToInt32(pid) > 0)
            {
                pid = Util.ClearUnSafeString(pid);
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select pro_id,pro_type,score,Stock,proLiit from MT_Pro where pro_id=" + Util.GetStringToInt32(pid)))
                {
                    while (sdr.Read())
                    {
                        this.name = sdr[1].ToString();
                        this.num = Util.GetStringToInt32(sdr[2].ToString());
                        this.lblpro.Text = sdr[2].ToString();
                        this.nums = sdr[2].ToString();
                        this.htddid.Value = sdr[0].ToString();
                        this.Sto = sdr[4].ToString();
                    }
                }
            }
            // The quantity must convert to a positive integer; otherwise it is reset to 1 and
            // nothing is deducted.
            if (Util.GetStringToInt32(this.txtnum.Value) > 0)
            {
                //消费时积分的计算
                this.no = Util.GetStringToInt32(this.txtnum.Value) * Util.GetStringToInt32(this.lblpro.Text);
                // This pre-check uses the balance held in lblusers from the earlier rendering. The
                // deciding check is the UPDATE's score>=@no condition, which deducts nothing when
                // the stored balance is too low.
                if (!(Util.GetStringToInt32(this.lblusers.Text) < no))
                {
                    id = Util.GetStringToInt32(Util.GetCookie("userid"));
                    // The affected row count is zero when the user row is missing or the balance
                    // is below no, and then no redemption row is inserted.
                    if (SqlHelper.ExecuteNonQuery("update MT_User set score=score-@no where u_ID=@uid and score>=@no", new SqlParameter("@no", no), new SqlParameter("@uid", id)) > 0)
                    {
                        SqlParameter[] parame = { 
                        new SqlParameter("@proid", SqlDbType.Int),
                        new SqlParameter("@uid",SqlDbType.Int),
                        new SqlParameter("@integral",SqlDbType.NVarChar,50),
                        new SqlParameter("@num",SqlDbType.Int),
                        new SqlParameter("@photo",SqlDbType.NVarChar,50),
                        new SqlParameter("@tests",SqlDbType.NVarChar,100),
                        new SqlParameter("@Rname",SqlDbType.NVarChar,16),
                        new SqlParameter("@ptyoe",SqlDbType.NText)
                        };
                        // The inserted values are the reloaded product id, the user id, the
                        // computed total, and the cleaned quantity and contact fields.
                        parame[0].Value = Util.ClearUnSafeString(this.htddid.Value);
                        parame[1].Value = id;
                        parame[2].Value = no;
                        parame[3].Value = Util.ClearUnSafeString(this.txtnum.Value);
                        parame[4].Value = Util.ClearUnSafeString(this.txtphon.Text);
                        parame[5].Value = Util.ClearUnSafeString(this.txttest.Text);
                        parame[6].Value = Util.ClearUnSafeString(this.txtname.Text); 
                        parame[7].Value = tyonam;
                        SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into MT_Integral(proid,uid,integral,num,photo,tests,Rname,ptyoe)" +
                            "values(@proid,@uid,@integral,@num,@photo,@tests,@Rname,@ptyoe)", parame);
                        alert.showAndGoClientScript("兑换成功! 返回会员中心积分兑换页","/User/Score/userScore.aspx",this.Page);
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示：兑换失败')</script>");
                    }
                }
                else
                {
                    this.lblsc.Text = "需要积分" + no.ToString();
                    // The needed total is shown again next to the shortage alert.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示：你的积分不足')</script>");
                }
            }
            else
            {
                this.txtnum.Value = "1";
                // Resets the quantity field to 1 before showing the alert.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示:数量不能小于1')</script>");
            }
        }
    }
}
