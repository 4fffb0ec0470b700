/*
 * Edits one existing product, chosen by the integer "id" query value. On the first request the
 * page binds the category and brand lists, attaches blur filters to the input boxes, and fills the
 * form from the MT_Pro row. It also builds HTML fragments for the pictures, the attribute selects
 * and the spec checkboxes, and keeps them in public string fields. Changing the category rebuilds
 * the type list and those fragments. Saving gathers the posted Senbtn values into
 * "attributeId|optionIndex" pairs, checks the category and description, and runs one parameterized
 * update. It then alerts and redirects to Pro_Manage.aspx.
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
using DalvoDor.TemplateAction;
using System.Text;
using DalvoDor.Common;

namespace DalvoDor.Web.admin.Pro
{
    public partial class Pro_Modi : PageBase
    {
        /// <summary>
        /// HTML for the attribute selects, built by gettyoename on load or after a category change.
        /// </summary>
        public string open = string.Empty;
        /// <summary>
        /// HTML preview for each stored picture, each with a delete link that calls delpic with the
        /// encoded URL.
        /// </summary>
        public string imgsd = string.Empty;
        /// <summary>
        /// HTML table rows for the type's specs, built by getstandard(int).
        /// </summary>
        public string standard = string.Empty;
        /// <summary>
        /// Filled at first load from the product's protypeid; BindData reads that column again on
        /// its own.
        /// </summary>
        private int tpid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. On postback the controls keep their posted and
            // view-state values, so the user's edits are not overwritten by another BindData.
            if (!IsPostBack)
            {

                WebUtility.WebControlOnblur(sum);
                WebUtility.WebControlOnblur(vipprice);
                // Each box is paired with a character-class pattern: [^0-9] matches every
                // character but a digit, and [^a-zA-Z0-9] every character but an ASCII letter or
                // digit.
                Util.TextBoxOnblurClear(txtscore, "[^0-9]");
                Util.TextBoxOnblurClear(txtLiit, "[^0-9]");
                Util.TextBoxOnblurClear(type1, "[^a-zA-Z0-9]");
                // The type box gets a class built from Util.UnSafeSymbol, so the pattern matches
                // exactly the characters that string lists.
                Util.TextBoxOnblurClear(type, "[" + Util.UnSafeSymbol + "]");

                Util.TextBoxOnblurClear(sum, "[^0-9]");

                WebUtility.WebControlOnblur(price);
                // Must run before BindData, because BindData sets brandnameList.SelectedValue, and
                // that value must already be one of the brand items.
                BindDataDropDownList();
                //绑定下拉列表
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    // The query value is turned into an integer before it is placed in the SQL
                    // text; the same is done in BindData and in the update's where clause.
                    tpid = Util.GetStringToInt32(Convert.ToString(SqlHelper.ExecuteScalar("select top 1 protypeid from MT_Pro where pro_id=" + Util.GetStringToInt32(Request.QueryString["id"]))));
                    //获得类型ID
                    //初始化
                    BindData(Request.QueryString["id"]);

                }


                // The price patterns keep digits and dots. A value with two dots such as 1.2.3
                // gets through here, fails Convert.ToDecimal on save, and is stored as 0.
                Util.TextBoxOnblurClear(price, "[^0-9.]");
                Util.TextBoxOnblurClear(vipprice, "[^0-9.]");
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(string id)
        {
            // Collects the picture URLs joined by commas. The result goes into hidpic, and the
            // save takes its first entry as the main picture path.
            string strpic = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    // Every read and nested query here sits inside one catch, so a bad row leaves
                    // the form partly filled, and msg says the product could not be read.
                    using (SqlDataReader read = SqlHelper.ExecuteReader("select top 1 * from MT_Pro where pro_id=" + Util.GetStringToInt32(id)))
                    {
                        // The query has top 1, so this body runs at most once.
                        while (read.Read())
                        {
                            // Throws if bandID is not among the brand items; the catch then stops
                            // filling the remaining fields and shows the failure.
                            brandnameList.SelectedValue = read["bandID"].ToString();

                            type.Text = read["pro_type"].ToString();
                            type1.Text = read["pro_type1"].ToString();
                            txtbao.Text = read["pro_oldtype"].ToString();
                            sum.Text = read["pro_sum"].ToString();

                            vipprice.Text = read["pro_vipprice"].ToString();
                            price.Text = read["pro_price"].ToString();

                            FCKeditor1.Value = read["pro_des"].ToString();
                            using (SqlDataReader picread = SqlHelper.ExecuteReader("select propicUrl from MT_Propic where proid=" + Util.GetStringToInt32(id)))
                            {
                                while (picread.Read())
                                {
                                    string picurl = picread[0].ToString();
                                    // For pictures a.jpg and b.jpg this builds "a.jpg,b.jpg,", and
                                    // the TrimEnd below makes it "a.jpg,b.jpg".
                                    strpic += picurl + ",";
                                    // The URL is first JavaScript-string encoded and then HTML
                                    // encoded, because it sits in a single-quoted script argument
                                    // inside an HTML attribute.
                                    imgsd += "<div style=\"margin-left:3px;margin-bottom:5px;float:left;\"><img height=\"80\" width=\"100\" src='" + HttpUtility.HtmlEncode(picurl) + "'><div style=\"background-color:#F2F2F2;line-height:15px;\">&nbsp;&nbsp;<span title=\"此操作删除此图片，不能恢复！\" onclick=\"delpic('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(picurl)) + "')\" style=\"margin-top:5px;height:10px;  width:10px; cursor:pointer;\">删 除</span></div></div>";

                                }
                            }
                            strpic = strpic.TrimEnd(',');
                            hidpic.Value = strpic;
                            // Like the brand list, this throws when the stored value is not an
                            // item, which drops into the catch and leaves the later fields
                            // unfilled.
                            dbStock.SelectedValue = read["Stock"].ToString();
                            FCKeditor2.Text = read["djguige"].ToString();
                            txtshou.Text = read["dxguige"].ToString();

                            txtscore.Text = read["score"].ToString();

                            // Stockst goes into two hidden fields. hidsoke is read by
                            // getstandard(string, string) to pre-check spec boxes, so it must be
                            // set before the getstandard call below. hidstyoe is what the save
                            // writes back.
                            hidsoke.Value = read["Stockst"].ToString();
                            hidstyoe.Value = read["Stockst"].ToString();
                            txtLiit.Text = read["proLiit"].ToString();
                            // Only a stored value of exactly 1 ticks a box; the code never unticks
                            // one.
                            if (Util.GetStringToInt32(read["status"].ToString()) == 1)
                            {
                                checkstatus.Checked = true;
                            }
                            if (Util.GetStringToInt32(read["ishot"].ToString()) == 1)
                            {
                                checkhot.Checked = true;
                            }
                            if (Util.GetStringToInt32(read["isRecomm"].ToString()) == 1)
                            {
                                checkRecomm.Checked = true;
                            }
                            // A product with a type shows nav_2 by clearing its inline style. It
                            // fills types with that single type and builds the attribute selects,
                            // using the stored btnid to preselect options.
                            if (Util.GetStringToInt32(read["protypeid"].ToString()) > 0)
                            {
                                nav_2.Style.Value = "";
                                types.Items.Add(new ListItem(UsuWebData.GettypeName(read["protypeid"].ToString()), read["protypeid"].ToString()));

                                open = gettyoename(int.Parse(read["protypeid"].ToString()), read["btnid"].ToString());
                                standard = getstandard(int.Parse(read["protypeid"].ToString()));
                            }



                        }
                    }
                }
                catch
                {
                    msg.Text = "对不起！读取商品信息失败，请勿保存！";
                }
            }
        }
        /// <summary>
        /// Reads the comma-separated spec id list stored on the type and loads those MT_standard
        /// rows. It returns one table row per spec, each filled by the string overload. Each spec
        /// id is appended to hidsname with a | after it, so ids 3 and 7 add "3|7", and these are
        /// added to whatever hidsname already held.
        /// </summary>
        public string getstandard(int typeid)
        {
            StringBuilder sbl = new StringBuilder();
            string r = Convert.ToString(SqlHelper.ExecuteScalar("select top 1 standardid from MT_type where id=" + typeid));
            // A type with no spec list uses "0", so the IN list in the next query is never empty.
            if (string.IsNullOrEmpty(r))
            {
                r = "0";
            }
            using (SqlDataReader read = SqlHelper.ExecuteReader("SELECT standardname, standardtyoe,standardnote,id FROM MT_standard where id in ("+r+")"))
            {
                while (read.Read())
                {
                    // Column 1 is the spec's comma-separated values and column 3 its id; both are
                    // handed to the overload.
                    sbl.Append("<tr><th class=\"tabth\" align=\"right\">" + HttpUtility.HtmlEncode(read[0].ToString()) + "：</th><td>" + getstandard(read[1].ToString(), read[3].ToString()) + "<td></tr>");
                    hidsname.Value += read[3].ToString() + "|";
                }
            }


            hidsname.Value = hidsname.Value.TrimEnd('|');
            return sbl.ToString();
        }

        /// <summary>
        /// Builds the checkbox list for one spec, where temp is the spec's comma-separated values
        /// and id is its spec id. hidsoke holds saved choices as comma-separated "specId|value"
        /// entries. For example, hidsoke "5|Red,5|Blue,6|L", id "5" and temp "Red,Green,Blue" give
        /// strtem "5|Red,5|Blue", so Red and Blue are checked and Green is not.
        /// </summary>
        public string getstandard(string temp, string id)
        {
            StringBuilder sbl = new StringBuilder();
            string strtem = string.Empty;
            string[] zq = hidsoke.Value.Split(',');
            sbl.Append("<div class=\"skuclist\"><ul><li style='float:left;' >");
            for (int y = 0; y < zq.Length; y++)
            {
                // Only the part before the first | is compared, so entries for other specs are
                // dropped.
                if (zq[y].Split('|')[0] == id)
                {
                    strtem += zq[y] + ",";

                }
            }
            strtem = strtem.TrimEnd(',');
            if (!string.IsNullOrEmpty(temp))
            {

                for (int i = 0; i < temp.Split(',').Length; i++)
                {
                    // Wrapping both sides in commas makes each match a whole entry, so a value
                    // "Re" does not match the saved "5|Red".
                    if (("," + strtem + ",").Contains("," + id + "|" + temp.Split(',')[i] + ","))
                    {
                        // Every box of one spec shares the name cp_ plus the spec id, and each
                        // click calls the client function getstat.
                        sbl.Append("&nbsp;<input type='checkbox' checked='checked'  onclick='getstat()' value='" + HttpUtility.HtmlEncode(temp.Split(',')[i]) + "' id='' name='cp_" + HttpUtility.HtmlEncode(id) + "'><span class='TextBoxReadWrite' size='12' id='txt_1627207_3232483'>" + HttpUtility.HtmlEncode(temp.Split(',')[i]) + "</span><input type='hidden' value='" + HttpUtility.HtmlEncode(temp.Split(',')[i]) + "' id='old_1627207_3232483'>&nbsp;&nbsp;");
                    }
                    else
                    {
                        sbl.Append("&nbsp;<input type='checkbox'  onclick='getstat()' value='" + HttpUtility.HtmlEncode(temp.Split(',')[i]) + "' id='' name='cp_" + HttpUtility.HtmlEncode(id) + "'><span class='TextBoxReadWrite' size='12' id='txt_1627207_3232483'>" + HttpUtility.HtmlEncode(temp.Split(',')[i]) + "</span><input type='hidden' value='" + HttpUtility.HtmlEncode(temp.Split(',')[i]) + "' id='old_1627207_3232483'>&nbsp;&nbsp;");
                    }
                }
            }

            sbl.Append("</li></ul></div>");
            return sbl.ToString();
        }

        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDataDropDownList()
        {
            // The catch is empty, so any failure leaves the lists partly filled and no message is
            // shown.
            try
            {

                //绑定下拉列表
                kind.Items.Clear();
                using (SqlDataReader read = SqlHelper.ExecuteReader("SELECT Class_ID, Class_Name, Parent_ID, Class_Path, Class_Depth, Class_Order, Class_Des FROM MT_Proclass  ORDER BY Class_Order"))
                {
                    // The "0" item is the placeholder; addBtn_Click refuses to save while it is
                    // selected.
                    kind.Items.Add(new ListItem("选择分类", "0"));
                    while (read.Read())
                    {

                        string show = string.Empty;
                        string strsgion = string.Empty;
                        // The prefix character is repeated once for each level below the top. A
                        // depth-1 class gets no prefix, and a depth-3 class gets two copies before
                        // the ┝ marker.
                        for (int i = 1; i < Convert.ToInt32(read["Class_Depth"]); i++)
                        {
                            strsgion += "\uE800";
                        }

                        show = strsgion + "┝" + read[1].ToString();
                        kind.Items.Add(new ListItem(show, read[0].ToString()));
                    }
                }

                //默认添加类别
                if (!string.IsNullOrEmpty(Request.QueryString["classid"]))
                {
                    // A classid that is not in the list throws here. The catch then also skips the
                    // brand binding, and BindData's brand selection then fails and shows its error
                    // message.
                    kind.SelectedValue = Request.QueryString["classid"];
                }

                //绑定品牌
                brandnameList.Items.Clear();
                // With the "0" brand kept, the save looks up no brand name and stores an empty
                // string with bandID 0.
                brandnameList.Items.Add(new ListItem("选择品牌", "0"));
                using (SqlDataReader dReader = SqlHelper.ExecuteReader("select ID, bandName from MT_band "))
                {
                    while (dReader.Read())
                    {
                        brandnameList.Items.Add(new ListItem(dReader[1].ToString(), dReader[0].ToString()));
                    }
                }
            }
            catch
            {

            }



        }
        /// <summary>
        /// 保存数据
        /// </summary>
        protected void addBtn_Click(object sender, EventArgs e)
        {

            // Collects "attributeId|optionIndex" pairs separated by commas, saved as btnid and
            // read back by gettyoename.
            string stid = string.Empty;

            if (!string.IsNullOrEmpty(types.SelectedValue))
            {
                using (SqlDataReader read = SqlHelper.ExecuteReader("select id from MT_butes where typeid=" + Util.GetStringToInt32(types.SelectedValue)))
                {

                    int p = 0;
                    while (read.Read())
                    {
                        // Row p is paired with the select named Senbtn p, so this relies on this
                        // query and gettyoename's query returning attributes in the same order.
                        // The "n" placeholder is skipped. With attributes 11 and 12, Senbtn0 "2"
                        // and Senbtn1 "n", stid becomes "11|2".
                        if (Request.Form["Senbtn" + p] != "n")
                        {
                            stid += "" + read[0].ToString() + "|" + Request.Form["Senbtn" + p] + ",";
                        }
                        p++;

                    }
                }
            }
            stid = stid.TrimEnd(',');
            // Both checks below write msg, so when both fail only the description message is left.
            if (Page.IsValid)
            {
                bool action = true;

                string strAdd = string.Empty;
                if (kind.SelectedValue == "0")
                {
                    action = false;
                    msg.Text = "对不起！请选择商品的所属类别！如果暂没有类别请添加【<a href='../Class/ProClassAdd.aspx'>类别</a>】后再添加商品信息！ ";
                }
                if (string.IsNullOrEmpty(FCKeditor1.Value))
                {
                    action = false;
                    msg.Text = "对不起！请输入商品描述内容！";
                }


                // An empty type box skips the update without writing anything to msg here.
                if (!string.IsNullOrEmpty(type.Text) && !string.IsNullOrEmpty(FCKeditor1.Value))
                {
                    //一切ok的情况下往下执行,否则停止执行
                    if (action)
                    {
                        strAdd = "update MT_Pro set classID=@classID, pro_kind=@pro_kind,pro_brandName=@pro_brandName,pro_type=@pro_type,pro_type1=@pro_type1,pro_oldtype=@pro_oldtype,pro_sum=@pro_sum,pro_vipprice=@pro_vipprice,pro_price=@pro_price,pro_des=@pro_des,pro_ispic=@pro_ispic,pro_picpath=@pro_picpath,Stock=@Stock,djguige =@djguige,dxguige=@dxguige,bandID=@bandID,status=@status,ishot=@ishot,isRecomm=@isRecomm,protypeid=@protypeid, btnid=@btnid,score=@score,Stockst=@Stockst,proLiit=@proLiit where pro_id=" + Util.GetStringToInt32(Request.QueryString["id"]);

                        SqlParameter[] para = {
                                                  new SqlParameter("@classID",SqlDbType.Int),//类别ID
					                              new SqlParameter("@pro_kind",SqlDbType.Int),//商品类别
					                              new SqlParameter("@pro_brandName",SqlDbType.NVarChar,50),//商品品牌
					                              new SqlParameter("@pro_type",SqlDbType.NVarChar,50),//商品型号
					                              new SqlParameter("@pro_type1",SqlDbType.NVarChar,50),//商品SKU
					                              new SqlParameter("@pro_oldtype",SqlDbType.NVarChar,300),//商品编号
					                              new SqlParameter("@pro_sum",SqlDbType.NVarChar,50),//商品库存
					                              new SqlParameter("@pro_vipprice",SqlDbType.Decimal),//红包
					                              new SqlParameter("@pro_price",SqlDbType.Decimal),//售价
					                              new SqlParameter("@pro_des",SqlDbType.NText),//商品描述
					                              new SqlParameter("@pro_ispic",SqlDbType.TinyInt),//是否有图片
					                              new SqlParameter("@pro_picpath",SqlDbType.NVarChar,150),//图片上传路径
					                              new SqlParameter("@Stock",SqlDbType.NVarChar,10),//新品类型
					                              new SqlParameter("@djguige",SqlDbType.NText),//单价规格
					                              new SqlParameter("@dxguige",SqlDbType.NVarChar,500),//多箱规格
					                              new SqlParameter("@bandID",SqlDbType.Int),//品牌ID
                                                  new SqlParameter("@status",SqlDbType.TinyInt),//是否上架
                                                  new SqlParameter("@ishot",SqlDbType.TinyInt),//热卖
                                                  new SqlParameter("@isRecomm",SqlDbType.TinyInt),//推荐
                                                  new SqlParameter("@protypeid",SqlDbType.Int),//类型ID
                                                  new SqlParameter("@btnid",SqlDbType.NVarChar,50),//属性ID
                                                  new SqlParameter("@score",SqlDbType.Int),//积分
                                                  new SqlParameter("@Stockst",SqlDbType.NText),//规格
                                                  new SqlParameter("@proLiit",SqlDbType.Int)
					  };
                        int upload = 0;

                        // The class path is split on |, and its first part is stored as classID
                        // while the selected class goes to pro_kind. A path of 3|8|15 gives
                        // classID 3.
                        string proclass = SqlHelper.ExecuteScalar("select Class_Path from MT_Proclass where  Class_ID=" + Util.GetStringToInt32(kind.SelectedValue)).ToString();
                        string[] proca = proclass.Split('|');

                        try
                        {
                            upload = Util.GetStringToInt32(kind.SelectedValue.ToString());
                        }
                        catch
                        {
                        }

                        #region

                        para[0].Value = proca[0];
                        para[1].Value = upload;
                        para[2].Value = Convert.ToString(SqlHelper.ExecuteScalar("select bandName from MT_band where ID=" + Util.GetStringToInt32(brandnameList.SelectedValue)));
                        para[3].Value = Util.ClearUnSafeString(type.Text.ToString());
                        para[4].Value = type1.Text.ToString();
                        para[5].Value = txtbao.Text.ToString();
                        para[6].Value = sum.Text.ToString();

                        // pr holds the vipprice box and vr the price box. Text that will not
                        // convert leaves the value at 0.
                        decimal pr = new decimal(0);
                        decimal vr = new decimal(0);
                        try
                        {
                            pr = Convert.ToDecimal(vipprice.Text);
                        }
                        catch
                        {

                        }
                        try
                        {
                            vr = Convert.ToDecimal(price.Text);
                        }
                        catch
                        {

                        }
                        para[7].Value = pr;
                        para[8].Value = vr;

                        para[9].Value = FCKeditor1.Value;
                        // pro_ispic is written as 1 on every save.
                        para[10].Value = "1";
                        // The first URL from hidpic becomes the main picture; an empty hidpic
                        // gives an empty path.
                        para[11].Value = hidpic.Value.Split(',')[0];
                        para[12].Value = Util.ClearUnSafeString(dbStock.SelectedValue);
                        para[13].Value = FCKeditor2.Text;
                        para[14].Value = txtshou.Text;
                        para[15].Value = brandnameList.SelectedValue;
                        if (checkstatus.Checked)
                        {
                            para[16].Value = 1;
                        }
                        else
                        {
                            para[16].Value = 0;
                        }
                        if (checkhot.Checked)
                        {
                            para[17].Value = 1;
                        }
                        else
                        {
                            para[17].Value = 0;
                        }
                        if (checkRecomm.Checked)
                        {
                            para[18].Value = 1;
                        }
                        else
                        {
                            para[18].Value = 0;
                        }
                        para[19].Value = Util.GetStringToInt32(types.SelectedValue);
                        para[20].Value = stid;

                        para[21].Value =Util.ClearUnSafeString(txtscore.Text);
                        // Stockst is taken from the hidstyoe hidden field. This class never reads
                        // the posted cp_ checkboxes.
                        para[22].Value = hidstyoe.Value;


                        para[23].Value = Util.GetStringToInt32(txtLiit.Text);
                        #endregion
                        int dorex = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, strAdd, para);
                        //返回影响行数
                        if (dorex > -1)
                        {
                            // Any non-negative count, including zero rows when no product has this
                            // id, gives the success alert. Both outcomes redirect to the product
                            // list.
                            Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('修改商品信息成功!返回商品列表! ');location.href='Pro_Manage.aspx';</script>");

                        }
                        else
                        {
                            Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示！修改商品信息失败！ ');location.href='Pro_Manage.aspx';</script>");

                        }


                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds the type list from the chosen category's Class_typeid. With no saved selection,
        /// every attribute select marks its first real option as selected, because setopen gets
        /// "0".
        /// </summary>
        protected void kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first, so types holds only the current category's type.
            types.Items.Clear();

            // Choosing the "0" placeholder leaves types empty and does not change nav_2 or the
            // fragments.
            if (Util.GetStringToInt32(kind.SelectedValue) > 0)
            {
                nav_2.Style.Value = "";
                using (SqlDataReader sdr = SqlHelper.ExecuteReader("select Class_typeid from MT_Proclass where Class_ID=" + Util.GetStringToInt32(kind.SelectedValue)))
                {
                    while (sdr.Read())
                    {
                        types.Items.Add(new ListItem(UsuWebData.GettypeName(sdr[0].ToString()), sdr[0].ToString()));

                        open = gettyoename(Util.GetStringToInt32(sdr[0].ToString()), "0");
                        standard = getstandard(Util.GetStringToInt32(sdr[0].ToString()));
                    }
                }


            }



        }
        /// <summary>
        /// Writes one select per attribute of type tid, named Senbtn0, Senbtn1 and so on in row
        /// order. temp is the saved btnid, such as "11|2,12|0". Its entry i is used only when its
        /// attribute id equals row i's id, so a match depends on position, not on a search.
        /// </summary>
        public string gettyoename(int tid, string temp)
        {
            StringBuilder sbl = new StringBuilder();
            sbl.Append("<th class=\"tabth\" align=\"right\" > 商品属性：</th><td class=\"style3\">");
            using (SqlDataReader read = SqlHelper.ExecuteReader("select id,butesname,butesdes from MT_butes where typeid=" + tid))
            {
                int i = 0;
                while (read.Read())
                {
                    // "0" means there is no saved choice. The length check also stops reading past
                    // the end when the type has gained attributes since the save.
                    if (temp != "0" && i < temp.Split(',').Length)
                    {
                        if (temp.Split(',')[i].Split('|')[0] == read[0].ToString())
                        {
                            sbl.Append("&nbsp;<span>" + HttpUtility.HtmlEncode(read[1].ToString()) + "&nbsp;&nbsp;<select name=\"Senbtn" + i + "\" id=\"Senbtn" + i + "\"><option value='n'>请选择</option>" + setopen(read[2].ToString(), temp.Split(',')[i].Split('|')[1]) + "</select></span>");
                        }
                        else
                        {
                            sbl.Append("&nbsp;<span>" + HttpUtility.HtmlEncode(read[1].ToString()) + "&nbsp;&nbsp;<select name=\"Senbtn" + i + "\" id=\"Senbtn" + i + "\"><option value='n'>请选择</option>" + setopen(read[2].ToString(), "0") + "</select></span>");
                        }
                    }
                    else
                    {
                        sbl.Append("&nbsp;<span>" + HttpUtility.HtmlEncode(read[1].ToString()) + "&nbsp;&nbsp;<select name=\"Senbtn" + i + "\" id=\"Senbtn" + i + "\"><option value='n'>请选择</option>" + setopen(read[2].ToString(), "0") + "</select></span>");
                    }
                    i++;
                }
            }

            sbl.Append("</td>");
            return sbl.ToString();
        }
        /// <summary>
        /// Option values are position indexes, not the text, and the option whose index equals temp
        /// is selected. For name "S,M,L" and temp "2", L is selected, and temp "0" selects S.
        /// </summary>
        public string setopen(string name, string temp)
        {
            StringBuilder sbl = new StringBuilder();
            for (int i = 0; i < name.Split(',').Length; i++)
            {
                if (Util.GetStringToInt32(temp) == i)
                {
                    sbl.Append("<option value='" + i + "' selected=\"selected\">" + HttpUtility.HtmlEncode(name.Split(',')[i]) + "</option>");
                }

                else
                {
                    sbl.Append("<option value='" + i + "'>" + HttpUtility.HtmlEncode(name.Split(',')[i]) + "</option>");
                }

            }

            return sbl.ToString();
        }
    }
}
