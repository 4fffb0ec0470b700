/*
 * Serves the admin product list: it turns query-string values (page, keyword, brandtext, classid,
 * Stockup, Status) into a SQL condition in strWhere, then BindData pages the MT_Pro rows into the
 * prolist repeater and builds the paging links. The search button only redirects with those values
 * in the query string, so the filters always reach the list through Page_Load. Query-string links
 * with id, delid, hotid, isid or statusid plus action run a single-row change or delete and then
 * redirect back to the referring page. The delete and batch-update buttons read comma-separated
 * product ids from the valuelist hidden field.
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
using DalvoDor.TemplateAction;
using System.Text;
using DalvoDor.DBUtility;
using DalvoDor.Model;
namespace DalvoDor.Web.admin.Pro
{
    public partial class Pro_Manage : PageBase
    {
        /// <summary>
        /// Starts as a condition that is always true, so each filter can simply append " and ...".
        /// Page_Load compares it with its trimmed start value to tell whether keyword, brand or
        /// class filters were added.
        /// </summary>
        public string strWhere = " pro_id<>0 ";
        /// <summary>
        /// Query-string text for the Stockup and Status filters, appended to the paging links in
        /// BindData so the other pages keep the same filters.
        /// </summary>
        public string search = string.Empty;
        public int pageIndexNow = 1;
        /// <summary>
        /// Paging markup from Pager.PageText, left empty when there is one page or no rows.
        /// </summary>
        public string ShowPageText = string.Empty;
        /// <summary>
        /// Sort column handed to Pager.PageSelect; the Stockup filter switches it to Stock.
        /// </summary>
        public string order = "pro_id";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);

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

            // The keyword is matched against pro_type with a contains-style LIKE; single quotes
            // are doubled so the text stays inside the N'...' literal.
            string keywordStr = Util.ClearUnSafeString(Server.UrlDecode(Request["keyword"])); ;
            if (!string.IsNullOrEmpty(keywordStr))
            {
                strWhere += " and  pro_type like N'%" + keywordStr.Replace("'", "''") + "%' ";
                keyword.Text = keywordStr;
            }

            if (!string.IsNullOrEmpty(Request["brandtext"]))
            {
                strWhere += " and  pro_brandName like N'%" + Util.ClearUnSafeString(Server.UrlDecode(Request["brandtext"])).Replace("'", "''") + "%'";
                brandtext.Text = Request["brandtext"];
            }
            if (!string.IsNullOrEmpty(Request["classid"]) && Request["classid"] != "0")
            {
                // Matches products of the chosen class itself or of any class whose Class_Path
                // holds the id as a whole pipe-separated entry. For example, classid 5 and a
                // Class_Path of 1|5|12 give |1|5|12|, which contains |5|; a path of 1|15 gives
                // |1|15|, which does not.
                this.strWhere += " and  (pro_kind=" + Util.GetStringToInt32(Request["classid"]) + " or pro_kind in(select Class_ID from MT_Proclass where  CHARINDEX('|'+Ltrim(Str(" + Util.GetStringToInt32(Request["classid"]) + "))+'|','|'+Class_Path+'|',0)>0))";
            }
            // Binds here on every request, postbacks included, when a keyword, brand or class
            // filter was added; on a first load the list is bound again below after the Stockup
            // and Status filters are added.
            if (this.strWhere.Trim() != "pro_id<>0")
            {
                BindData(this.strWhere);
            }

            if (!Page.IsPostBack)
            {

                BindDataKind();
                int a = 0;
                if (!string.IsNullOrEmpty(Request["classid"]) && Request["classid"] != "0")
                {
                    kindid.SelectedValue = Request["classid"];

                }
                // Stockup 1 filters on Stock=0, and any other nonzero value filters on Stock=1
                // (Stockup=2 gives Stock=1). The list is then sorted by Stock.
                if (!string.IsNullOrEmpty(Request["Stockup"]))
                {
                    if (Util.GetStringToInt32(Request["Stockup"]) != 0)
                    {
                        a = 0;
                        if (Util.GetStringToInt32(Request["Stockup"]) == 1)
                        {
                            a = 0;
                        }
                        else
                        {
                            a = 1;
                        }
                        strWhere += " and  Stock=" + a;
                        search = "&Stockup=" + Request["Stockup"];
                        order = "Stock";
                        dbStock.SelectedValue = Request["Stockup"];
                    }
                }
                // Status codes come in pairs over four columns: 1/2 status, 3/4 isRecomm, 5/6
                // ishot, 7/8 flag. The odd code filters on 1 and the even code on 0, so Status=6
                // adds " and ishot=0". Any other nonzero code adds no clause but is still carried
                // into the paging links.
                if (!string.IsNullOrEmpty(Request["Status"]))
                {
                    if (Util.GetStringToInt32(Request["Status"]) != 0)
                    {

                        a = 0;
                        if (Util.GetStringToInt32(Request["Status"]) == 1 || Util.GetStringToInt32(Request["Status"]) == 3 || Util.GetStringToInt32(Request["Status"]) == 5 || Util.GetStringToInt32(Request["Status"]) == 7)
                        {
                            a = 1;
                        }
                        else if (Util.GetStringToInt32(Request["Status"]) == 2 || Util.GetStringToInt32(Request["Status"]) == 4 || Util.GetStringToInt32(Request["Status"]) == 6 || Util.GetStringToInt32(Request["Status"]) == 8)
                        {
                            a = 0;
                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 1 || Util.GetStringToInt32(Request["Status"]) == 2)
                        {

                            strWhere += " and  status=" + a;


                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 3 || Util.GetStringToInt32(Request["Status"]) == 4)
                        {
                            strWhere += " and  isRecomm=" + a;


                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 5 || Util.GetStringToInt32(Request["Status"]) == 6)
                        {
                            strWhere += " and  ishot=" + a;


                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 7 || Util.GetStringToInt32(Request["Status"]) == 8)
                        {
                            strWhere += " and  flag=" + a;


                        }

                        // Appended after any Stockup part, so paging links carry both filters.
                        search += "&Status=" + Request["Status"];
                        dbStatus.SelectedValue = Request["Status"];
                    }
                }
                // Single-row actions come from links, so they run only on a GET. The value of
                // action is written as an integer into one column, and the redirect to the
                // referrer reloads the list with the change. When Response.Redirect ends the
                // response, its ThreadAbortException is raised again after the empty catch, so the
                // redirect still takes effect.
                if (!string.IsNullOrEmpty(Request["id"]) && !string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        int tid = Util.GetStringToInt32(Request["id"]);
                        // This update runs before the BindData call below; the other actions run
                        // after it, and each one then redirects.
                        Pro_Action(Request["id"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                // Rebinds with the full condition, now including the Stockup and Status parts,
                // which the earlier bind did not have.
                BindData(this.strWhere);

                if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
                {
                    try
                    {
                        int tid = Util.GetStringToInt32(Request["delid"]);
                        Pro_Del(Request["delid"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                if (!string.IsNullOrEmpty(Request["hotid"]) && !string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        int tid = Util.GetStringToInt32(Request["hotid"]);
                        Pro_Hot(Request["hotid"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                if (!string.IsNullOrEmpty(Request["isid"]) && !string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        int tid = Util.GetStringToInt32(Request["isid"]);
                        Pro_isr(tid);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                if (!string.IsNullOrEmpty(Request["statusid"]) && !string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        int tid = Util.GetStringToInt32(Request["statusid"]);
                        Pro_status(tid);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }

                }


            }
        }
        /// <summary>
        /// 删除产品相片
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_Del(string _id)
        {
            try
            {
                // Image files are removed before the rows that name them. The main picture and any
                // local images in the pro_des HTML are read before the MT_Pro row is deleted, and
                // the gallery paths in MT_Propic are read before those rows are deleted.
                if (!string.IsNullOrEmpty(_id))
                {
                    StringBuilder cmdText = new StringBuilder();
                    using (SqlDataReader rdr = SqlHelper.ExecuteReader("select pro_picpath,pro_des from MT_Pro where pro_id=" + Util.GetStringToInt32(_id)))
                    {
                        while (rdr.Read())
                        {
                            Util.DelFile(Server.MapPath("~/" + rdr[0].ToString()));
                            // Util.GetImgSrcListByString returns the image sources found in the
                            // description as one comma-separated string, which is split below.
                            string imgstr = Util.GetImgSrcListByString(rdr[1].ToString());
                            foreach (string chr in imgstr.Split(','))
                            {
                                string tmpValue = chr; ;
                                // An image from another host ("http://...") is no file of this site.
                                if (!tmpValue.Contains(":"))
                                {
                                    Util.DelFile(Server.MapPath("~" + tmpValue));
                                }

                            }
                        }
                    }
                    SqlHelper.ExecuteNonQuery("delete from MT_Pro where pro_id=" + Util.GetStringToInt32(_id));

                    using (SqlDataReader rdr3 = SqlHelper.ExecuteReader("select propicUrl from MT_Propic where  proid=" + Util.GetStringToInt32(_id)))
                    {
                        while (rdr3.Read())
                        {
                            Util.DelFile(Server.MapPath("~/" + rdr3[0].ToString()));

                        }
                    }
                    // Removes the gallery rows, comments and favourites of the product in one
                    // batch; the three statements are separated by semicolons.
                    cmdText.Append("delete from MT_Propic where proid=" + Util.GetStringToInt32(_id) + ";");
                    cmdText.Append("delete from MT_ProCommen where proid=" + Util.GetStringToInt32(_id) + ";");
                    cmdText.Append("delete from MT_Fav where pid=" + Util.GetStringToInt32(_id) + ";");
                    if (!string.IsNullOrEmpty(cmdText.ToString()))
                    {

                        SqlHelper.ExecuteNonQuery(CommandType.Text, cmdText.ToString(), null);
                    }


                }
            }
            catch { }




        }
        /// <summary>
        /// Bulk delete of the ids in valuelist, for example "4,9,". The trailing comma is trimmed
        /// and empty entries are skipped. Each id goes through the same steps as Pro_Del, except
        /// that images named in pro_des are not read or removed.
        /// </summary>
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                string strView = valuelist.Value;
                foreach (string strTmp in strView.TrimEnd(',').Split(','))
                {
                    string chId = strTmp;
                    if (!string.IsNullOrEmpty(chId))
                    {

                        StringBuilder cmdText = new StringBuilder();
                        using (SqlDataReader rdr2 = SqlHelper.ExecuteReader("select pro_picpath,pro_des from MT_Pro where  pro_id=" + Util.GetStringToInt32(chId)))
                        {
                            while (rdr2.Read())
                            {
                                Util.DelFile(Server.MapPath("~/" + rdr2[0].ToString()));
                            }
                        }
                        SqlHelper.ExecuteNonQuery("delete from MT_Pro where pro_id=" + Util.GetStringToInt32(chId));
                        using (SqlDataReader rdr4 = SqlHelper.ExecuteReader("select propicUrl from MT_Propic where  proid=" + Util.GetStringToInt32(chId)))
                        {
                            while (rdr4.Read())
                            {
                                Util.DelFile(Server.MapPath("~/" + rdr4[0].ToString()));

                            }
                        }

                        cmdText.Append("delete from MT_Propic where proid=" + Util.GetStringToInt32(chId) + ";");
                        cmdText.Append("delete from MT_ProCommen where proid=" + Util.GetStringToInt32(chId) + ";");
                        cmdText.Append("delete from MT_Fav where pid=" + Util.GetStringToInt32(chId) + ";");
                        if (!string.IsNullOrEmpty(cmdText.ToString()))
                        {

                            SqlHelper.ExecuteNonQuery(CommandType.Text, cmdText.ToString(), null);

                        }
                    }
                }
                // Reloads the page without any filters.
                Response.Redirect("Pro_Manage.aspx"); ;

            }
            catch { }
        }
        /// <summary>
        /// 搜索按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void searchBtn_Click(object sender, EventArgs e)
        {
            // Filters are sent as a GET redirect so Page_Load applies them on the next request.
            // Dropdowns left at "0" are omitted, and Page_Load treats a missing value the same as
            // "0".
            string ftrStr = "Pro_Manage.aspx?classid=" + kindid.SelectedValue + "&brandtext=" + Server.UrlEncode(brandtext.Text) + "&keyword=" + Server.UrlEncode(keyword.Text);
            if (dbStock.SelectedValue != "0")
            {
                ftrStr += "&Stockup=" + dbStock.SelectedValue;
            }
            if (dbStatus.SelectedValue != "0")
            {
                ftrStr += "&Status=" + dbStatus.SelectedValue;
            }
            Response.Redirect(ftrStr);
        }


        /// <summary>
        /// 绑定产品类别
        /// </summary>
        public void BindDataKind()
        {
            try
            {
                string strSql = "select Class_ID,Class_Name,Class_Depth from MT_Proclass ";
                strSql += " order by Class_Order";
                using (SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, strSql, null))
                {
                    kindid.Items.Clear();
                    // The "0" entry means no class filter, which matches the classid != "0" checks
                    // in Page_Load.
                    kindid.Items.Add(new ListItem("不限制", "0"));
                    while (dr.Read())
                    {
                        string _dot = string.Empty;
                        String xingdot = String.Empty;//类别所前缀
                        // Adds one prefix character for each level below the top, so Class_Depth 3
                        // gives two prefix characters before "┝" and the name. That text then goes
                        // through Util.GetSomeString with 8.
                        for (int i = 1; i < Util.GetStringToInt32(dr["Class_Depth"].ToString()); i++)
                        {
                            xingdot += "\uE800";
                        }
                        _dot = xingdot + "┝" + dr[1].ToString();
                        kindid.Items.Add(new ListItem(Util.GetSomeString(_dot,8), dr[0].ToString()));

                    }
                }
            }
            catch { }
        }
        public void BindData(string Where)
        {
            try
            {
                Pager pager = new Pager();
                DataSet ds = new DataSet();
                // Reads page pageIndexNow of MT_Pro, 15 rows per page, with every column, sorted
                // by order and filtered by Where.
                ds = pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Pro", "*", order, 15, pageIndexNow, 1, Where);
                prolist.DataSource = ds;
                prolist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Paging links are rebuilt from the raw request values plus search, so every
                    // filter survives a page change.
                    ShowPageText = pager.PageText("Pro_Manage.aspx?classid=" + Request["classid"] + "&brandtext=" + Server.UrlEncode(Request["brandtext"]) + "&keyword=" + Server.UrlEncode(Request["keyword"]) + search);
                    if (pager.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    // No rows on this page: shows the empty-list message in the test label and
                    // clears the paging links.
                    test.Text = "<font style='font-size:14px;'>未找到相关记录</font>";
                    ShowPageText = "";
                }
            }
            catch { }
        }
        /// <summary>
        /// 得到产品类名称
        /// </summary>
        /// <param name="_classId"></param>
        /// <returns></returns>
        public string GetClassName(string _classId)
        {
            // Returns HTML for the list: a link that filters by this class, or gray text when no
            // name is found. A missing row makes ExecuteScalar return null, which the string cast
            // keeps as null; a database error falls into the catch and gives the same gray text.
            string str = string.Empty;
            try
            {
                str = (string)SqlHelper.ExecuteScalar("select Class_Name from MT_Proclass where Class_ID=" + Util.GetStringToInt32(_classId));
                if (string.IsNullOrEmpty(str))
                {
                    str = "<Font color='gray'>暂无类别</Font>";
                }
                else
                {
                    str = "<a href='?classid=" + _classId + "'>" + str + "</a>";
                }
            }
            catch
            {
                str = "<Font color='gray'>暂无类别</Font>";
            }
            return str;
        }
        /// <summary>
        /// 推荐状态
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_Action(string _id)
        {
            try
            {
                // Writes the integer value of the action query value into flag for one product;
                // Pro_Hot, Pro_isr and Pro_status do the same for ishot, isRecomm and status.
                if (!string.IsNullOrEmpty(_id))
                {
                    SqlHelper.ExecuteNonQuery("update MT_Pro set  flag=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + Util.GetStringToInt32(_id));
                }
            }
            catch { }
        }
        /// <summary>
        /// 热点
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_Hot(string _id)
        {
            try
            {
                if (!string.IsNullOrEmpty(_id))
                {
                    SqlHelper.ExecuteNonQuery("update MT_Pro set  ishot=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + Util.GetStringToInt32(_id));
                }
            }
            catch { }
        }
        /// <summary>
        /// 最新
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_isr(int _id)
        {
            try
            {
                // An id of 0 or less, which is what GetStringToInt32 gives for input it cannot
                // parse, changes nothing.
                if (_id > 0)
                {
                    SqlHelper.ExecuteNonQuery("update MT_Pro set  isRecomm=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + _id);
                }
            }
            catch { }
        }
        /// <summary>
        /// 非推荐产品
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_status(int _id)
        {
            try
            {
                if (_id > 0)
                {
                    SqlHelper.ExecuteNonQuery("update MT_Pro set status=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + _id);
                }
            }
            catch { }
        }

        /// <summary>
        /// Flips one column, chosen in dndstau, for every checked product: 1 status, 2 ishot, 3
        /// isRecomm, 4 flag, 5 Stock. A choice of 0 does nothing and does not redirect.
        /// </summary>
        protected void Btnupdate_Click(object sender, EventArgs e)
        {
            try
            {
                string strView2 = string.Empty;
                string strView3 = string.Empty;
                if (!string.IsNullOrEmpty(valuelist.Value))
                {
                    string news = string.Empty;
                    if (Util.GetStringToInt32(dndstau.SelectedValue) != 0)
                    {
                        if (Util.GetStringToInt32(dndstau.SelectedValue) == 1)
                        {
                            news = " status ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 2)
                        {
                            news = " ishot ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 3)
                        {
                            news = " isRecomm ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 4)
                        {
                            news = " flag ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 5)
                        {
                            news = " Stock ";
                        }
                        // Turns each checked id into an integer before it goes into the IN list,
                        // so "4,9," becomes "4,9".
                        string idList = string.Join(",", Array.ConvertAll(valuelist.Value.TrimEnd(',').Split(','), s => Util.GetStringToInt32(s).ToString()));
                        // Rows come back in the order the database chooses, so each flipped value
                        // is kept under its pro_id and strView3 is then laid out in the order of
                        // the checked ids (an id without a row gets 1 and updates nothing).
                        System.Collections.Generic.Dictionary<int, string> flips = new System.Collections.Generic.Dictionary<int, string>();
                        using (SqlDataReader tdr = SqlHelper.ExecuteReader("select pro_id," + news + " from MT_Pro where pro_id in(" + idList + ")"))
                        {
                            while (tdr.Read())
                            {
                                // A stored "1" becomes 0 and any other value, NULL included,
                                // becomes 1. For example, ids 4 and 9 with ishot 1 and 0 give
                                // strView3 "0,1", so product 4 is set to ishot=0 and product 9 to
                                // ishot=1.
                                if (tdr[1].ToString() == "1")
                                {
                                    flips[Convert.ToInt32(tdr[0])] = "0";
                                }
                                else
                                {
                                    flips[Convert.ToInt32(tdr[0])] = "1";
                                }

                            }
                        }
                        strView3 = string.Join(",", Array.ConvertAll(valuelist.Value.TrimEnd(',').Split(','), s => flips.ContainsKey(Util.GetStringToInt32(s)) ? flips[Util.GetStringToInt32(s)] : "1"));
                        // Runs one UPDATE per checked id; entry i of strView3 and entry i of the
                        // id list refer to the same product.
                        for (int i = 0; i < valuelist.Value.TrimEnd(',').Split(',').Length; i++)
                        {
                            if (!string.IsNullOrEmpty(valuelist.Value.TrimEnd(',').Split(',')[i]))
                            {

                                StringBuilder cmdText = new StringBuilder();
                                if (Util.GetStringToInt32(dndstau.SelectedValue) != 0)
                                {
                                    if (Util.GetStringToInt32(dndstau.SelectedValue) == 1)
                                    {
                                        strView2 = " status=" + strView3.Split(',')[i];
                                    }
                                    else if (Util.GetStringToInt32(dndstau.SelectedValue) == 2)
                                    {
                                        strView2 = " ishot=" + strView3.Split(',')[i];
                                    }
                                    else if (Util.GetStringToInt32(dndstau.SelectedValue) == 3)
                                    {
                                        strView2 = " isRecomm=" + strView3.Split(',')[i];
                                    }
                                    else if (Util.GetStringToInt32(dndstau.SelectedValue) == 4)
                                    {
                                        strView2 = " flag=" + strView3.Split(',')[i];
                                    }
                                    else if (Util.GetStringToInt32(dndstau.SelectedValue) == 5)
                                    {
                                        strView2 = " Stock=" + strView3.Split(',')[i];
                                    }
                                }

                                // strView3 entry i belongs to the id at position i.
                                SqlHelper.ExecuteNonQuery("update MT_Pro set " + strView2 + " where pro_id=" + Util.GetStringToInt32(valuelist.Value.TrimEnd(',').Split(',')[i]));

                            }
                        }
                        Response.Redirect("Pro_Manage.aspx");


                    }
                }
            }
            catch { } 
        }
    }
}
