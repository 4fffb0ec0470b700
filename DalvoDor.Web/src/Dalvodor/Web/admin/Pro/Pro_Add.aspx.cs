/*
 * Renders and handles an admin form for adding one product record. On first load, Page_Load fills
 * the class and brand lists and, given a "pinclass" query value, restores the earlier choice and
 * calls typwlist. typwlist sets the fields open and tpid, which the markup builders
 * gettyoename/setopen and getstandard depend on, so it must run first in the same request. On
 * submit, addBtn_Click reads the posted attribute selects by position, inserts the MT_Pro row,
 * then records and moves the uploaded pictures. It ends by redirecting back with the chosen class
 * and brand.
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
using System.Text;
using DalvoDor.TemplateAction;
using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.DBUtility;
using System.IO;

namespace DalvoDor.Web.admin.Pro
{
    public partial class Pro_Add : PageBase
    {
        /// <summary>
        /// Holds the attribute markup built by gettyoename; it stays empty on any request where
        /// typwlist finds no type row.
        /// </summary>
        public string open = string.Empty;
        /// <summary>
        /// Type id found by typwlist and read by getstandard; each request gets a new page
        /// instance, so it is 0 unless typwlist ran earlier in that request.
        /// </summary>
        int tpid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(sum);
                WebUtility.WebControlOnblur(vipprice);
                // Each pattern matches the characters to clear on blur: everything but digits for
                // score, limit and sum, and everything but digits and dots for the two prices.
                Util.TextBoxOnblurClear(txtscore, @"[^0-9]");
                Util.TextBoxOnblurClear(txtLiit, @"[^0-9]");
                Util.TextBoxOnblurClear(type1, @"[^a-zA-Z0-9]");
                Util.TextBoxOnblurClear(type, @"[" + Util.UnSafeSymbol + "]");
                Util.TextBoxOnblurClear(sum, @"[^0-9]");
                WebUtility.WebControlOnblur(price);
                Util.TextBoxOnblurClear(price, @"[^0-9.]");
                Util.TextBoxOnblurClear(vipprice, @"[^0-9.]");
                BindDataDropDownList();
                if (!string.IsNullOrEmpty(Request.QueryString["pinclass"]))
                {
                    // The value is "classId,brandId", e.g. "12,3" selects class 12 and brand 3,
                    // then loads the type list for class 12.
                    string kins = Util.ClearUnSafeString(Request.QueryString["pinclass"]);
                    kind.SelectedValue = kins.Split(',')[0];
                    brandnameList.SelectedValue = kins.Split(',')[1];
                    typwlist(Util.GetStringToInt32(kind.SelectedValue));
                }
            }
        }
        /// <summary>
        /// Builds one table row per spec (MT_standard) listed for type tpid, and records the spec
        /// ids in hidsname.
        /// </summary>
        public string getstandard()
        {
            StringBuilder str = new StringBuilder();
            string fl = Convert.ToString(SqlHelper.ExecuteScalar("select top 1 standardid from MT_type where id=" + tpid + ""));
            // An empty lookup becomes "0" so the IN list below stays valid and simply matches no
            // spec with another id.
            if (string.IsNullOrEmpty(fl))
            {
                fl = "0";
            }

            using (SqlDataReader dr = SqlHelper.ExecuteReader("SELECT standardname, standardtyoe,standardnote,id FROM MT_standard where id in (" + fl + ")"))
            {
                while (dr.Read())
                {
                    str.Append("<tr><th class=\"tabth\"  align=\"right\">" + dr[0].ToString() + "：</th><td>" + getstandard(dr[1].ToString(), dr[3].ToString()) + "<td></tr>");
                    // Appends to whatever hidsname already holds; for ids 4 and 7 this gives
                    // "4|7|", trimmed to "4|7" below.
                    hidsname.Value += dr[3].ToString() + "|";
                }
            }

            hidsname.Value = hidsname.Value.TrimEnd('|');

            return str.ToString();

        }
        /// <summary>
        /// Turns a comma list such as "Red,Blue" into two checkboxes named cp_&lt;id&gt;, each
        /// showing and carrying its item text; an empty temp yields only the closing tags.
        /// </summary>
        public string getstandard(string temp, string id)
        {
            StringBuilder str = new StringBuilder();
            if (!string.IsNullOrEmpty(temp))
            {
                str.Append(@"<div class=""skuclist""><ul><li style='float:left;' >");
                for (int i = 0; i < temp.Split(',').Length; i++)
                {
                    str.Append(@"&nbsp;<input type='checkbox'  onclick='getstat()' value='" + temp.Split(',')[i] + @"' id='' name='cp_" + id + @"'><span class='TextBoxReadWrite' size='12' id='txt_1627207_3232483'>" + temp.Split(',')[i] + @"</span><input type='hidden' value='" + temp.Split(',')[i] + @"' id='old_1627207_3232483'>&nbsp;&nbsp;");
                }
            }
            str.Append("</li></ul></div>");
            return str.ToString();

        }
        /// <summary>
        /// Rebuilds both lists from scratch, each led by a placeholder item with value "0" that
        /// addBtn_Click treats as "nothing chosen".
        /// </summary>
        public void BindDataDropDownList()
        {
            string sql = "select ID,bandName from MT_band where ID>0";
            kind.Items.Clear();
            using (SqlDataReader dr = SqlHelper.ExecuteReader("SELECT Class_ID, Class_Name, Parent_ID, Class_Path, Class_Depth, Class_Order, Class_Des FROM MT_Proclass  ORDER BY Class_Order"))
            {

                kind.Items.Add(new ListItem("选择分类", "0"));
                while (dr.Read())
                {
                    string classname = string.Empty;
                    string jg = string.Empty;
                    // Indents by Class_Depth minus one spaces, so a depth-3 class shows two spaces
                    // before the marker and depth 1 shows none.
                    for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
                    {
                        jg += " ";

                    }
                    classname = jg + "┝" + dr[1].ToString();

                    kind.Items.Add(new ListItem(classname, dr[0].ToString()));
                }
            }

            brandnameList.Items.Clear();
            brandnameList.Items.Add(new ListItem("选择品牌", "0"));
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql + " order by ID"))
            {

                while (dr.Read())
                {

                    brandnameList.Items.Add(new ListItem(dr["bandName"].ToString(), dr["ID"].ToString()));
                }
            }
        }
        /// <summary>
        /// Collects the chosen attribute values, validates the form, inserts the product and its
        /// pictures, and reports the result by script.
        /// </summary>
        protected void addBtn_Click(object sender, EventArgs e)
        {
            string btnids = string.Empty;
            // Rows are read in the same query form gettyoename uses, so the jj-th row is paired
            // with the posted select named "Senbtn" + jj.
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select id from MT_butes where typeid=" + Util.GetStringToInt32(types.SelectedValue) + ""))
            {

                int jj = 0;
                while (dr.Read())
                {
                    if (Request.Form["Senbtn" + jj + ""] == "n")
                    {

                    }
                    else
                    {
                        // Skips selects left at "n"; e.g. attribute ids 5 and 8 with Senbtn0 = "2"
                        // and Senbtn1 = "n" give "5|2". The value is the option index from
                        // setopen, not its text.
                        btnids += dr[0].ToString() + "|" + Request.Form["Senbtn" + jj + ""] + ",";
                    }
                    jj += 1;
                }
            }
            btnids = btnids.TrimEnd(',');

            int intNumber;
            intNumber = 0;
            if (Page.IsValid)
            {
                bool getvalues = true;
                // Both checks only set msg; when both fail, the description message overwrites the
                // class message.
                if (kind.SelectedValue == "0")
                {
                    getvalues = false;
                    msg.Text = "对不起！请选择商品的所属类别！如果暂没有类别请添加【<a href='../Class/Channel_Class_Add.aspx?channelID=5'>类别</a>】后再添加商品信息！ ";
                }
                if (string.IsNullOrEmpty(FCKeditor1.Value))
                {
                    getvalues = false;
                    msg.Text = "对不起！请输入商品描述内容！";
                }
                if (!string.IsNullOrEmpty(type.Text) && !string.IsNullOrEmpty(FCKeditor1.Value))
                {
                    string ispic = string.Empty;
                    if (getvalues)
                    {
                        // SELECT @@IDENTITY after the insert returns the new product id, which
                        // later steps use to attach pictures.
                        string sql = "insert into MT_Pro(classID,pro_kind,pro_brandName,pro_type,pro_type1,pro_oldtype,pro_sum,pro_vipprice,pro_price,pro_des,pro_ispic,flag,Stock,djguige,dxguige,bandID,status,ishot,isRecomm,score,protypeid,btnid,Stockst,proLiit)values(@classID,@pro_kind,@pro_brandName,@pro_type,@pro_type1,@pro_oldtype,@pro_sum,@pro_vipprice,@pro_price,@pro_des,@pro_ispic,1,@Stock,@djguige,@dxguige,@bandID,@status,@ishot,@isRecomm,@score,@protypeid,@btnid,@Stockst,@proLiit);SELECT @@IDENTITY";
                        SqlParameter[] param = { 
                                               new SqlParameter ("@classID",SqlDbType.Int),
                                               new SqlParameter("@pro_kind",SqlDbType.Int),
                                               new SqlParameter("@pro_brandName",SqlDbType.NVarChar,50),
                                               new SqlParameter("@pro_type",SqlDbType.NVarChar,50),
                                               new SqlParameter("@pro_type1",SqlDbType.NVarChar,50),
                                               new SqlParameter("@pro_oldtype",SqlDbType.NVarChar,300),
                                               new SqlParameter("@pro_sum",SqlDbType.NVarChar,50),
                                               new SqlParameter("@pro_vipprice",SqlDbType.Decimal),
                                               new SqlParameter("@pro_price",SqlDbType.Decimal),
                                               new SqlParameter("@pro_des",SqlDbType.NText),
                                               new SqlParameter("@pro_ispic",SqlDbType.TinyInt),
                                               new SqlParameter("@Stock",SqlDbType.Int,10),
                                               new SqlParameter("@djguige",SqlDbType.NText),
                                               new SqlParameter("@dxguige",SqlDbType.NVarChar,500),
                                               new SqlParameter("@bandID",SqlDbType.Int),
                                               new SqlParameter ("@status",SqlDbType.TinyInt),
                                               new SqlParameter("@ishot",SqlDbType.TinyInt),
                                                new SqlParameter("@isRecomm",SqlDbType.TinyInt),
                                               new SqlParameter("@score",SqlDbType.Int),
                                               new SqlParameter("@protypeid",SqlDbType.Int),
                                               new SqlParameter("@btnid",SqlDbType.NVarChar,50),
                                               new SqlParameter("@Stockst",SqlDbType.NText),
                                               new SqlParameter ("@proLiit",SqlDbType.Int)
                                               };
                        int classID = 0;

                        // Class_Path is split on '|' and its first segment is stored as classID,
                        // while pro_kind below gets the selected class id itself.
                        string[] oldclass = SqlHelper.ExecuteScalar("select Class_Path from MT_Proclass where Class_ID=" + Util.GetStringToInt32(kind.SelectedValue)).ToString().Split('|');
                        try
                        {
                            classID = Util.GetStringToInt32(kind.SelectedValue.ToString());
                        }
                        catch
                        {

                        }
                        param[0].Value = oldclass[0].ToString();
                        param[1].Value = classID;
                        param[2].Value = Convert.ToString(SqlHelper.ExecuteScalar("select bandName from MT_band where ID=" + Util.GetStringToInt32(brandnameList.SelectedValue)));
                        param[3].Value = Util.ClearUnSafeString(type.Text.ToString());
                        param[4].Value = type1.Text.ToString();
                        param[5].Value = Util.ClearUnSafeString(txtbao.Text);
                        param[6].Value = sum.Text.ToString();
                        decimal decvip = 0;
                        decimal decsv = 0;
                        // A price that does not parse stays 0 rather than aborting the insert.
                        try
                        {
                            decvip = Convert.ToDecimal(vipprice.Text);
                        }
                        catch
                        {

                        }
                        try
                        {
                            decsv = Convert.ToDecimal(price.Text);
                        }
                        catch
                        {

                        }
                        param[7].Value = decvip;
                        param[8].Value = decsv;
                        param[9].Value = FCKeditor1.Value;
                        param[10].Value = "1";
                        param[11].Value = Util.ClearUnSafeString(dbStock.SelectedValue); ;
                        param[12].Value = FCKeditor2.Text;
                        param[13].Value = Util.ClearUnSafeString(txtshou.Text);
                        param[14].Value = brandnameList.SelectedValue;
                        if (checkstatus.Checked)
                        {
                            param[15].Value = 1;
                        }
                        else
                        {
                            param[15].Value = 0;
                        }
                        if (checkhot.Checked)
                        {
                            param[16].Value = 1;
                        }
                        else
                        {
                            param[16].Value = 0;
                        }
                        if (checkRecomm.Checked)
                        {
                            param[17].Value = 1;
                        }
                        else
                        {
                            param[17].Value = 0;
                        }
                        // An empty score box is stored as 0.
                        if (!string.IsNullOrEmpty(txtscore.Text))
                        {
                            param[18].Value = Util.GetStringToInt32(txtscore.Text);
                        }
                        else
                        {
                            param[18].Value = 0;
                        }
                        param[19].Value = Util.GetStringToInt32(types.SelectedValue);
                        param[20].Value = btnids;
                        param[21].Value = hidstyoe.Value;
                        param[22].Value = Util.GetStringToInt32(txtLiit.Text);
                        // A non-numeric or empty result leaves intNumber at 0, which is treated as
                        // failure below.
                        int.TryParse(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, param).ToString(), out intNumber);
                        if (intNumber > 0)
                        {
                            string pic = string.Empty;
                            if (!string.IsNullOrEmpty(hidpic.Value))
                            {
                                // hidpic holds comma-separated upload paths; the file name after
                                // the last '/' of the first one becomes the main picture path,
                                // e.g. "/UpFile/temp/a.jpg" gives "/UpFile/propic/a.jpg". This is
                                // set before the per-file checks below run.
                                ispic = hidpic.Value.Split(',')[0].Substring(hidpic.Value.Split(',')[0].LastIndexOf('/') + 1);
                                pic = "/UpFile/propic/" + ispic;

                                SqlParameter[] upparam = new SqlParameter[]{
                                               new SqlParameter("@picpath",SqlDbType.NVarChar,100),
                                               new SqlParameter("@proid",SqlDbType.Int)
                                            };
                                upparam[0].Value = pic;
                                upparam[1].Value = intNumber;

                                SqlHelper.ExecuteNonQuery(CommandType.Text, "update MT_Pro set pro_picpath=@picpath where pro_id=@proid", upparam);

                                for (int i = 0; i < hidpic.Value.Split(',').Length; i++)
                                {
                                    ispic = hidpic.Value.Split(',')[i].Substring(hidpic.Value.Split(',')[i].LastIndexOf('/') + 1);
                                    pic = "/UpFile/propic/" + ispic;

                                    // The source must resolve inside ~/UpFile/ and the target
                                    // inside ~/UpFile/propic/; if either check fails, that entry
                                    // gets no MT_Propic row and is not moved.
                                    string sourceFile = GetPathInside(Server.MapPath(hidpic.Value.Split(',')[i]), Server.MapPath("~/UpFile/"));
                                    string targetFile = GetPathInside(Server.MapPath("~/UpFile/propic/" + ispic), Server.MapPath("~/UpFile/propic/"));
                                    if (sourceFile == null || targetFile == null)
                                    {
                                        continue;
                                    }

                                    SqlParameter[] spparam = new SqlParameter[]{
                                                   new SqlParameter("@proid",SqlDbType.Int),
                                                   new SqlParameter("@propicUrl",SqlDbType.NVarChar,100)
                                                };
                                    spparam[0].Value = intNumber;
                                    spparam[1].Value = pic;

                                    // The picture row is written before File.Move, so a failed
                                    // move throws after its row already exists.
                                    SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into MT_Propic(proid,propicUrl)values(@proid,@propicUrl)", spparam);

                                    File.Move(sourceFile, targetFile);

                                }

                            }
                            type.Text = "";
                            type1.Text = "";
                            txtbao.Text = "";
                            FCKeditor1.Value = "";
                            sum.Text = "";
                            price.Text = "";
                            vipprice.Text = "";


                            // Redirecting with pinclass lets Page_Load reselect the same class and
                            // brand for the next product.
                            Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('添加商品信息成功! ');location.href='Pro_Add.aspx?pinclass=" + kind.SelectedValue + "," + brandnameList.SelectedValue + "';</script>");
                        }
                        else
                        {
                            Page.ClientScript.RegisterStartupScript(GetType(), "dokey", " <script>alert('提示！添加商品信息失败！');location.href='Pro_Add.aspx?pinclass=" + kind.SelectedValue + "," + brandnameList.SelectedValue + "';</script>");
                        }
                    }
                }
            }
        }
        protected void kind_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Selecting the placeholder "0" leaves nav_2 and the type list unchanged.
            if (kind.SelectedValue != "0")
            {
                nav_2.Style.Value = "";
                typwlist(Util.GetStringToInt32(kind.SelectedValue));
            }
        }


        /// <summary>
        /// Loads the type linked to class typeid into the types list and sets open and tpid from
        /// it; if the class has no row, the list stays empty.
        /// </summary>
        public void typwlist(int typeid)
        {
            if (typeid > 0)
            {
                types.Items.Clear();
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 1 Class_typeid from MT_Proclass where Class_ID=" + typeid))
                {

                    while (dr.Read())
                    {
                        types.Items.Add(new ListItem(UsuWebData.GettypeName(dr[0].ToString()), dr[0].ToString()));
                        open = gettyoename(Util.GetStringToInt32(dr[0].ToString()));
                        tpid = Util.GetStringToInt32(dr[0].ToString());
                    }
                }
            }
            else
            {
                types.Items.Clear();
                types.Items.Add(new ListItem("未选中", "0"));
            }
        }
        /// <summary>
        /// Renders one select per attribute of type tid, named Senbtn0, Senbtn1 and so on, each led
        /// by an option with value 'n'; addBtn_Click reads these names back.
        /// </summary>
        public string gettyoename(int tid)
        {
            StringBuilder strs = new StringBuilder();
            strs.Append("<th class=\"tabth\"  align=\"right\" >商品属性：</th><td class=\"style3\">");
            using (SqlDataReader drs = SqlHelper.ExecuteReader("select butesname,butesdes from MT_butes where  typeid=" + tid + ""))
            {
                int ji = 0;
                while (drs.Read())
                {
                    strs.Append("&nbsp;<span>" + drs[0].ToString() + "&nbsp;&nbsp;<select name=\"Senbtn" + ji + "\" id=\"Senbtn" + ji + "\"><option value='n'>请选择</option>" + setopen(drs[1].ToString()) + "</select></span>");
                    ji++;
                }
            }
            strs.Append("</td>");
            return strs.ToString();
        }

        /// <summary>
        /// Returns the normalised full path when it lies under baseFolder, otherwise null. The
        /// trailing separator keeps a sibling such as "UpFileX" from matching "UpFile", and a path
        /// like "C:\site\UpFile\..\web.config" resolves outside the folder, so it returns null.
        /// </summary>
        private static string GetPathInside(string physicalPath, string baseFolder)
        {
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(physicalPath);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full : null;
        }

        /// <summary>
        /// Option values are zero-based positions, e.g. "S,M" gives value 0 for S and value 1 for
        /// M.
        /// </summary>
        public string setopen(string name)
        {
            StringBuilder open = new StringBuilder();
            for (int i = 0; i < name.Split(',').Length; i++)
            {
                open.Append("<option value='" + i + "'>" + name.Split(',')[i] + "</option>");
            }
            return open.ToString();
        }
    }
}
