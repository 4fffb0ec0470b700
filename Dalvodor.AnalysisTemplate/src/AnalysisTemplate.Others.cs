/*
 * View-model classes for a trade site's pages: orders and payment, cart, delivery addresses,
 * expos, sell and buy product lists, company details, questions, help pages and shop events.
 * Nearly every member is a set-only property over a private field, so callers fill instances
 * through setters or constructors. A few constructors load their own data by ID: Expo reads an XML
 * data file under ~/temp/expo, while WenDa, Help and WebHuoDong each read one database row.
 * SellProduct builds itself from a DataRow plus a hashtable of group pictures. The loading
 * constructors need a current HttpContext and redirect to an error page when no title is found.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Dalvodor.Entity;
using Dalvodor.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Dalvodor.Common;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 支付信息
    /// </summary>
    public class OrderPay
    {
        /// <summary>
        /// Each OrderPay property has only a setter; values go into the private fields below and no
        /// getter exposes them.
        /// </summary>
        public string Orderno { set { orderno = value; } }
        public string Pronum { set { pronum = value; } }
        public string Prounit { set { prounit = value; } }
        public string Buyer { set { buyer = value; } }
        public string Proname { set { proname = value; } }
        public string Prourl { set { prourl = value; } }
        public string Orderdate { set { orderdate = value; } }
        public string Paytotalmoney { set { paytotalmoney = value; } }
        public string Payway { set { payway = value; } }
        public string Payurl { set { payurl = value; } }
        public string Paystatus { set { paystatus = value; } }
        public string Orderpronumout { set { orderpronumout = value; } }

        string orderno;
        string pronum;
        string prounit;
        string buyer;
        string proname;
        string prourl;
        string orderdate;
        string paytotalmoney;
        string payway;
        string payurl;
        string paystatus;
        string orderpronumout;
        public OrderPay() { }
    }

    /// <summary>
    /// 在线支付方式
    /// </summary>
    public class PayOnLine
    {
        /// <summary>
        /// All four values can come from the constructor, and these setters can overwrite them
        /// afterwards.
        /// </summary>
        public string Check { set { check = value; } }
        public string Config { set { config = value; } }
        public string Name { set { name = value; } }
        public string Picpath { set { picpath = value; } }

        //在线支付平台的配置
        string check;
        string config;
        string name;
        string picpath;
        /// <summary>
        /// Copies each argument into its field; nothing is checked, so null arguments stay null.
        /// </summary>
        public PayOnLine(string Check, string Config, string Name, string Picpath)
        {
            check = Check;
            config = Config;
            name = Name;
            picpath = Picpath;
        }
    }

    /// <summary>
    /// 购物车
    /// </summary>
    public class Cart
    {
        /// <summary>
        /// Cart has two blocks of setters: the first carries a bool, a decimal, an address list and
        /// two ints, and the second carries product and shop display strings plus a decimal price.
        /// </summary>
        public string Nowtgpronum { set { nowtgpronum = value; } }
        public bool Istuangou { set { istuangou = value; } }
        public decimal Uservmoney { set { uservmoney = value; } }
        /// <summary>
        /// The list reference is stored as given, so later changes to the caller's list are visible
        /// through this field.
        /// </summary>
        public IList<UserAddr> Iluseraddrs { set { iluseraddrs = value; } }
        public int Getproid { set { getproid = value; } }
        public int Getbuynum { set { getbuynum = value; } }

        public string Iscanpay { set { iscanpay = value; } }
        public decimal Proprice { set { proprice = value; } }
        public string Isout { set { isout = value; } }
        public string Comid { set { comid = value; } }
        public string Proname { set { proname = value; } }
        public string Comname { set { comname = value; } }
        public string Shopusername { set { shopusername = value; } }
        public string Shopurl { set { shopurl = value; } }
        public string Prourl { set { prourl = value; } }
        public string Prounit { set { prounit = value; } }
        public string Totalmoney { set { totalmoney = value; } }

        string nowtgpronum;
        bool istuangou;
        decimal uservmoney;
        IList<UserAddr> iluseraddrs;
        int getproid;
        int getbuynum;

        string iscanpay;
        decimal proprice;
        string isout;
        string comid;
        string proname;
        string comname;
        string shopusername;
        string shopurl;
        string prourl;
        string prounit;
        string totalmoney;
        /// <summary>
        /// Leaves every field at its default: null strings and list, false, and zero for the int
        /// and decimal fields.
        /// </summary>
        public Cart()
        {
        }
    }
    /// <summary>
    /// 用户收货地址
    /// </summary>
    public class UserAddr
    {
        /// <summary>
        /// The setters and the six-argument constructor write the same fields, so a setter called
        /// after construction replaces the constructor's value.
        /// </summary>
        public string Addrid { set { addrid = value; } }
        public string Useraddr { set { useraddr = value; } }
        public string Userpost { set { userpost = value; } }
        public string Usertel { set { usertel = value; } }
        public string Usermobile { set { usermobile = value; } }
        public string Username { set { username = value; } }

        string addrid;
        string useraddr;
        string userpost;
        string usertel;
        string usermobile;
        string username;
        public UserAddr(string Addrid, string Useraddr, string Userpost, string Usertel, string Usermobile, string Username)
        {
            addrid = Addrid;
            useraddr = Useraddr;
            userpost = Userpost;
            usertel = Usertel;
            usermobile = Usermobile;
            username = Username;
        }
    }
    /// <summary>
    /// 展会信息
    /// </summary>
    public class Expo
    {
        /// <summary>
        /// An Expo is either filled by setters, built from ready values for a list entry, or loaded
        /// from its data file by ID.
        /// </summary>
        public string Expourl { set { expourl = value; } }
        public string Expoid { set { expoid = value; } }
        public string Title { set { title = value; } }
        public string Addtime { set { addtime = value; } }
        public string From { set { from = value; } }
        public string Content { set { content = value; } }
        public string Picpath { set { picpath = value; } }

        //展会地址、展会ID、展会标题、添加时间、展会来源、展会内容
        string expourl;
        string expoid;
        string title;
        string addtime;
        string from;
        string content;
        string picpath;

        /// <summary>
        /// Leaves every field null.
        /// </summary>
        public Expo() { }
        /// <summary>
        /// Builds a list entry from ready values; expoid is not set and stays null.
        /// </summary>
        public Expo(string Expourl, string Title, string Content, string Addtime, string From, string Picpath)
        {
            expourl = Expourl;
            title = Title;
            content = Content;
            addtime = Addtime;
            from = From;
            picpath = Picpath;
        }
        /// <summary>
        /// Loads one expo from an XML data file: each element name maps to its text, then chosen
        /// keys are copied into fields, with the date reformatted and the content HTML-decoded.
        /// </summary>
        public Expo(int ExpoID)
        {
            Dictionary<string, string> dic;
            string val;

            // An ID of zero or less loads nothing and does not redirect, so every field stays
            // null.
            if (ExpoID > 0)
            {
                dic = new Dictionary<string, string>();
                dic.Clear();
                // Files are grouped by the ID's first digit, e.g. ID 357 opens
                // ~/temp/expo/3/357.data; a missing file makes the reader throw.
                using (XmlTextReader reader = new XmlTextReader(HostingEnvironment.MapPath(string.Format("~/temp/expo/{0}/{1}.data", ExpoID.ToString().Substring(0, 1), ExpoID.ToString()))))
                {
                    // With no resolver, external resources such as DTDs or entities named in the
                    // file are not fetched.
                    reader.XmlResolver = null;
                    // MoveToContent stops on the root element, and the first Read moves past it,
                    // so the root never becomes a dictionary key; only elements below it are
                    // collected.
                    reader.MoveToContent();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // ReadString returns the element's text content; a second element with
                            // the same name makes Dictionary.Add throw ArgumentException.
                            dic.Add(reader.Name, reader.ReadString());
                        }
                    }
                }

                expoid = ExpoID.ToString();

                // TryGetValue sets val to null when a key is absent, so a missing element leaves
                // its field null rather than carrying over the previous value.
                val = string.Empty;
                dic.TryGetValue("title", out val);
                title = val;

                dic.TryGetValue("from", out val);
                from = val;

                dic.TryGetValue("picpath", out val);
                picpath = val;

                dic.TryGetValue("addtime", out val);
                // A missing addtime gives Convert.ToDateTime(null), which is DateTime.MinValue and
                // prints as "0001-01-01"; text that cannot be parsed throws FormatException.
                addtime = Convert.ToDateTime(val).ToString("yyyy-MM-dd");

                dic.TryGetValue("content", out val);
                // Stored content is HTML-encoded, so "&lt;p&gt;" becomes "<p>"; a missing or empty
                // value becomes an empty string.
                content = string.IsNullOrEmpty(val) ? string.Empty : HttpContext.Current.Server.HtmlDecode(val);

                dic.Clear();
                // Response.Redirect with one argument ends the response, so a file without a title
                // stops the request here.
                if (string.IsNullOrEmpty(title))
                {
                    HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
            }
        }
    }
    /// <summary>
    /// 销售产品列表
    /// </summary>
    public class SellProduct
    {
        /// <summary>
        /// Only the DataRow constructor fills every field; the four-argument constructor sets just
        /// the link, title, picture and price.
        /// </summary>
        public string Rowid { set { rowid = value; } }
        public string Usersignpic { set { usersignpic = value; } }
        public string Userweb { set { userweb = value; } }
        public string Infourl { set { infourl = value; } }
        public string Infoid { set { infoid = value; } }
        public string Infotitle { set { infotitle = value; } }
        public string Infopicpath { set { infopicpath = value; } }
        public string Infodes { set { infodes = value; } }
        public string Infomnum { set { infomnum = value; } }
        public string Infoprice { set { infoprice = value; } }
        public string Addtime { set { addtime = value; } }
        public string Commode { set { commode = value; } }
        public string Comarea { set { comarea = value; } }
        public string Comname { set { comname = value; } }
        public string Compoint { set { compoint = value; } }
        public string Comtel { set { comtel = value; } }
        public string Groupid { set { groupid = value; } }

        string rowid;
        string usersignpic;
        string userweb;
        string infourl;
        string infoid;
        string infotitle;
        string infopicpath;
        string infodes;
        string infomnum;
        string infoprice;
        string addtime;
        string commode;
        string comarea;
        string comname;
        string compoint;
        string comtel;
        string groupid;

        /// <summary>
        /// Expects a fixed column layout: 0 row number, 1 info ID, 2 title, 3 picture, 4
        /// description, 5 minimum quantity, 6 unit, 7 price, 8 add time, 9 mode ID, 10 user key for
        /// the shop path, 11 area, 12 company name, 13 point, 14 phone, 15 group ID.
        /// </summary>
        public SellProduct(DataRow row, Hashtable hashtable)
        {
            // The detail page is "tradeinfo_" plus the info ID plus the configured file extension,
            // e.g. ID 42 gives "tradeinfo_42" followed by that extension, placed under the shop
            // path found from column 10.
            infourl = SysData.GetUserWebFilePath(row[10].ToString(), string.Format("tradeinfo_{0}{1}", row[1].ToString(), ConfigHelper.GetWebFileEx), false);
            rowid = row[0].ToString();
            infoid = row[1].ToString();
            infotitle = row[2].ToString();
            // The leading slash is added even when column 3 is empty, which gives "/".
            infopicpath = "/" + row[3].ToString();
            infodes = row[4].ToString();
            // A quantity of "0" gives an empty string; otherwise quantity, unit and "起" are
            // joined, e.g. "10" with an empty unit gives "10件起", and "5" with unit "箱" gives
            // "5箱起".
            infomnum = row[5].ToString() == "0" ? string.Empty : string.Format("{0}{1}起", row[5].ToString(), string.IsNullOrEmpty(row[6].ToString()) ? "件" : row[6].ToString());
            // Only the exact text "0.00" becomes "面议"; "0" or "0.0" would be shown as is.
            infoprice = row[7].ToString() == "0.00" ? "面议" : row[7].ToString();
            // The add time is reparsed and shown as yyyy/MM/dd; an unparseable value throws
            // FormatException.
            addtime = Convert.ToDateTime(row[8].ToString()).ToString("yyyy/MM/dd");
            // Column 9 holds a mode ID, which ConfigHelper turns into a display name.
            commode = ConfigHelper.GetComModeNameByID(row[9].ToString());
            comarea = row[11].ToString();
            comname = row[12].ToString();
            compoint = row[13].ToString();
            comtel = row[14].ToString();
            // The same path lookup with an empty file name gives the shop's base address.
            userweb = SysData.GetUserWebFilePath(row[10].ToString(), string.Empty, false);
            // The badge comes from the key "grouppic_" plus the group ID, e.g. group 3 looks up
            // "grouppic_3" and gets a leading "/"; a group with no entry gets an empty string, and
            // a null hashtable throws NullReferenceException.
            usersignpic = hashtable.ContainsKey(string.Format("grouppic_{0}", row[15].ToString())) ? string.Format("/{0}", hashtable[string.Format("grouppic_{0}", row[15].ToString())].ToString()) : string.Empty;
            groupid = row[15].ToString();
        }

        /// <summary>
        /// Short form for simple lists; all other fields stay null.
        /// </summary>
        public SellProduct(string Infourl, string Infotitle, string Infopicpath, string Infoprice)
        {
            infourl = Infourl;
            infotitle = Infotitle;
            infopicpath = Infopicpath;
            infoprice = Infoprice;
        }
    }
    /// <summary>
    /// 销售产品列表
    /// </summary>
    public class SellProductList
    {
        /// <summary>
        /// SellProductList has no constructor, so unset strings and the attribute list are null,
        /// ints are 0 and the bool is false until a caller sets them.
        /// </summary>
        public bool Showallproclassfastlink { set { showallproclassfastlink = value; } }
        public string Linkurl { set { linkurl = value; } }
        public string Requestsearchprov { set { requestsearchprov = value; } }
        public string Requestsearchattrvallink { set { requestsearchattrvallink = value; } }
        public string Requestseachkeylink { set { requestseachkeylink = value; } }
        public string Getclassrelbrandlistlink { set { getclassrelbrandlistlink = value; } }
        public string Prolabel { set { prolabel = value; } }
        public string Requestsearchbrandlink { set { requestsearchbrandlink = value; } }
        public string Searchclasslistlink { set { searchclasslistlink = value; } }
        public string Selectedclasslistlink { set { selectedclasslistlink = value; } }
        public string Showtype { set { showtype = value; } }
        public int Classid { set { classid = value; } }
        public int Brandid { set { brandid = value; } }
        public string Brandname { set { brandname = value; } }
        public string Attrval { set { attrval = value; } }
        public string Searchpronamekey { set { searchpronamekey = value; } }
        public string Searchproinkey { set { searchproinkey = value; } }
        public int Order { set { order = value; } }
        public int Lowprice { set { lowprice = value; } }
        public int Highprice { set { highprice = value; } }
        public string Areatype { set { areatype = value; } }
        public int Areaid { set { areaid = value; } }
        public string Mode { set { mode = value; } }
        public int Groupid { set { groupid = value; } }
        public IList<ProAttr> Proclassattr { set { proclassattr = value; } }

        bool showallproclassfastlink;
        string linkurl;
        string requestsearchprov;
        string requestsearchattrvallink;
        string requestseachkeylink;
        string getclassrelbrandlistlink;
        string prolabel;
        string requestsearchbrandlink;
        string searchclasslistlink;
        string selectedclasslistlink;
        string showtype;
        int classid;
        int brandid;
        string brandname;
        string attrval;
        string searchpronamekey;
        string searchproinkey;
        int order;
        int lowprice;
        int highprice;
        string areatype;
        int areaid;
        string mode;
        int groupid;
        IList<ProAttr> proclassattr;
    }
    /// <summary>
    /// 求购产品列表
    /// </summary>
    public class BuyProduct
    {
        /// <summary>
        /// BuyProduct gets all its values from the constructor below or from these setters.
        /// </summary>
        public string Infourl { set { infourl = value; } }
        public string Infotitle { set { infotitle = value; } }
        public string Infopicpath { set { infopicpath = value; } }
        public string Proformat { set { proformat = value; } }
        public string Infomnum { set { infomnum = value; } }
        public string Infoprice { set { infoprice = value; } }
        public string Addtime { set { addtime = value; } }
        public string Comarea { set { comarea = value; } }

        string infourl;
        string infotitle;
        string infopicpath;
        string proformat;
        string infomnum;
        string infoprice;
        string addtime;
        string comarea;
        /// <summary>
        /// The parameter order is not the field order: Comarea comes before Infomnum, Infoprice and
        /// Addtime, so positional callers must follow this order.
        /// </summary>
        public BuyProduct(string Infourl, string Infotitle, string Infopicpath, string Proformat, string Comarea, string Infomnum, string Infoprice, string Addtime)
        {
            infourl = Infourl;
            infotitle = Infotitle;
            infopicpath = Infopicpath;
            proformat = Proformat;
            infomnum = Infomnum;
            infoprice = Infoprice;
            addtime = Addtime;
            comarea = Comarea;
        }
    }
    /// <summary>
    /// 求购产品列表
    /// </summary>
    public class BuyProductList
    {
        /// <summary>
        /// BuyProductList holds the same kind of search and link values as SellProductList, without
        /// the brand, price range, sort order, attribute list and show-type members.
        /// </summary>
        public bool Showallproclassfastlink { set { showallproclassfastlink = value; } }
        public string Linkurl { set { linkurl = value; } }
        public string Requestsearchprov { set { requestsearchprov = value; } }
        public string Requestsearchattrvallink { set { requestsearchattrvallink = value; } }
        public string Requestseachkeylink { set { requestseachkeylink = value; } }
        public string Getclassrelbrandlistlink { set { getclassrelbrandlistlink = value; } }
        public string Prolabel { set { prolabel = value; } }
        public string Searchclasslistlink { set { searchclasslistlink = value; } }
        public string Selectedclasslistlink { set { selectedclasslistlink = value; } }
        public int Classid { set { classid = value; } }
        public string Searchpronamekey { set { searchpronamekey = value; } }
        public string Searchproinkey { set { searchproinkey = value; } }
        public string Areatype { set { areatype = value; } }
        public int Areaid { set { areaid = value; } }
        public string Mode { set { mode = value; } }
        public int Groupid { set { groupid = value; } }

        bool showallproclassfastlink;
        string linkurl;
        string requestsearchprov;
        string requestsearchattrvallink;
        string requestseachkeylink;
        string getclassrelbrandlistlink;
        string prolabel;
        string searchclasslistlink;
        string selectedclasslistlink;
        int classid;
        string searchpronamekey;
        string searchproinkey;
        string areatype;
        int areaid;
        string mode;
        int groupid;
    }
    /// <summary>
    /// 产品信息
    /// </summary>
    public class ProductData
    {
        /// <summary>
        /// ProductData has no fields or properties.
        /// </summary>
        public ProductData()
        { }
    }
    /// <summary>
    /// 获取产品属性类型
    /// </summary>
    public class ProAttr
    {
        public string Name { set { name = value; } }
        public string Val { set { val = value; } }

        string name;
        string val;
        /// <summary>
        /// A plain name and value pair, stored as given.
        /// </summary>
        public ProAttr(string Name, string Val)
        {
            name = Name;
            val = Val;
        }
    }
    /// <summary>
    /// 商户详细信息
    /// </summary>
    public class ComInfo
    {
        /// <summary>
        /// ComInfo has two constructors that fill different subsets; Comworkersum is set by neither
        /// constructor, only by its setter.
        /// </summary>
        public string Username { set { username = value; } }
        public string Ugpicpath { set { ugpicpath = value; } }
        public string Compoint { set { compoint = value; } }
        public string Comname { set { comname = value; } }
        public string Commode { set { commode = value; } }
        public string Mainserver { set { mainserver = value; } }
        public string Address { set { address = value; } }
        public string Comtel { set { comtel = value; } }
        public string Comworkersum { set { comworkersum = value; } }
        public string Comurl { set { comurl = value; } }
        public string Groupid { set { groupid = value; } }

        string username;
        string ugpicpath;
        string compoint;
        string comname;
        string commode;
        string mainserver;
        string address;
        string comtel;
        string comworkersum;
        string comurl;
        string groupid;
        /// <summary>
        /// The full form also sets the point, the group picture path and the group ID.
        /// </summary>
        public ComInfo(string Comurl, string Comname, string Compoint, string Commode, string Mainserver, string Ugpicpath, string Address, string Comtel, string Username, string Groupid)
        {
            comurl = Comurl;
            comname = Comname;
            compoint = Compoint;
            commode = Commode;
            mainserver = Mainserver;
            ugpicpath = Ugpicpath;
            address = Address;
            comtel = Comtel;
            username = Username;
            groupid = Groupid;
        }
        /// <summary>
        /// The short form leaves compoint, ugpicpath and groupid null.
        /// </summary>
        public ComInfo(string Comurl, string Comname, string Commode, string Mainserver, string Address, string Comtel, string Username)
        {
            comurl = Comurl;
            comname = Comname;
            commode = Commode;
            mainserver = Mainserver;
            address = Address;
            comtel = Comtel;
            username = Username;
        }
    }

    /// <summary>
    /// 企业用户列表
    /// </summary>
    public class WebUserList
    {
        /// <summary>
        /// WebUserList has no constructor, so every member keeps its default until a caller sets
        /// it.
        /// </summary>
        public string Requestsearcharealink { set { requestsearcharealink = value; } }
        public string Getareachildlist { set { getareachildlist = value; } }
        public string Linkurl { set { linkurl = value; } }
        public string Requestseachkeylink { set { requestseachkeylink = value; } }
        public string Searchclasslistlink { set { searchclasslistlink = value; } }
        public string Selectedclasslistlink { set { selectedclasslistlink = value; } }
        public int Classid { set { classid = value; } }
        public string Searchcomnamekey { set { searchcomnamekey = value; } }
        public string Searchproinkey { set { searchproinkey = value; } }
        public string Areatype { set { areatype = value; } }
        public int Areaid { set { areaid = value; } }
        public string Mode { set { mode = value; } }
        public int Groupid { set { groupid = value; } }

        string requestsearcharealink;
        string getareachildlist;
        string linkurl;
        string requestseachkeylink;
        string searchclasslistlink;
        string selectedclasslistlink;
        int classid;
        string searchcomnamekey;
        string searchproinkey;
        string areatype;
        int areaid;
        string mode;
        int groupid;
    }
    /// <summary>
    /// 问答
    /// </summary>
    public class WenDa
    {
        /// <summary>
        /// Loaded by ID through the int constructor, or filled through these setters.
        /// </summary>
        public string Wtid { set { wtid = value; } }
        public string Title { set { title = value; } }
        /// <summary>
        /// The Wtuser setter writes the field named wtuname.
        /// </summary>
        public string Wtuser { set { wtuname = value; } }
        public string Des { set { des = value; } }
        public string Wtdate { set { wtdate = value; } }

        string wtid;
        string title;
        string wtuname;
        string des;
        string wtdate;
        /// <summary>
        /// Reads one question row by ID; an ID of zero or less leaves every field null and does not
        /// redirect.
        /// </summary>
        public WenDa(int WenDaID)
        {
            if (WenDaID > 0)
            {
                wtid = WenDaID.ToString();
                // TOP 1 means the loop below runs at most once; when no row matches, title stays
                // null.
                using (SqlDataReader objReader = DbHelper.ExecuteReader(string.Format("select top 1 wttitle,wtdes,wtuname,wtuid,wtdate from ecshiwt where id={0}", WenDaID.ToString())))
                {
                    while (objReader.Read())
                    {
                        title = objReader[0].ToString();
                        des = objReader[1].ToString();
                        // Column 3 is the asker's user ID: a value above 0 shows the name from
                        // column 2, otherwise "匿名" is shown; an empty or non-numeric value makes
                        // int.Parse throw FormatException.
                        wtuname = int.Parse(objReader[3].ToString()) > 0 ? objReader[2].ToString() : "匿名";
                        // Shown with minutes, e.g. "2000-01-02 08:05"; an unparseable date throws
                        // FormatException.
                        wtdate = Convert.ToDateTime(objReader[4].ToString()).ToString("yyyy-MM-dd HH:mm");
                    }
                }
                // Also reached when the row exists but its title is empty; the redirect ends the
                // response.
                if (string.IsNullOrEmpty(title))
                {
                    HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
            }
        }
    }
    /// <summary>
    /// 帮助
    /// </summary>
    public class Help
    {
        /// <summary>
        /// A Help is either loaded by ID or built as a list link from a URL and a title.
        /// </summary>
        public string Helpurl { set { helpurl = value; } }
        public string Title { set { title = value; } }
        public string Content { set { content = value; } }
        public string Helpnav { set { helpnav = value; } }

        string helpurl;
        string title;
        string content;
        string helpnav;
        public Help(int HelpID)
        {
            // An ID of zero or less loads nothing and does not redirect.
            if (HelpID > 0)
            {
                using (SqlDataReader objReader = DbHelper.ExecuteReader(string.Format("select top 1 title,content,classid from ecshelp where id={0}", HelpID.ToString())))
                {
                    while (objReader.Read())
                    {
                        // The navigation text is built by HelpClass from the row's class ID in
                        // column 2 and the configured file extension; a non-numeric class ID makes
                        // int.Parse throw before title is set.
                        helpnav = HelpClass.GetHelpClassToList(int.Parse(objReader[2].ToString()), Dalvodor.Common.ConfigHelper.GetWebFileEx);
                        title = objReader[0].ToString();
                        content = objReader[1].ToString();
                    }
                }
                // An empty title, from a missing row or an empty column, redirects and ends the
                // response.
                if (string.IsNullOrEmpty(title))
                {
                    HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
            }
        }
        /// <summary>
        /// List form: only the link and title are set, and helpnav and content stay null.
        /// </summary>
        public Help(string Helpurl, string Title)
        {
            helpurl = Helpurl;
            title = Title;
        }
    }
    /// <summary>
    /// 帮助列表
    /// </summary>
    public class HelpList
    {
        /// <summary>
        /// HelpList has no constructor; its three strings stay null until set.
        /// </summary>
        public string Helpnav { set { helpnav = value; } }
        public string Reqsearchhelpkeval { set { reqsearchhelpkeval = value; } }
        public string Childclasslist { set { childclasslist = value; } }

        string helpnav;
        string reqsearchhelpkeval;
        string childclasslist;
    }

    /// <summary>
    /// 旺铺活动
    /// </summary>
    public class WebHuoDong
    {
        /// <summary>
        /// A WebHuoDong is either built for a list from ready values or loaded with its content by
        /// ID.
        /// </summary>
        public string Hdurl { set { hdurl = value; } }
        public string Hdid { set { hdid = value; } }
        public string Title { set { title = value; } }
        public string Color { set { color = value; } }
        public string Addtime { set { addtime = value; } }
        public string Content { set { content = value; } }

        string hdurl;
        string hdid;
        string title;
        string color;
        string addtime;
        string content;
        /// <summary>
        /// List form: hdid and content stay null.
        /// </summary>
        public WebHuoDong(string Hdurl, string Title, string Addtime, string Color)
        {
            hdurl = Hdurl;
            title = Title;
            addtime = Addtime;
            color = Color;
        }
        /// <summary>
        /// Reads one row by ID, reformats its add date and keeps the content text as stored; an ID
        /// of zero or less leaves every field null and does not redirect.
        /// </summary>
        public WebHuoDong(int HuoDongID)
        {
            if (HuoDongID > 0)
            {
                hdid = HuoDongID.ToString();
                using (SqlDataReader objReader = DbHelper.ExecuteReader(string.Format("select top 1 title,des,adddate from ecssalenotice where id={0}", HuoDongID.ToString())))
                {
                    while (objReader.Read())
                    {
                        // Column 2 is shown as yyyy-MM-dd; it is parsed before title is set, so a
                        // bad date throws and the redirect below is never reached.
                        addtime = Convert.ToDateTime(objReader[2].ToString()).ToString("yyyy-MM-dd");
                        title = objReader[0].ToString();
                        content = objReader[1].ToString();
                    }
                }
                // No row or an empty title redirects to the error page and ends the response.
                if (string.IsNullOrEmpty(title))
                {
                    HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
            }
        }
    }
}
