/*
 * Admin page for editing a product type row in MT_type, chosen by the tid request value, together
 * with its attribute rows in MT_butes. On first load BinData fills the type name and attribute
 * fields and binds every MT_standard row to the respace repeater. getcbox, CutString and getbutes
 * return HTML strings built from these same tables. btn_Click first deletes the attribute rows
 * listed in hiddeles and then updates the type row. It then walks the posted attribute names
 * alongside the id list in valuscobx and the descriptions in hiddes, updating rows that have a
 * positive id and inserting the rest under the type.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Pro
{
    public partial class ProType_Modify :PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only a tid that converts to a positive number loads data. Otherwise the fields
                // stay empty.
                if (Util.GetStringToInt32(Request["tid"]) > 0)
                {
                    BinData(Request["tid"]);
                }
            }
        }
        protected void btn_Click(object sender, EventArgs e)
        {
            // id stays 0 unless tid is valid. result holds only the outcome of the last delete,
            // update or insert, not a running total.
            int id = 0;
            int result=0;
            string sql = string.Empty;
            #region 删除无效属性
            // hiddeles is a comma list of ids that may end in a comma. Example: "5,9," becomes
            // ["5","9"] after TrimEnd and Split, giving two deletes. Deletes run before the tid
            // check, so they happen even when the type update is skipped.
            if (hiddeles.Value != "")
                {
                    for (int i = 0; i < hiddeles.Value.TrimEnd(',').Split(',').Length; i++)
                    {
                        sql = "delete from MT_butes where id=@id";
                        SqlParameter[] delParameters = new SqlParameter[] { 
                    new SqlParameter("@id", SqlDbType.Int) };
                        delParameters[0].Value = Util.GetStringToInt32(hiddeles.Value.TrimEnd(',').Split(',')[i]);
                        result = SqlHelper.ExecuteNonQuery(CommandType.Text, sql, delParameters);
                    }
                }
            #endregion
                #region 修改类型属性
                // Request[] looks in the query string and then in the form, so tid may come from
                // either.
                if (Util.GetStringToInt32(Request["tid"]) > 0)
                {
                    id = Util.GetStringToInt32(Request["tid"]);
                    // id is an int, so the concatenated WHERE clause only ever carries a number.
                    sql = "update MT_type set typename=@typename,standardid=@standardid,attributes=@attributes where id=" + id + "";
                    SqlParameter[] parameters1 = new SqlParameter[] { 
                new SqlParameter("@typename", SqlDbType.NVarChar,50),
                new SqlParameter("@standardid", SqlDbType.NVarChar,100),
                new SqlParameter("@attributes", SqlDbType.NVarChar,50) };
                    // The type name is read from the posted key "required", not through the server
                    // control's Value.
                    parameters1[0].Value = Util.ClearUnSafeString(Request.Form["required"]);
                    // valuelist is a comma list of selected standard ids, and its trailing comma
                    // is removed. Example: "3,7," is stored as "3,7". An empty list stores an
                    // empty string. getcbox later splits this column on commas.
                    if (!string.IsNullOrEmpty(valuelist.Value))
                    {
                        parameters1[1].Value = Util.ClearUnSafeString(valuelist.Value).TrimEnd(',');
                    }
                    else
                    {
                        parameters1[1].Value = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(Request.Form["requireds"]))
                    {
                        parameters1[2].Value = Util.ClearUnSafeString(Request.Form["requireds"]);
                    }
                    else
                    {
                        parameters1[2].Value = "";
                    }
                    // First execution of the type update. The same command and parameters run
                    // again in the condition below.
                    SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters1);
                    #endregion
                    #region 修改类型属性框
                    if (!string.IsNullOrEmpty(Request.Form["ckx_id"]))
                    {
                        // The attribute loop runs only if ckx_id is not just commas and the
                        // repeated update reports an affected row.
                        if (Request.Form["ckx_id"].TrimEnd(',') != "" && SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters1) > 0)
                        {
                            // Three lists are matched by position: ckx_id holds comma-separated
                            // names, valuscobx holds comma-separated row ids and hiddes holds
                            // pipe-separated descriptions. Example: ckx_id "Color,Size", valuscobx
                            // "12,0" and hiddes "red|L" update row 12 to Color/red and insert
                            // Size/L under this type. valuscobx and hiddes need at least as many
                            // entries as ckx_id.
                            for (int i = 0; i < Request.Form["ckx_id"].TrimEnd(',').Split(',').Length; i++)
                            {
                                // A positive id marks an existing attribute row. Any entry that
                                // does not convert to a positive number takes the insert branch.
                                if (Util.GetStringToInt32(valuscobx.Value.TrimEnd(',').Split(',')[i]) > 0)
                                {
                                    sql = "update MT_butes set butesname=@butesname,butesdes=@butesdes,butestyint=@butestyint where id=@id";
                                    SqlParameter[] parameters = new SqlParameter[] { 
                                new SqlParameter("@id", SqlDbType.Int),
                                new SqlParameter("@butesname", SqlDbType.NVarChar,50), 
                                new SqlParameter("@butesdes", SqlDbType.NVarChar,100),
                                new SqlParameter("@butestyint", SqlDbType.TinyInt)};
                                    parameters[0].Value = Util.GetStringToInt32(valuscobx.Value.TrimEnd(',').Split(',')[i]);
                                    parameters[1].Value = Util.ClearUnSafeString(Request.Form["ckx_id"].TrimEnd(',').Split(',')[i]);
                                    parameters[2].Value = Util.ClearUnSafeString(hiddes.Value.TrimEnd('|').Split('|')[i]);
                                    // butestyint is written as 1 on both update and insert.
                                    parameters[3].Value = 1;
                                    result = SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
                                }
                                else
                                {
                                    sql = "insert into MT_butes(typeid,butesname,butesdes,butestyint)values(@typeid,@butesname,@butesdes,@butestyint)";
                                    SqlParameter[] parameters = new SqlParameter[] { 
                                new SqlParameter("@typeid", SqlDbType.Int),
                                new SqlParameter("@butesname", SqlDbType.NVarChar,50), 
                                new SqlParameter("@butesdes", SqlDbType.NVarChar,100),
                                new SqlParameter("@butestyint", SqlDbType.TinyInt)};
                                    // A new row is linked to the type through typeid, set to the
                                    // tid value.
                                    parameters[0].Value = id;

                                    parameters[1].Value = Util.ClearUnSafeString(Request.Form["ckx_id"].TrimEnd(',').Split(',')[i]);
                                    parameters[2].Value = Util.ClearUnSafeString(hiddes.Value.TrimEnd('|').Split('|')[i]);
                                    parameters[3].Value = 1;
                                    result = SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
                                }
                            }
                        }
                    }
                    #endregion
                    // id is always positive in this branch, so the success message is shown
                    // whatever result holds.
                    if (id > 0 || result > 0)
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('修改商品类型成功！ ');location.href='Pro_type.aspx';</script>");
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('发生异常！修改商品类型失败! ');location.href='Pro_type.aspx';</script>");
                    }
                }
                else
                {
                    // Reached when tid is missing or not positive. The deletes from hiddeles have
                    // already run by then.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('发生异常！修改商品类型失败! ');location.href='Pro_type.aspx';</script>");
                }
            }
        public void BinData(string id)
        {
            // The loop leaves the values of the last row read in the two fields.
            using (SqlDataReader sr = SqlHelper.ExecuteReader("select typename,attributes from MT_type where id=" + Util.GetStringToInt32(id) + ""))
            {
                while (sr.Read())
                {
                    required.Value = sr[0].ToString();
                    requireds.Value = sr[1].ToString();
                }
            }
            DataTable dc = new DataTable();
            // The empty DataTable created above is replaced by this result: every standard,
            // highest id first.
            dc = SqlHelper.ExecuteDataTable("select * from MT_standard order by id desc");
            respace.DataSource = dc;
            respace.DataBind();
        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string CutString(string str,string id,string sprc)
        {
            // Builds a link to space_Modify.aspx for one standard. It shows str shortened by
            // GetSomeString with length 15 and, when sprc is non-empty, sprc shortened with length
            // 10 in parentheses. The full str goes into the title attribute.
            string typebox = string.Empty;
            if (!string.IsNullOrEmpty(sprc))
            {
                typebox = "<a style=\"margin-left:10px;\" href='space_Modify.aspx?spaceid=" + id + "'  title='" + str +
                                     "'>" + Util.GetSomeString(str, 15) + "(" + Util.GetSomeString(sprc, 10) + ")</a>";
            }
            else
            {
                typebox = "<a style=\"margin-left:10px;\" href='space_Modify.aspx?spaceid=" + id + "' title='" + str +
                                   "'>" + Util.GetSomeString(str, 15) + "</a>";
            }
               return typebox;
        }

        /// <summary>
        /// 选择规格值
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string getcbox(string id)
        {
            string result = string.Empty;string standIdstr = string.Empty;
            // Without a positive tid, standIdstr stays empty. Splitting "" yields one empty entry,
            // which matches only an empty id.
            if (Util.GetStringToInt32(Request["tid"]) > 0)
            {
                // The MT_type row for tid must exist for the scalar to have a value to convert.
                standIdstr = SqlHelper.ExecuteScalar("select standardid from MT_type where id=" + Util.GetStringToInt32(Request["tid"])).ToString();
            }
            // Entries are compared whole. Example: with standardid "3,7", id "7" returns
            // checked='checked' and id "17" returns an empty string.
            for (int j = 0; j < standIdstr.Split(',').Length; j++)
            {
                if (standIdstr.Split(',')[j] == id)
                {
                    result = "checked='checked'";
                }
            }
            return result; 
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <returns></returns>
        public string getbutes()
        {
            StringBuilder sr = new StringBuilder();
            // With no positive tid the result is an empty string.
            if (Util.GetStringToInt32(Request["tid"]) > 0)
            {

                // No ORDER BY is given, so rows come in the order the query returns them. That
                // order fixes the order of the posted ckx_id names that btn_Click reads back.
                using (SqlDataReader read = SqlHelper.ExecuteReader("select butesname,butesdes,butestyint,id from MT_butes where typeid=" + Util.GetStringToInt32(Request["tid"]) + ""))
                {
                    int i = 0;
                    while (read.Read())
                    {
                        // Each attribute gets a div numbered tables_0, tables_1 and so on by i.
                        // Its name goes in a read-only input named ckx_id, and its description in
                        // an input named txtbutesdes.
                        sr.Append("<div id='tables_" + i + "'><table border=\"0\" bordercolor=\"#e3e3e3\" cellpadding=\"0\" cellspacing=\"0\" class=\"tablebody\"><tr onmouseover=\"this.style.backgroundColor='#F9F9F9'\" onmouseout=\"this.style.backgroundColor=''\" align=\"center\" height=\"25\">" +
                            "  <td style=\"color: Black;width:200px;\"><input readonly='readonly' Class=\"input_text\" name=\"ckx_id\" type=\"text\" maxlength=\"10\" value=\"" + read[0].ToString() + "\" /><font color=\"red\">*</font></td>"
                            +
                            "<td style=\"word-break: break-all;\" width=\"300\"><input Class=\"input_text\" maxlength=\"80\" style=\" width:200px;\" name=\"txtbutesdes\" type=\"text\" value=\"" + read[1].ToString() + "\"/></td><td width=\"100\">"
                            );
                        sr.Append("<input type=\"hidden\" id=\"Hidcbox\" name=\"Hidcbox\" value='1' />");
                        sr.Append("</td><td width=\"100\">" +
                            "<a onclick=\"return showMsg('确定要删除吗？');\"><font color='#005f8c'><img style=\"cursor:pointer\" onclick=\"getParen(" + i + "," + read[3].ToString() + ")\" src=\"../images/no.gif\" border=\"0\" title=\"删除\" alt=\"删除\" /></font></a></td></tr></table></div>");
                        i++;
                    }
                }
            }
            return sr.ToString();
        }
    }
}
