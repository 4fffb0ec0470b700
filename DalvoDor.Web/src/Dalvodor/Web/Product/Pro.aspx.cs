/*
 * Builds a paged product listing filtered by the query string. Page_Load reads page, classid,
 * kindname, pinpaiid, btuisd, keywords and proprice. It appends one SQL condition per filter to
 * strWhere, which starts as "flag=1 ", and gathers a readable summary of the filters into getkey.
 * On the first request it calls Bind to fill the category and brand repeaters, then BindData to
 * load one page of 20 products and the pager text. The other public methods build HTML fragments
 * from the request and the database, so strWhere, pageIndexNow, listname and semp must be set
 * before the binding runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;




namespace DalvoDor.Web.Product
{
    public class Pro : System.Web.UI.Page
    {
        protected DalvoDor.Web.controls.allHead allHead1;
        protected Repeater Repclass;
        protected Repeater listpinpai;
        protected Repeater prodcutlist;
        protected Repeater listclass;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        #region 参数

     
        /// <summary>
        /// Every filter in Page_Load adds its condition to the end of this string, and BindData
        /// receives the finished string as its WHERE clause.
        /// </summary>
        public string strWhere = "flag=1 ";
        public string semp = string.Empty;
        public int pageIndexNow = 1;
        /// <summary>
        /// Bind sets this to 1 when the selected class has child classes and to 0 when it has none.
        /// It stays 0 when no class is selected.
        /// </summary>
        public int numclass = 0;
        public string ShowPageText = string.Empty;
        /// <summary>
        /// BindData sets this to the total record count returned by DataSelect. It keeps "0" if
        /// BindData throws before that point.
        /// </summary>
        public string num = "0";
        public string getkey = string.Empty;
        /// <summary>
        /// This is the breadcrumb HTML. GetP replaces it whenever a positive classid is given.
        /// </summary>
        public string listname = "&nbsp;&gt;&nbsp;全部分类";
        public string classname = "全部分类";
        public string webname = string.Empty;
        public string key = string.Empty;
        public string keys = string.Empty;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            SystemLable.GetSysInfo();
            webname = SystemLable.WebName;
            // A missing or empty page parameter means page 1. The catch also falls back to 1 if
            // the conversion throws.
            if (!string.IsNullOrEmpty(Request["page"]))
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request["page"]);
                }
                catch
                {
                    pageIndexNow = 1;
                }
            }
            else
            {
                pageIndexNow = 1;
            }
            //关键字
           
            string keywords = string.Empty;
            



            if (Util.GetStringToInt32(Request["classid"]) > 0)
            {
                // semp holds the attribute filter block from Getbute and is built only for a
                // positive classid.
                semp = Getbute(Util.GetStringToInt32(Request["classid"]));
            }
          
            if (Util.GetStringToInt32(Request["classid"]) > 0 && !string.IsNullOrEmpty(Request["kindname"]))
            {

                try
                {
                    // The condition matches products in the class itself or in any class whose
                    // pipe-delimited Class_Path contains the id. For classid 7 and Class_Path
                    // "3|7|12", the test looks for "|7|" inside "|3|7|12|" and finds it. A path
                    // containing 17 does not match, because the pipes on both sides keep 7 from
                    // matching part of a longer number.
                    strWhere += " and  (pro_kind=" + Util.GetStringToInt32(Request["classid"]) + " or pro_kind in(select Class_ID from MT_Proclass where  CHARINDEX('|'+Ltrim(Str(" + Util.GetStringToInt32(Request["classid"]) + "))+'|','|'+Class_Path+'|',0)>0))";
                }
                catch
                {

                }
                listname = GetP(Util.GetStringToInt32(Request["classid"]));

            }
            else if (Util.GetStringToInt32(Request["classid"]) > 0 && string.IsNullOrEmpty(Request["kindname"]))
            {
                try
                {
                    strWhere += " and  (pro_kind=" + Util.GetStringToInt32(Request["classid"]) + " or pro_kind in(select Class_ID from MT_Proclass where  CHARINDEX('|'+Ltrim(Str(" + Util.GetStringToInt32(Request["classid"]) + "))+'|','|'+Class_Path+'|',0)>0))";
                }
                catch
                {

                }
                listname = GetP(Util.GetStringToInt32(Request["classid"]));
                keywords += UsuWebData.ClassName(Util.GetStringToInt32(Request["classid"])) + "&nbsp;";

            }
            else
            {

                listname = "&nbsp;&gt;&nbsp;全部分类";
            }
            //品牌
            if (Util.GetStringToInt32(Request["pinpaiid"]) > 0)
            {
                // The summary text uses Request["pinpaiid"], but the filter parses the
                // query-string value with TryParse. A value that is not numeric there becomes
                // bandID=0.
                keywords += UsuWebData.getpinpainame(Util.GetStringToInt32(Request["pinpaiid"]));
                int bandId;
                int.TryParse(Request.QueryString["pinpaiid"], out bandId);
                strWhere += " and bandID=" + bandId;
            }
            //不操作栏目信息
            if (!string.IsNullOrEmpty(Request["btuisd"]) && Server.UrlDecode(Request["btuisd"]).Contains("|"))
            {
                string btn = Server.UrlDecode(Request["btuisd"]);
                strWhere += " and btnid like N'%" + btn.Replace("'", "''") + "%'";
            }

            


            #region   keywords

            if (!string.IsNullOrEmpty(Request["keywords"]))
            {

                // This assignment replaces the summary collected so far instead of adding to it,
                // so class and brand text are dropped when keywords are present. The same term is
                // then searched in three columns.
                keywords = Util.ClearUnSafeString(Server.UrlDecode(Request["keywords"]));   //设置关键字
                key = Util.ClearUnSafeString(Request["keywords"]);     //关键字查询
                string keyLiteral = key.Replace("'", "''");
                strWhere += " and (pro_type like N'%" + keyLiteral + "%'  or pro_brandName like N'%" + keyLiteral + "%'  or pro_type1 like  N'%" + keyLiteral + "%'  )";
            }
            #endregion

            #region 商品价格
            if (!string.IsNullOrEmpty(Request["proprice"]))
            {

                // Values 1 to 6 select fixed ranges of pro_vipprice, and any other number adds no
                // condition. For example, proprice=3 adds 100 <= pro_vipprice < 150. Case 1
                // requires a price above 0, so items priced 0 are left out.
                switch (Util.GetStringToInt32(Request["proprice"]))
                {
                    case 1:
                        strWhere += "and pro_vipprice>0 and pro_vipprice<50";
                        keywords += " 价格0-49";
                        break;
                    case 2:
                        strWhere += "and pro_vipprice>=50 and pro_vipprice<100";
                        keywords += " 价格50-99";
                        break;
                    case 3:
                        strWhere += "and pro_vipprice>=100 and pro_vipprice<150";
                        keywords += " 价格100-149";
                        break;
                    case 4:
                        strWhere += "and pro_vipprice>=150 and pro_vipprice<200";
                        keywords += " 价格150-199";
                        break;
                    case 5:
                        strWhere += "and pro_vipprice>=200 and pro_vipprice<400";
                        keywords += " 价格200-399";
                        break;
                    case 6:
                        strWhere += "and pro_vipprice>=400";
                        keywords += " 价格400以上";
                        break;


                }

            }
            getkey = keywords;
            #endregion


          
            // On postback nothing is rebound; only the first request fills the repeaters.
            if (!IsPostBack)
            {
                // With no classid, Bind(0) shows all top-level classes. Otherwise Bind receives
                // the parsed id.
                if (string.IsNullOrEmpty(Request["classid"]))
                {
                    Bind(0);
                    BindData(strWhere);
                }
                else
                {
                    Bind(Util.GetStringToInt32(Request["classid"]));
                    BindData(strWhere);
                }



            }


        
        
        
        }



        #region 自定义事件

        /// <summary>
        /// 栏目导航
        /// </summary>
        /// <param name="classid"></param>
        /// <returns></returns>
        public string Getbute(int classid)
        {

            // First the class's Class_typeid is looked up. Then each MT_butes row of that type
            // becomes a dt with the name cut to 5 characters and a dd holding one link per
            // comma-separated value of butesdes, built by Getblist. An unknown class or a type
            // with no rows produces an empty "<dl></dl>".
            StringBuilder s = new StringBuilder();
            int typeid = Util.GetStringToInt32(Convert.ToString(SqlHelper.ExecuteScalar("select top 1 Class_typeid from MT_Proclass where Class_ID=" + classid)));
            using (SqlDataReader sds = SqlHelper.ExecuteReader("select id,butesname,butesdes,butestyint from MT_butes where typeid=" + typeid))
            {
                s.Append("<dl>");
                while (sds.Read())
                {
                    s.Append("<dt>" + Util.GetSomeString(sds[1].ToString(), 5) + "：</dt><dd>" + Getblist(sds[2].ToString(), sds[0].ToString(), classid.ToString()) + "</dd>");
                }
            }
            s.Append("</dl>");
            return s.ToString();
        }
       /// <summary>
        /// 栏目列表
       /// </summary>
        /// <param name="temp"></param>
        /// <param name="id"></param>
        /// <param name="classid"></param>
        /// <returns></returns>
        public string Getblist(string temp, string id, string classid)
        {

            // Each comma-separated value becomes a link that carries classid, the current pinpaiid
            // and btuisd="id|position". For id "4" and temp "A,B", the second link carries btuisd
            // "4|1". The link whose id and position match the current btuisd gets class 'curr'. An
            // empty temp returns an empty string.
            StringBuilder s = new StringBuilder();

            if (!string.IsNullOrEmpty(temp))
            {
                for (int i = 0; i < temp.Split(',').Length; i++)
                {
                    s.Append("<div><a");
                    if (!string.IsNullOrEmpty(Request["btuisd"]) && Server.UrlDecode(Request["btuisd"]).Contains("|") && Request["btuisd"].Split('|')[0] == id && Request["btuisd"].Split('|')[1] == i.ToString())
                    {
                        s.Append(" class='curr'");

                    }
                    // These links carry only classid, pinpaiid and btuisd, so following one drops
                    // any keywords or price filter.
                    s.Append(" title='" + temp.Split(',')[i] + "' href='?classid=" + classid + "&pinpaiid=" + Server.UrlEncode(Request["pinpaiid"]) + "&btuisd=" + Server.UrlEncode(id + "|" + i) + "' >" + temp.Split(',')[i] + "</a></div>");
                }
            }
            return s.ToString();
        }

        /// <summary>
        /// 栏目导航
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetP(int id)
        {
            // The string from UsuWebData.GetClassName is split on '|' into entries, each read as
            // "id,name", and every entry becomes one breadcrumb link. For "3,A|7,B" the result is
            // "&nbsp;&gt;&nbsp;A" followed by "&nbsp;&gt;&nbsp;B", each linked to its classid. An
            // entry without a comma throws, and the catch returns the links built up to that
            // point.
            StringBuilder allclass = new StringBuilder();
            string[] C;

            string sels = UsuWebData.GetClassName(id);
            C = sels.Split('|');
            try
            {
                for (int j = 0; j < C.Length; j++)
                {
                    allclass.Append("&nbsp;&gt;&nbsp;<a href='?classid=" + C[j].Split(',')[0] + "' >" + C[j].Split(',')[1] + "</a>");
                }
            }
            catch
            {
            }
            return allclass.ToString();
        }





        public void Bind(int classid)
        {


            // For a positive classid, listclass shows the top-level class of the selection and
            // Repclass shows the direct children of classid. For 0, listclass lists every
            // top-level class in descending id order and Repclass gets an empty table. listpinpai
            // always gets every brand.
            string sql = string.Empty;
            string id = "0";
            DataTable dcs = new DataTable();
            DataTable dcs1 = new DataTable();
            if (classid > 0)
            {
                using (SqlDataReader rd = SqlHelper.ExecuteReader("select Class_ID,Class_Name,Parent_ID from MT_Proclass where Class_ID=" + classid))
                {

                    while (rd.Read())
                    {
                        // A Parent_ID of 0 means the class is top-level and is shown itself.
                        // Otherwise the parent's name and id are used. For example, class 12 with
                        // Parent_ID 3 gives classname = the name of class 3 and id = "3".
                        if (int.Parse(rd[2].ToString()) == 0)
                        {
                            id = rd[0].ToString();
                            classname = Util.GetSomeString(rd[1].ToString(), 10);
                        }
                        else
                        {
                            id = rd[0].ToString();
                            classname = Util.GetSomeString((string)SqlHelper.ExecuteScalar("select Class_Name from MT_Proclass where Class_ID=" + Util.GetStringToInt32(rd[2].ToString())), 10);
                            id = rd[2].ToString();
                        }
                    }
                }
                
                // If no row was read, id stays "0" and this query returns an empty table.
                dcs = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name,Parent_ID from MT_Proclass where Class_ID=" + int.Parse(id));
                dcs1 = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name,Parent_ID from MT_Proclass where Parent_ID=" + classid);
                
                if (dcs1.Rows.Count > 0)
                {
                    numclass = 1;
                }
                else
                {
                    numclass = 0;
                }
            }
            else
            {     
                
                dcs = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name,Parent_ID from MT_Proclass where Parent_ID=0 order by Class_ID desc"); 
            }
            listclass.DataSource = dcs;
            listclass.DataBind();
            Repclass.DataSource = dcs1;
            Repclass.DataBind();

          

            sql = "select ID,bandName from MT_band ";

            listpinpai.DataSource=SqlHelper.ExecuteDataTable(sql);
            listpinpai.DataBind();

        }

        public string getclass(int id)
        {
            // Builds one list item link for each direct child of the given class, with the name
            // cut to 6 characters.
            StringBuilder s = new StringBuilder();
            using (SqlDataReader sds = SqlHelper.ExecuteReader("select Class_ID,Class_Name,Parent_ID from MT_Proclass where Parent_ID=" + id + ""))
            {
                while (sds.Read())
                {
                    s.Append("<li><a href='?classid=" + sds[0].ToString() + "'>" + Util.GetSomeString(sds[1].ToString(), 6) + "</a></li>");
                }
            }
            return s.ToString();

        }





        public void BindData(string Where)
        {
            try
            {
               
                // keys becomes the query string used in the pager links and carries classid,
                // pinpaiid, keywords and btuisd, each URL-encoded. proprice is not carried. When
                // classid is absent, keys starts with '&'.
                if (!string.IsNullOrEmpty(Request["classid"]))
                {
                    keys = "classid=" + Server.UrlEncode(Request["classid"]);
                }
                if (!string.IsNullOrEmpty(Request["pinpaiid"]))
                {
                    keys += "&pinpaiid=" + Server.UrlEncode(Request["pinpaiid"]);
                }

                if (!string.IsNullOrEmpty(Request["keywords"]))
                {
                    keys += "&keywords=" + Server.UrlEncode(Request["keywords"]);

                }
               
                if(!string.IsNullOrEmpty(Request["btuisd"]))
                {
                    keys += "&btuisd=" + Server.UrlEncode(Request["btuisd"]); 

                }


                string keyField = "pro_vipprice";

                DataSet ds = new DataSet();
                DataSelect dataSelect = new DataSelect();
                // Fetches page pageIndexNow of MT_Pro, 20 rows per page, with pro_id as the key
                // column and the accumulated condition as the WHERE clause.
                ds = dataSelect.GetData("MT_Pro", pageIndexNow, 20, "pro_id,pro_type,pro_brandName,pro_price,pro_vipprice,pro_des,status,pro_ispic,pro_picpath", "pro_id", Where, keyField);

                // The second table of dsTemp holds the total count in its first cell.
                num = dataSelect.dsTemp.Tables[1].Rows[0][0].ToString();
                // Pager links are built only when the page has rows. An empty result shows a
                // notice instead.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = dataSelect.PageText("Pro.aspx?" + keys);
                }
                else
                {
                    ShowPageText = "<font  style='font-size:14px;font-weight:700' >提示：暂无任何商品信息！</font>";
                }
                prodcutlist.DataSource = ds.Tables[0];
                prodcutlist.DataBind();
            }
            catch
            {


            }



        }
       


        public string GetDes(string str, int num)
        {

            // If WebUtility.InputText throws, the input string is returned as it came in.
            try
            {
                str = WebUtility.InputText(str, num);
            }
            catch
            {


            }

            return str;
        }

        public string pinproclass(string pid)
        {
            // Returns "curr" only when pid is the same string as the current pinpaiid, so the
            // active brand link can be marked. Otherwise it returns an empty string.
            string strclass = string.Empty;
            if (pid == Request["pinpaiid"])
            {

                strclass = ("curr");
            }
            else
            {
                strclass = string.Empty;
            }

            return strclass;
        }




        /// <summary>
        /// 商品列表排序
        /// </summary>
        public string GetnewsbyClassid(string id, string pid)
        {
            // Lists up to 5 products of class id, leaving out the product pid. Names are cut to 12
            // characters with SafeString, and a red marker is added when ishot is "1". id goes
            // into the SQL as given, while pid is converted to an integer first.
            StringBuilder newinfo = new StringBuilder();
              newinfo.Append("<ul>");
            using (SqlDataReader drnews = SqlHelper.ExecuteReader("select top 5 pro_id,pro_brandName,pro_type,ishot from MT_Pro where  classID=" + id + " and pro_id<>" + Util.GetStringToInt32(pid) + ""))
            {
              
                while (drnews.Read())
                {


                    newinfo.Append("<li style='margin-top:5px;'><a title='" + drnews[2].ToString() + "' href='ProInfo.aspx?id=" + drnews[0].ToString() + "&classid=" + UsuWebData.GetClassid(drnews[0].ToString()) + "'>" + SafeString(drnews[2].ToString(), 12) + "</a>");

                    if (drnews[3].ToString() == "1")
                    {
                        newinfo.Append("&nbsp;<font style='color:red; font-weight:700; '>热</font>");
                    }
                    newinfo.Append("</li>");

                }

            }
            newinfo.Append("</ul>");
            return newinfo.ToString();
        }

        public string Getnewsby(string id)
        {
            // Shows the first product of the class as a table with its picture, name and two more
            // fields, and records its id in proid. If a product was found, GetnewsbyClassid adds
            // the other products of the class without it. Otherwise a notice is shown.
            StringBuilder newinfo = new StringBuilder();
            string proid = string.Empty;
            using (SqlDataReader drnews = SqlHelper.ExecuteReader("select top 1 pro_id,pro_brandName,pro_picpath,pro_type,dxguige,jiekouway from MT_Pro where  classID=" + id + ""))
            {

                newinfo.Append("<table>");
                while (drnews.Read())
                {
                    newinfo.Append("<tr><td rowspan='4'><a href='ProInfo.aspx?id=" + drnews[0].ToString() + "&classid=" + UsuWebData.GetClassid(drnews[0].ToString()) + "'><img  src='" + drnews[2].ToString() + "' width='60' height='60' border='0'></a></td></tr>");
                    newinfo.Append("<tr><td><a title='" + drnews[3].ToString() + "' style='font-size:12px;' href='ProInfo.aspx?id=" + drnews[0].ToString() + "&classid=" + UsuWebData.GetClassid(drnews[0].ToString()) + "'>商品名称：" + SafeString(drnews[3].ToString(), 10) + "</a></td></tr>");
                    newinfo.Append("<tr><td style='font-size:12px;'>商品类型：" + drnews[4].ToString() + "</td></tr>");
                    newinfo.Append("<tr><td style='font-size:12px;'>商品特点：" + drnews[5].ToString() + "</td></tr>");
                    proid = drnews[0].ToString();
                }



                newinfo.Append("</table>");
                if (!string.IsNullOrEmpty(proid))
                {
                    newinfo.Append(GetnewsbyClassid(id, proid));
                }
                else
                {
                    newinfo.Append("<font color='red' style='font-size:14px;font-weight:700' >提示：暂无任何商品信息！</font>");
                }
            }
            return newinfo.ToString();
        }

        public static string SafeString(string str, int num)
        {
            // Returns the first num characters, and strings shorter than num come back unchanged.
            // For example, ("abcdef", 4) gives "abcd". A null str throws.
            if (str.Length < num)
            {
                return str;
            }
            else
                return str.Substring(0, num);





        }

        #endregion




}
}
