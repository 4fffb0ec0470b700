/*
 * Lists products with a positive score in a paged repeater, filtered by keyword, brand, class
 * subtree and a status choice, all carried in the query string. Page_Load builds the SQL where
 * clause in strWhere from the request and binds the grid. On a first load it also fills the class
 * dropdown and runs any single-row action named by query parameters, then redirects to the
 * referring page. Button handlers work on the comma-separated product ids in the valuelist hidden
 * field, deleting products with their dependants or flipping one chosen flag column per product.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using DalvoDor.Common;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
namespace DalvoDor.Web.admin.Pro
{
    public partial class Pro_Manageso : PageBase
    {
        /// <summary>
        /// Base filter: only rows with score above zero are ever listed; every other clause is
        /// appended with a leading " and ".
        /// </summary>
        public string strWhere = " score>0 ";
        /// <summary>
        /// Extra query-string fragment for the paging links, set only when a status filter is
        /// active, e.g. "&amp;Status=6".
        /// </summary>
        public string search = string.Empty;
        public int pageIndexNow = 1;
        /// <summary>
        /// Filled by BindData with the paging HTML, with an empty string when everything fits on
        /// one page, or with a not-found message.
        /// </summary>
        public string ShowPageText = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            //得到当前页数
            if (Request.QueryString["page"] != null)
            {
                // A page value that fails to convert falls back to page 1.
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
            // The keyword is URL-decoded and passed through Util.ClearUnSafeString before use; a
            // missing keyword leaves the filter untouched.
            string keyword = Util.ClearUnSafeString(Server.UrlDecode(Request["keyword"]));
            if (!String.IsNullOrEmpty(keyword))
            {
                // Single quotes are doubled so the keyword stays inside the N'...' literal; the N
                // prefix makes the LIKE compare Unicode text.
                strWhere += " and  pro_type like N'%" + keyword.Replace("'", "''") + "%' ";
                this.keyword.Text = keyword;
            }
            if (!String.IsNullOrEmpty(Request["brandtext"]))
            {
                strWhere += " and  pro_brandName='" + Util.ClearUnSafeString(Server.UrlDecode(Request["brandtext"])).Replace("'", "''") + "'";
                // The text box gets the raw request value, not the cleaned one used in the SQL.
                this.brandtext.Text = Request["brandtext"];
            }
            // A classid of "0" is the dropdown's no-limit entry and adds no filter.
            if (!string.IsNullOrEmpty(Request["classid"]) && Request["classid"] != "0")
            {
                // Matches the class itself or any class whose Class_Path holds it as a whole
                // pipe-delimited segment. For classid 5 and Class_Path "1|5|9", the path becomes
                // "|1|5|9|", which contains "|5|"; the surrounding pipes keep 5 from matching 15.
                strWhere += " and  (pro_kind=" + Util.GetStringToInt32(Request["classid"]) + " or pro_kind in(select Class_ID from MT_Proclass where  CHARINDEX('|'+Ltrim(Str(" + Util.GetStringToInt32(Request["classid"]) + "))+'|','|'+Class_Path+'|',0)>0))";
            }
            // strWhere starts as " score>0 ", so this test passes on every request and the grid is
            // bound before any postback handler runs.
            if (strWhere.Trim() != "pro_id>0")
            {
                BindData(strWhere);
            }
            //绑定类别
            if (!Page.IsPostBack)
            {
                // The dropdown is rebuilt only on the first load so that its selection survives
                // postbacks through view state.
                BindDataKind();
                if (!String.IsNullOrEmpty(Request["classid"]) && Request["classid"] != "0")
                {
                    // Reselecting the requested class must follow BindDataKind, which clears and
                    // refills the items.
                    this.kindid.SelectedValue = Request["classid"];
                }
                //设置标记
                if (!String.IsNullOrEmpty(Request["id"]) && !String.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        // The value of action is written as the new flag value for this product
                        // id.
                        this.Pro_Action(Request["id"]);
                        // With no Referer header, ToString throws, the empty catch swallows it and
                        // the page renders as usual.
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                #region 按照状态查询
                // Status values 1 to 8 come in pairs, one pair per column. An odd value filters
                // the column for 1 and an even value filters it for 0: 1 and 2 test status, 3 and
                // 4 isRecomm, 5 and 6 ishot, 7 and 8 flag. For example, Status=6 adds " and
                // ishot=0".
                if (!String.IsNullOrEmpty(Request["Status"]))
                {
                    if (Util.GetStringToInt32(Request["Status"]) != 0)
                    {
                        int searchAction = 0;
                        if (Util.GetStringToInt32(Request["Status"]) == 1 || Util.GetStringToInt32(Request["Status"]) == 3 || Util.GetStringToInt32(Request["Status"]) == 5 || Util.GetStringToInt32(Request["Status"]) == 7)
                        {
                            searchAction = 1;
                        }
                        else if (Util.GetStringToInt32(Request["Status"]) == 2 || Util.GetStringToInt32(Request["Status"]) == 4 || Util.GetStringToInt32(Request["Status"]) == 6 || Util.GetStringToInt32(Request["Status"]) == 8)
                        {
                            searchAction = 0;
                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 1 || Util.GetStringToInt32(Request["Status"]) == 2)
                        {
                            strWhere += " and  status=" + searchAction + "";
                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 3 || Util.GetStringToInt32(Request["Status"]) == 4)
                        {
                            strWhere += " and  isRecomm=" + searchAction + "";
                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 5 || Util.GetStringToInt32(Request["Status"]) == 6)
                        {
                            strWhere += " and  ishot=" + searchAction + "";
                        }
                        if (Util.GetStringToInt32(Request["Status"]) == 7 || Util.GetStringToInt32(Request["Status"]) == 8)
                        {
                            strWhere += " and  flag=" + searchAction + "";
                        }
                        // Kept so the paging links in BindData carry the status filter to later
                        // pages.
                        search = "&Status=" + Request["Status"];
                        this.dbStatus.SelectedValue = Request["Status"];
                    }

                }

                // Binding again on the first load makes the status clause appended above take
                // effect; on a postback only the earlier bind runs.
                BindData(strWhere);
                #endregion
                #region 删除产品
                // Deletion needs action to be exactly "del", while the hot, recommend and flag
                // branches accept any non-empty action.
                if (!String.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
                {
                    try
                    {
                        this.Pro_Del(Request["delid"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                #endregion 
                #region 热卖
                if (!String.IsNullOrEmpty(Request["hotid"]) && !String.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        // The value of action becomes the new ishot value for this product id.
                        this.Pro_Hot(Request["hotid"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                #endregion
                #region 推荐
                if (!String.IsNullOrEmpty(Request["isid"]) && !String.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {
                        // The value of action becomes the new isRecomm value for this product id.
                        this.Pro_isr(Request["isid"]);
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
                #endregion
            }
        }
        #region 删除产品
        /// <summary>
        /// 删除产品
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_Del(string _id)
        {
            try
            {
                // Deletes a single product whose id comes from the delid query parameter; an id
                // that does not convert is handled by Util.GetStringToInt32.
                if (!String.IsNullOrEmpty(_id))
                {
                    System.Text.StringBuilder strSql = new System.Text.StringBuilder();

                    // The product row goes first, but its gallery rows in MT_Propic must still
                    // exist for the reader below, which takes the file paths from them.
                    SqlHelper.ExecuteNonQuery("delete from MT_Pro where pro_id=" + Util.GetStringToInt32(_id));
                    //delete picture               
                    using (SqlDataReader reader = SqlHelper.ExecuteReader("select propicUrl from MT_Propic where  proid=" + Util.GetStringToInt32(_id)))
                    {
                        while (reader.Read())
                        {
                            // Each stored path is relative to the site root and is mapped to a
                            // disk path before the file is removed.
                            DalvoDor.TemplateAction.Util.DelFile(Server.MapPath("~/" + reader[0].ToString()));
                        }

                    }
                    // Gallery rows, comments and favorites are removed in one batch of three
                    // statements sent as a single command.
                    strSql.Append("delete from MT_Propic where proid=" + Util.GetStringToInt32(_id) + ";");
                    strSql.Append("delete from MT_ProCommen where proid=" + Util.GetStringToInt32(_id) + ";");
                    strSql.Append("delete from MT_Fav where pid=" + Util.GetStringToInt32(_id) + ";");
                    if (!String.IsNullOrEmpty(strSql.ToString()))
                    {
                        SqlHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null);//删除图片、评论、收藏
                    }
                }
            }
            catch { }
        }
        #endregion
        /// <summary>
        /// ///删除选中的产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            // Deletes every product id in valuelist; any failure ends the loop silently, and ids
            // already handled stay deleted.
            try
            {
                // The trailing comma from the client list is trimmed first, so "12,15," becomes
                // the two ids 12 and 15.
                string[] prolist = valuelist.Value.TrimEnd(',').Split(',');
                for (int i = 0; i < prolist.Length; i++)
                {
                    string _id = prolist[i];
                    if (!String.IsNullOrEmpty(_id))
                    {
                        #region 删除产品

                        System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                        // Unlike Pro_Del, this also removes the main picture named in pro_picpath,
                        // and reads it before the row is deleted.
                        using (SqlDataReader reader = SqlHelper.ExecuteReader("select pro_picpath,pro_des from MT_Pro where pro_id=" + Util.GetStringToInt32(_id)))
                        {
                            while (reader.Read())
                            {
                                Util.DelFile(Server.MapPath("~/" + reader[0].ToString()));
                            }
                        }
                        SqlHelper.ExecuteNonQuery("delete from MT_Pro where pro_id=" + Util.GetStringToInt32(_id));
                        if (!String.IsNullOrEmpty(_id))
                        {
                            using (SqlDataReader reader = SqlHelper.ExecuteReader("select propicUrl from MT_Propic where  proid=" + Util.GetStringToInt32(_id)))
                            {
                                while (reader.Read())
                                {
                                    Util.DelFile(Server.MapPath("~/" + reader[0].ToString()));//dele file
                                }
                            }
                        }
                        strSql.Append("delete from MT_Propic where proid=" + Util.GetStringToInt32(_id) + ";");
                        strSql.Append("delete from MT_ProCommen where proid=" + Util.GetStringToInt32(_id) + ";");
                        strSql.Append("delete from MT_Fav where pid=" + Util.GetStringToInt32(_id) + ";");
                        if (!String.IsNullOrEmpty(strSql.ToString()))
                        {
                            DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null);//删除图片、评论、收藏
                        }
                        #endregion
                    }
                }
                // The redirect goes to Pro_Manage.aspx rather than back to this search page, so
                // the current filters are dropped.
                Response.Redirect("Pro_Manage.aspx");


            }
            catch { }
        }
        /// <summary>
        /// /查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void searchBtn_Click(object sender, EventArgs e)
        {
            // Turns the form into a GET URL so Page_Load rebuilds the filter from the query string
            // and the result can be paged and bookmarked.
            string url = "Pro_Manageso.aspx?classid=" + this.kindid.SelectedValue + "&brandtext=" + Server.UrlEncode(this.brandtext.Text) + "&keyword=" + Server.UrlEncode(this.keyword.Text) + "";
            // Status is added only when it is not "0", matching Page_Load, which ignores a zero
            // status.
            if (dbStatus.SelectedValue != "0")
            {
                url += "&Status=" + dbStatus.SelectedValue;
            }
            Response.Redirect(url);
        }
        /// <summary>
        /// /绑定类别
        /// </summary>
        public void BindDataKind()
        {
            // Fills the class dropdown in Class_Order sequence; any query failure leaves the list
            // as far as it got.
            try
            {
                string sqls = "select Class_ID,Class_Name,Class_Depth from MT_Proclass ";
                sqls += " order by Class_Order";
                using (SqlDataReader reader = SqlHelper.ExecuteReader(sqls))
                {
                    this.kindid.Items.Clear();
                    // The "不限制" entry has value "0", which Page_Load treats as no class filter.
                    this.kindid.Items.Add(new ListItem("不限制", "0"));
                    while (reader.Read())
                    {
                        string temp_name = string.Empty;
                        string nenstr = String.Empty;
                        // Indents the name by one full-width space for each depth level above 1,
                        // so a class at depth 3 gets two spaces, then "┝" and its name.
                        for (int i = 1; i < Util.GetStringToInt32(reader["Class_Depth"].ToString()); i++)
                        {
                            nenstr += "　";
                        }
                        temp_name = nenstr + "┝" + reader[1].ToString();
                        // The label passes through Util.GetSomeString with a limit of 8, while the
                        // value stays the raw Class_ID so the selection round-trips through the
                        // classid parameter.
                        this.kindid.Items.Add(new ListItem(Util.GetSomeString(temp_name, 8), reader[0].ToString()));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 绑定产品数据
        /// </summary>
        /// <param name="Where"></param>
        public void BindData(string Where)
        {
            try
            {
                // Fetches page pageIndexNow of MT_Pro with the built where clause and binds it to
                // the prolist repeater; any failure leaves the grid and paging text unchanged.
                Pager page = new Pager();
                System.Data.DataSet ds = new DataSet();
                ds = page.PageSelect(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, "MT_Pro", "*", "pro_id", 15, this.pageIndexNow, 1, Where);
                this.prolist.DataSource = ds;
                this.prolist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The paging links are rebuilt from the original classid, brandtext and
                    // keyword request values plus the status fragment, so every page keeps the
                    // same filter.
                    this.ShowPageText = page.PageText("Pro_Manageso.aspx?classid=" + Request["classid"] + "&brandtext=" + Server.UrlEncode(Request["brandtext"]) + "&keyword=" + Server.UrlEncode(Request["keyword"]) + "" + search + "");
                    // A single page needs no links, so the paging text is cleared.
                    if (page.PageCount <= 1)
                    {
                        ShowPageText = String.Empty;
                    }
                }
                else
                {
                    ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch
            { }
        }
        /// <summary>
        /// 绑定产品类别名称
        /// </summary>
        /// <param name="_classId"></param>
        /// <returns></returns>
        public string GetClassName(string _classId)
        {
            // Returns HTML for a class cell: a link that filters this list by the class, or a gray
            // placeholder.
            string ret = String.Empty;
            try
            {
                ret = (string)DalvoDor.DBUtility.SqlHelper.ExecuteScalar(DalvoDor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select Class_Name from MT_Proclass where Class_ID=" + Util.GetStringToInt32(_classId) + "");
                // A null, empty or failed lookup gives the placeholder, so the cell is never
                // blank.
                if (String.IsNullOrEmpty(ret))
                {
                    ret = "<Font color='gray'>暂无类别</Font>";
                }
                else
                {
                    // The link is relative, so it reloads this page with only the classid filter.
                    ret = "<a href='?classid=" + _classId + "'>" + ret + "</a>";
                }

            }
            catch
            {
                ret = "<Font color='gray'>暂无类别</Font>";

            }
            return ret;
        }
        #region 设置标记
        /// <summary>
        /// 设置标记
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_Action(string _id)
        {
            try
            {
                // Sets the flag column of one product to the integer value of the action
                // parameter.
                if (!String.IsNullOrEmpty(_id))
                {

                    DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery("update MT_Pro set  flag=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + Util.GetStringToInt32(_id) + "");
                }
            }
            catch
            {

            }
        }
        #endregion
        #region 热卖属性
        /// <summary>
        /// 设置热卖
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_Hot(string _id)
        {
            try
            {
                // Sets ishot of one product to the integer value of the action parameter.
                if (!String.IsNullOrEmpty(_id))
                {

                    DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery("update MT_Pro set  ishot=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + Util.GetStringToInt32(_id) + "");
                }
            }
            catch
            {

            }
        }
        #endregion
        #region 是否推荐
        /// <summary>
        /// 是否推荐
        /// </summary>
        /// <param name="_id"></param>
        public void Pro_isr(string _id)
        {
            try
            {
                // Sets isRecomm of one product to the integer value of the action parameter.
                if (!String.IsNullOrEmpty(_id))
                {

                    DalvoDor.DBUtility.SqlHelper.ExecuteNonQuery("update MT_Pro set  isRecomm=" + Util.GetStringToInt32(Request["action"]) + "where pro_id=" + Util.GetStringToInt32(_id) + "");
                }
            }
            catch
            {

            }
        }
        #endregion
        /// <summary>
        /// /批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Btnupdate_Click(object sender, EventArgs e)
        {
            // Flips one column chosen in dndstau for every selected product. The values map as 1
            // status, 2 ishot, 3 isRecomm, 4 flag and 5 Stock; errors are swallowed.
            try
            {
                string strsql = string.Empty;
                string selflat = string.Empty;
                // With no products selected nothing happens and the page is not redirected.
                if (!string.IsNullOrEmpty(valuelist.Value))
                {
                    string selstr = string.Empty;
                    if (Util.GetStringToInt32(dndstau.SelectedValue) != 0)
                    {
                        if (Util.GetStringToInt32(dndstau.SelectedValue) == 1)
                        {
                            selstr = " status ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 2)
                        {
                            selstr = " ishot ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 3)
                        {
                            selstr = " isRecomm ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 4)
                        {
                            selstr = " flag ";
                        }
                        else if (Util.GetStringToInt32(dndstau.SelectedValue) == 5)
                        {
                            selstr = " Stock ";
                        }
                        // Each selected id is converted to an integer before it enters the IN
                        // list.
                        string idlist = string.Join(",", Array.ConvertAll(valuelist.Value.TrimEnd(',').Split(','), s => Util.GetStringToInt32(s).ToString()));
                        // Maps each product id to its flipped value: a current "1" becomes "0",
                        // and anything else becomes "1". For ids 12 and 15 with ishot values 1 and
                        // 0, flips ends as {12:"0", 15:"1"} and selflat as "0,1".
                        System.Collections.Generic.Dictionary<int, string> flips = new System.Collections.Generic.Dictionary<int, string>();
                        using (SqlDataReader reader = SqlHelper.ExecuteReader("select pro_id," + selstr + " from MT_Pro where pro_id in(" + idlist + ")"))
                        {
                            while (reader.Read())
                            {
                                if (reader[1].ToString() == "1")
                                {
                                    flips[Convert.ToInt32(reader[0])] = "0";
                                }
                                else
                                {
                                    flips[Convert.ToInt32(reader[0])] = "1";
                                }
                            }
                        }
                        // Laid out in the order of the selected ids; an id without a row gets 1
                        // and updates nothing.
                        selflat = string.Join(",", Array.ConvertAll(valuelist.Value.TrimEnd(',').Split(','), s => flips.ContainsKey(Util.GetStringToInt32(s)) ? flips[Util.GetStringToInt32(s)] : "1"));
                    }
                    // selflat is used by position together with valuelist: entry i belongs to the
                    // id at position i.
                    for (int i = 0; i < valuelist.Value.TrimEnd(',').Split(',').Length; i++)
                    {
                        // Empty entries are skipped, but the index still advances, so the selflat
                        // positions stay aligned with the ids.
                        if (!string.IsNullOrEmpty(valuelist.Value.TrimEnd(',').Split(',')[i]))
                        {
                            if (Util.GetStringToInt32(dndstau.SelectedValue) != 0)
                            {
                                if (Util.GetStringToInt32(dndstau.SelectedValue) == 1)
                                {
                                    strsql = " status=" + selflat.Split(',')[i];
                                }
                                else if (Util.GetStringToInt32(dndstau.SelectedValue) == 2)
                                {
                                    strsql = " ishot=" + selflat.Split(',')[i];
                                }
                                else if (Util.GetStringToInt32(dndstau.SelectedValue) == 3)
                                {
                                    strsql = " isRecomm=" + selflat.Split(',')[i];
                                }
                                else if (Util.GetStringToInt32(dndstau.SelectedValue) == 4)
                                {
                                    strsql = " flag=" + selflat.Split(',')[i];
                                }
                                else if (Util.GetStringToInt32(dndstau.SelectedValue) == 5)
                                {
                                    strsql = " Stock=" + selflat.Split(',')[i];
                                }
                            }
                            // Runs one UPDATE per product; continuing the example, 12 gets ishot=0
                            // and 15 gets ishot=1.
                            SqlHelper.ExecuteNonQuery("update MT_Pro set " + strsql + " where pro_id=" + Util.GetStringToInt32(valuelist.Value.TrimEnd(',').Split(',')[i]) + "");
                        }
                    }
                    // The redirect goes to Pro_Manage.aspx, dropping this page's search filters.
                    Response.Redirect("Pro_Manage.aspx");
                }
            }
            catch
            {
            }
        }
    }

}
