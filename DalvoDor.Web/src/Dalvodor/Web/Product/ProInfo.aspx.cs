/*
 * Product detail page. Page_Load takes the product id from the id query value, records it in a
 * showpro cookie of viewed products, and has BindData fill the product repeater, the sibling-class
 * list and the sysmtbang list. Public fields such as pid, protype, stro, stror, points, listname,
 * picpath and Websales are set along the way. The string-returning helpers (getnum, gerpic,
 * getbtn, getstar and others) build HTML fragments from further queries. A separate branch, driven
 * by the pid, pname, price and vipprice request values, saves the product to the user's favourites
 * through FavAction and answers with an alert script that returns the browser to this page.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DalvoDor.DBUtility;
using System.Data;
using System.Data.SqlClient;
using cn.com.chinabank.CBSecurity;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
namespace DalvoDor.Web.Product
{
    public class ProInfo : System.Web.UI.Page
    {
        protected DalvoDor.Web.controls.allHead allHead1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater reproinfo;
        protected System.Web.UI.WebControls.Repeater listclass;
        protected System.Web.UI.WebControls.Repeater repinpailist;
        /// <summary>
        /// Set by getstar to the list of standard ids found in the product's Stockst.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hidsname;
        protected System.Web.UI.WebControls.HiddenField hidstyoe;
        protected DalvoDor.Web.controls.allBottom allBottom1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A positive id is required; otherwise the browser goes to the site root.
            // Response.Redirect(string) ends the response by default, so the rest of Page_Load
            // does not run in that case.
            if (Util.GetStringToInt32(Request["id"]) > 0)
            {
                pid = Util.GetStringToInt32(Request["id"]);
            }
            else
            {//跳转
                Response.Redirect("/");
            }
            // Data binding and the cookie update happen only on the first load. Postbacks go
            // straight to the favourite check below.
            if (!IsPostBack)
            {
                SystemLable.GetSysInfo();
                Websales = SystemLable.Websales;
                if (pid > 0)
                {
                    string cookieinfo = Util.GetCookie("showpro");
                    if (!string.IsNullOrEmpty(cookieinfo))
                    {
                        // Wrapping both the list and the id in commas makes the match whole-item
                        // only. With cookie "12,7" and pid 2, ",12,7," does not contain ",2,", so
                        // the cookie becomes "12,7,2". With pid 7 nothing changes.
                        if (!("," + cookieinfo + ",").Contains("," + pid + ","))
                        {
                            Util.SetULoginCookie("showpro", cookieinfo + "," + pid);//浏览过的商品
                        }
                    }
                    else
                    {
                        Util.SetULoginCookie("showpro", pid.ToString());//浏览过的商品
                    }
                    // BindData and SystemLable.GetPropropicCPics both receive the raw id string,
                    // not the converted pid.
                    BindData(Request["id"]);
                    picpath = SystemLable.GetPropropicCPics(Request["id"]);
                }
                else
                {//跳转
                    Response.Redirect("/");
                }
            }
            // Favourite request: pid must be positive and pname, price and vipprice must all be
            // present. This check also runs on postbacks. A visitor without a userid cookie is
            // sent to the login page, with the current raw URL passed as url.
            if (Util.GetStringToInt32(Request["pid"]) > 0 && !string.IsNullOrEmpty(Request["pname"]) && !string.IsNullOrEmpty(Request["price"]) && !string.IsNullOrEmpty(Request["vipprice"]))
            {
                if (!string.IsNullOrEmpty(Util.GetCookie("userid")))
                {
                    FavAction(Request["pid"], Request["pname"], Request["price"], Request["vipprice"], Util.GetCookie("userid"));
                }
                else
                {//跳转
                    Response.Redirect("../login/Login.html?url=" + Request.RawUrl.ToString());
                }
            }
        }
        /// <summary>
        /// Loads the product's summary fields, binds its full MT_Pro row to reproinfo, then binds
        /// the child classes and the sysmtbang rows. An exception in any step is swallowed, which
        /// leaves the later steps unbound.
        /// </summary>
        public void BindData(string _id)
        {
            try
            {
                int classid = 0;
                int intprofId = 0;
                if (!string.IsNullOrEmpty(_id))
                {
                    // Columns are read by position: 0 classID, 1 pro_kind, 2 pro_type, 3 Stock, 4
                    // points, 5 proLiit. classID goes into intprofId and pro_kind goes into
                    // classid.
                    using (SqlDataReader readerproinfo = SqlHelper.ExecuteReader("select top 1 classID,pro_kind,pro_type,Stock,points,proLiit from MT_Pro where   pro_id=" + Util.GetStringToInt32(_id)))
                    {
                        while (readerproinfo.Read())
                        {
                            // int.Parse throws on an empty or non-numeric value, which ends all
                            // binding through the outer catch.
                            classid = int.Parse(readerproinfo[1].ToString());
                            protype = readerproinfo[2].ToString();
                            intprofId = int.Parse(readerproinfo[0].ToString());
                            stro = int.Parse(readerproinfo[3].ToString());
                            stror = int.Parse(readerproinfo[5].ToString());
                            // Unlike the other numbers, points is converted with
                            // Util.GetStringToInt32 and kept as text.
                            points = Util.GetStringToInt32(readerproinfo[4].ToString()).ToString();
                        }
                    }

                    reproinfo.DataSource = SqlHelper.ExecuteDataTable("select top 1  * from MT_Pro where  pro_id=" + Util.GetStringToInt32(_id));
                    reproinfo.DataBind();
                    if (_id.Length >= 4)
                    {
                        _id = _id.Substring(3);
                    }

                    // intprofId stays 0 when no row was read, which skips the child-class list and
                    // the breadcrumb. listclass gets the classes whose Parent_ID is the product's
                    // classID. listname is built by GetP from pro_kind and the page's pid.
                    if (intprofId > 0)
                    {
                        listclass.DataSource = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name from MT_Proclass where Parent_ID=" + intprofId);
                        listclass.DataBind();
                        listname = GetP(classid, pid);
                    }
                    // This runs even when intprofId is 0, in which case it queries sysmtbang for
                    // classID 0.
                    repinpailist.DataSource = SqlHelper.ExecuteDataTable("select * from sysmtbang where classID=" + intprofId);
                    repinpailist.DataBind();
                }
            }
            catch { }
        }
        /// <summary>
        /// 得到商品销量
        /// </summary>
        /// <param name="no">编号</param>
        /// <param name="sum">总数</param>
        public string getnum(string no, string sum)
        {
            string sumno = string.Empty;
            // Counts the MT_Order rows for the product and appends sum inside a styled font tag.
            // For example, 3 orders and sum "pcs" give "3&nbsp;<font ...>pcs</font>".
            sumno = System.Convert.ToString(SqlHelper.ExecuteScalar("select count(o_ID) from MT_Order where o_PID=" + Util.GetStringToInt32(no)));
            return sumno + "&nbsp;<font style='color:#000000;font-size:12px;' >" + sum + "</font>";
        }//获得相关图片
        /// <summary>
        /// Emits one 50x50 &lt;li&gt;&lt;img&gt; per MT_Propic row of the product and substitutes
        /// the default 47-47 image for empty URLs. A pid of 0 or less returns an empty string
        /// without querying.
        /// </summary>
        public string gerpic(int pid)
        {
            StringBuilder str = new StringBuilder();
            if (pid > 0)
            {
                using (SqlDataReader readerpropic = SqlHelper.ExecuteReader("select  propicUrl from MT_Propic  where proid=" + pid))
                {
                    while (readerpropic.Read())
                    {
                        str.Append("<li><img");
                        if (!string.IsNullOrEmpty(readerpropic[0].ToString()))
                        {
                            str.Append(" src='" + readerpropic[0].ToString() + "'");
                        }
                        else
                        {
                            str.Append(" src='/Skins/image/47-47.jpg'");
                        }
                        str.Append(" width=\"50\" height=\"50\" /></li>");
                    }
                }
            }
            return str.ToString();
        }
        public string Getpic(string pul)
        {
            // Uses the same fallback as gerpic, applied to a single URL: a null or empty value
            // yields the default image path.
            if (!string.IsNullOrEmpty(pul))
            {
                return pul;
            }
            else
            {
                return "/Skins/image/47-47.jpg";
            }
        }
        /// <summary>
        /// 得到商品位置
        /// </summary>
        /// <param name="classid"></param>
        /// <returns></returns>
        public string GetP(int classid, int prid)
        {
            string strReturn = string.Empty;
            // GetClassName's result is split on '|' into entries, and each entry on ',' into a
            // class id and a name.
            string passname = UsuWebData.GetClassName(classid);
            string[] arr = passname.Split('|');
            // Example: "3,Phones|17,Smart" yields " > Phones" and " > Smart", each linked to
            // Pro.aspx with its classid. An entry without a comma throws at index 1, and the catch
            // then returns whatever was built so far.
            try
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    strReturn = strReturn + "&nbsp;&gt;&nbsp;<a href='/Product/Pro.aspx?classid=" + arr[i].Split(',')[0] + "' >" + arr[i].Split(',')[1] + "</a>";
                }
                // The product's pro_type is queried twice: once in full for the title attribute,
                // and once shortened to 15 characters by Util.GetSomeString for the visible text.
                strReturn = strReturn + "&nbsp;&gt;&nbsp;<a title='" + System.Convert.ToString(SqlHelper.ExecuteScalar("select top 1 pro_type from MT_Pro where  pro_id=" + prid)) + "' href='#'>" + Util.GetSomeString(System.Convert.ToString(SqlHelper.ExecuteScalar("select top 1 pro_type from MT_Pro where  pro_id=" + prid)), 15) + "</a>";
            }
            catch
            {
            }
            return strReturn;
        }
        /// <summary>
        /// 添加收藏夹
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="pname"></param>
        /// <param name="price"></param>
        /// <param name="vipprice"></param>
        /// <param name="uid"></param>
        public void FavAction(string pid, string pname, string price, string vipprice, string uid)
        {
            // Every incoming value passes through Util.ClearUnSafeString before use.
            pid = Util.ClearUnSafeString(pid); pname = Util.ClearUnSafeString(pname);
            price = Util.ClearUnSafeString(price); vipprice = Util.ClearUnSafeString(vipprice);
            bool isfav = false;
            // Any existing MT_Fav row for this pid and uid sets isfav, so the same product is not
            // inserted twice for one user.
            using (SqlDataReader reader = SqlHelper.ExecuteReader(" select  id from MT_Fav where pid='" + Util.GetStringToInt32(pid) + "' and uid=" + Util.GetStringToInt32(uid)))
            {
                while (reader.Read())
                {
                    isfav = true;
                }
            }
            if (!isfav)
            {
                string sql = "insert into MT_Fav(pid,uid,pname,adddate,price,vipprice)values(@pid,@uid,@pname,@adddate,@price,@vipprice)";

                SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@pid",SqlDbType.Int),
					new SqlParameter("@uid",SqlDbType.Int),
                    new SqlParameter("@pname",SqlDbType.NVarChar,30),
					new SqlParameter("@adddate",SqlDbType.DateTime),
					new SqlParameter("@price",SqlDbType.NVarChar,50),
					new SqlParameter("@vipprice",SqlDbType.NVarChar,50)};
                // pid is passed as the cleaned string, while uid is converted to an int first.
                parameters[0].Value = pid;
                parameters[1].Value = Util.GetStringToInt32(uid);
                parameters[2].Value = pname;
                // Only the short date string of the server's current time is stored, so the time
                // of day is dropped.
                parameters[3].Value = System.DateTime.Now.ToShortDateString();
                parameters[4].Value = price;
                parameters[5].Value = vipprice;
                int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, parameters);
                // A result of -1 or less counts as failure. All three outcomes register the same
                // "dokey" script, alert a message and send the browser to FavReturnUrl.
                if (result > -1)
                {

                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('添加入收藏夹成功！');location.href='" + FavReturnUrl() + "';</script>");
                }
                else
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('添加入收藏夹失败！');location.href='" + FavReturnUrl() + "';</script>");
                }
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示！你已经收藏过该商品了！');location.href='" + FavReturnUrl() + "';</script>");
            }
        }
        /// <summary>
        /// Rebuilds this page's URL with kindname, the class id from UsuWebData.GetClassid, and id.
        /// The query values are URL-encoded, and the whole string is JavaScript-escaped because it
        /// sits inside a single-quoted script literal.
        /// </summary>
        private string FavReturnUrl()
        {
            return HttpUtility.JavaScriptStringEncode("ProInfo.aspx?kindname=" + HttpUtility.UrlEncode(Request["kindname"]) + "&classid=" + UsuWebData.GetClassid(Request["id"]) + "&id=" + HttpUtility.UrlEncode(Request["id"]));
        }
        //截取字符串
        public static string SafeString(string str, int num)
        {
            // Returns str unchanged when it is shorter than num, otherwise its first num
            // characters; ("abcdef", 4) gives "abcd". A null str throws.
            if (str.Length < num)
            {
                return str;
            }
            return str.Substring(0, num);
        }
        /// <summary>
        /// btnid is a comma list of id|index pairs. For each MT_butes row with butestyint 1 and the
        /// given typeid, every pair whose id equals the row id adds the row's butesname and the
        /// option that getbtns picks from butesdes. For example, btnid "5|1" and row 5 with
        /// butesdes "Red,Blue" yield "Blue".
        /// </summary>
        public string getbtn(string btnid, string tpid)
        {
            StringBuilder str = new StringBuilder();
            if (!string.IsNullOrEmpty(btnid))
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader("select id,butesname,butestyint,butesdes from MT_butes where butestyint=1 and typeid=" + Util.GetStringToInt32(tpid)))
                {
                    int i = 0;
                    while (reader.Read())
                    {
                        for (int t = 0; t < btnid.Split(',').Length; t++)
                        {
                            if (btnid.Split(',')[t].Split('|')[0] == reader[0].ToString())
                            {
                                str.Append("&nbsp;<span>" + reader[1].ToString() + ":</span><span>" + getbtns(reader[3].ToString(), btnid.Split(',')[t].Split('|')[1]) + "<span>&nbsp;&nbsp;");
                            }
                        }
                        i++;
                    }
                }
            }
            return str.ToString();
        }
        public string getbtns(string btndes, string typs)
        {
            string btnname = string.Empty;
            if (!string.IsNullOrEmpty(btndes))
            {
                // Returns the element of btndes whose index, written as text, equals typs;
                // ("S,M,L", "2") gives "L". A typs such as "02" or "9" matches no index and
                // returns empty.
                for (int i = 0; i < btndes.Split(',').Length; i++)
                {
                    if (i.ToString() == typs)
                    {
                        btnname = btndes.Split(',')[i];
                    }
                }
            }
            return btnname;
        }
        public string picpath = string.Empty;
        public string ispic = string.Empty;
        public string proinfo = string.Empty;
        public string favhref = string.Empty;
        public string vipprice = string.Empty;
        public string prodes = string.Empty;
        public string Websales = string.Empty;
        public string points = "0";
        public string price = string.Empty;
        public string protype = string.Empty;
        public string brand = string.Empty;
        public int pid = 0; //商品ID
        public int stro = 0;//商品库存
        public int stror = 0;//预警库存
        public string listname = string.Empty;
        public string buygo = string.Empty;
        public string pinpailist = string.Empty;
        #region 产品详情页
        /// <summary>
        /// 获得属性名称
        /// </summary>
        /// <param name="tpid"></param>
        /// <returns></returns>
        public string getstar(string tpid)
        {
            StringBuilder str = new StringBuilder();
            // Stockst of the product in Request["id"] is a comma list of id|value pairs. Only the
            // ids are gathered and then passed through Util.GetNoRepeatString. For example,
            // "433|1,432|0,433|2" gathers "433,432,433".
            string vv = System.Convert.ToString(SqlHelper.ExecuteScalar("select top 1 Stockst from MT_Pro where pro_id=" + Util.GetStringToInt32(Request["id"])));
            if (!string.IsNullOrEmpty(vv))
            {
                string hm = string.Empty;
                for (int i = 0; i < vv.Split(',').Length; i++)
                {
                    hm = hm + vv.Split(',')[i].Split('|')[0] + ",";
                }
                //去掉重复
                hm = Util.GetNoRepeatString(hm.TrimEnd(','));
                // tpid only gates the output: when it is null or empty, nothing is rendered.
                if (!string.IsNullOrEmpty(tpid))
                {
                    // With no ids the IN list gets "0" so the SQL stays valid, and hidsname is
                    // left unchanged. Otherwise hidsname carries the id list.
                    string hms = hm; if (string.IsNullOrEmpty(hm))
                    {//判断如果为空的话
                        hms = "0";
                    }
                    else
                    {
                        hidsname.Value = hms;//传商品属性的值
                    }
                    using (SqlDataReader reader = SqlHelper.ExecuteReader("select standardname,standardtyoe,id from MT_standard where id in (" + hms + ")"))
                    {
                        int i = 0;
                        while (reader.Read())
                        {
                            // Each matching standard becomes a labelled dl whose option links come
                            // from setopen, with its standardtyoe and id passed along with the
                            // full Stockst.
                            str.Append("&nbsp;<dl  class='size'><dt style='width:70px; text-align:right;'>" + reader[0].ToString() + "：</dt><dd>" + setopen(reader[1].ToString(), reader[2].ToString(), vv) + "<dd></dl>");
                            i++;
                        }
                    }

                }
            }
            return str.ToString();
        }
        /// <summary>
        /// 生成属性的链接
        /// </summary>
        /// <param name="name"></param>
        public string setopen(string name, string id, string tem)
        {
            // namein is the standard's name, passed to the getstat script together with the option
            // value.
            string namein = System.Convert.ToString(SqlHelper.ExecuteScalar("select standardname from MT_standard where id =" + id));
            StringBuilder str = new StringBuilder();
            int sum = 0;
            if (!string.IsNullOrEmpty(name))//433|1,432|0,448|0,386|2,28|2
            {
                for (int i = 0; i < name.Split(',').Length; i++)
                {
                    string templist = "," + tem + ",";
                    // An option gets a link only when ",id|option," appears in ",tem,". sum counts
                    // only the emitted links, so element ids run id_0, id_1 without gaps. For
                    // example, id 433, name "1,2,3" and tem "433|1,433|3" give links for 1 and 3
                    // as 433_0 and 433_1.
                    if (templist.Contains("," + id + "|" + name.Split(',')[i] + ","))
                    {
                        str.Append("<div><a class='asp' id='" + id + "_" + sum + "' name='" + id + "'  href='#' onclick=\"getstat(" + id + "," + sum + ",'" + namein + " " + name.Split(',')[i] + "');return false;\">" + name.Split(',')[i] + "</a><input type='hidden' value='' name='hidd' id='" + id + "-" + sum + "'></div>");
                        sum++;
                    }
                }
            }
            return str.ToString();
        }
        #endregion
    }
}
