/*
 * Adds or edits one MT_about entry: a name, a body and a class chosen from Class rows with
 * Channel_ID=6. On first load, Bind_list fills the class list. With an "id" in the query,
 * Bind_Edit loads that row and name switches to the edit label for the markup. On click,
 * actionbtn_Click requires both name and body and rejects a name another row already uses, via
 * IsExistsFileName. It then updates the row by id, or inserts one and reads back the new identity.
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

namespace DalvoDor.Web.admin.about
{
    public partial class addabout : PageBase
    {
        public string name = "添加";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Util.TextBoxOnblurClear(title, "[" + Util.UnSafeSymbol + "]"); 
                // The list must be filled before Bind_Edit, since selecting the stored classID
                // needs that item to exist.
                Bind_list(); 
                if (!string.IsNullOrEmpty(Request["id"]))
                {  
                    // int.Parse throws on a non-numeric id.
                    Bind_Edit(int.Parse(Request["id"]));
                    name="修改";
                }
            }
        }
        public void Bind_Edit(int id)
        {
            // Ids of zero or below load nothing.
            if (id > 0)
            {
                using (SqlDataReader sr = SqlHelper.ExecuteReader("select top 1 aboutname,aboutdes,classID from MT_about where id=" + id + ""))
                {
                    while (sr.Read())
                    {
                        title.Text = sr[0].ToString();
                        content.Value = sr[1].ToString();
                        DBlist.SelectedValue = sr[2].ToString();
                    }
                }
            }
        }
        public void Bind_list()
        {
            // Cleared first so a repeat call does not duplicate the items.
            DBlist.Items.Clear();
            using (SqlDataReader sr = SqlHelper.ExecuteReader("select Class_ID,Class_Name from Class where Channel_ID=6"))
            {
                while (sr.Read())
                {
                    DBlist.Items.Add(new ListItem(sr[1].ToString(),sr[0].ToString()));
                }
            }
        }
        protected void actionbtn_Click(object sender, EventArgs e)
        {
            msg.Text = string.Empty;
            if (Page.IsValid)
            { 
                if (!string.IsNullOrEmpty(title.Text) && !string.IsNullOrEmpty(content.Value))
                {
                    // The current id is excluded from the lookup, so saving an edit under its own
                    // name is not a duplicate.
                    if (IsExistsFileName(Util.GetStringToInt32(Request["id"]), title.Text))
                    {
                        msg.Text = "此文件名称已经存在了！";
                        return;
                    }
                    SqlParameter[] sParams = new SqlParameter[] {
                    new SqlParameter("@aboutname", SqlDbType.NVarChar,30),
                    new SqlParameter("@aboutdes", SqlDbType.NText),
                    new SqlParameter("@classID", SqlDbType.Int)
                    };
                    sParams[0].Value = title.Text;
                    sParams[1].Value = content.Value;
                    sParams[2].Value = DBlist.SelectedValue;
                    if (!string.IsNullOrEmpty(Request["id"]))
                    {
                        // Rows affected is 0 for a missing id, which still passes the > -1 check.
                        if (SqlHelper.ExecuteNonQuery(CommandType.Text, "update MT_about set aboutname=@aboutname,aboutdes=@aboutdes,classID=@classID where id=" + int.Parse(Request["id"]) + "", sParams) > -1)
                        {
                            DalvoDor.Common.alert.showAndGoClientScript("修改成功！", "abouts.aspx", Page);
                        }
                        else
                        {
                            DalvoDor.Common.alert.showAndGoClientScript("修改失败！", "addabout.aspx", Page);
                        }

                    }
                    else
                    {
                        int maxid = 0;
                        // select @@identity returns the new id. TryParse leaves 0 when parsing
                        // fails, so the > -1 test passes for any non-negative result.
                        int.TryParse(SqlHelper.ExecuteScalar(CommandType.Text, "insert into MT_about(aboutname,aboutdes,classID) values(@aboutname,@aboutdes,@classID);select @@identity;", sParams).ToString(),out maxid);
                        if (maxid > -1)
                        {
                            DalvoDor.Common.alert.showAndGoClientScript("添加成功！", "addabout.aspx", Page);
                        }
                        else
                        {
                            DalvoDor.Common.alert.showAndGoClientScript("添加失败！", "addabout.aspx", Page);
                        }
                    }


                }
                else
                {
                    msg.Text = "请输入完整信息。";
                }
            }
            else
            {
                // Reached when the page validators fail; the alert sends the user back to a blank
                // add form.
                DalvoDor.Common.alert.showAndGoClientScript("暂不能添加信息。", "addabout.aspx", Page);

            }
        }


        /// <summary>
        /// 是否有相同的名称。
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        public bool IsExistsFileName(int id, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    SqlParameter p_fileName = new SqlParameter("@aboutname", SqlDbType.NVarChar, 50);
                    p_fileName.Value = fileName;
                    // No match gives null, which Convert.ToInt32 turns into 0, so the name counts
                    // as free.
                    int existid = System.Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "select top 1 id from MT_about where aboutname=@aboutname and id<>" + id, p_fileName));
                    if (existid > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                catch
                {
                    // Any database error is treated as no duplicate.
                    return false;
                }
            }
            else
                return false;
        }
    }
}
