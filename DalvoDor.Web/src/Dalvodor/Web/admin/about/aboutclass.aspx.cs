/*
 * Adds or edits a row in the Class table for the about section, always under channel 6. A positive
 * id in the query string puts the page in edit mode: the form is filled from that class and the
 * parent list is locked. Without an id the page shows an add form with a single top-level entry.
 * The save button chooses insert or update by the same query id, using one parameter set, then
 * sends the browser to the class list or back to the add form with an alert. channelBar holds the
 * heading text rendered by the markup.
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

using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.DBUtility;
namespace DalvoDor.Web.admin.about
{
    public partial class aboutclass : DalvoDor.TemplateAction.PageBase
    {
        /// <summary>
        /// 当前管理的操作栏目名称
        /// </summary>
        public string channelBar = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (string.IsNullOrEmpty(Request["id"]))
                {
                    BindAddInfo(0);
                }
                else
                {
                    try
                    {
                        // If the id conversion throws, the catch leaves the form unbound.
                        BindAddInfo(Util.GetStringToInt32(Request["id"]));
                    }
                    catch
                    {

                    }
                }
            }
        }
        public void BindAddInfo(int id)
        {
            try
            {
                // Negative ids match neither branch and leave the form empty.
                if (id == 0)
                {
                    this.channelBar = "添加关于我们";
                    BindDropDownList(0, ParentID_List);
                }
                else if (id > 0)
                {
                    // In edit mode the list holds every class of channel 6 and is disabled, so the
                    // selection made below cannot be changed.
                    ParentID_List.Enabled = false;
                    MT_Channel contentChannel = new MT_Channel();
                    channelBar = "修改关于我们";
                    BindDropDownList(id, ParentID_List);
                    // The loop copies fields from each matching row, so the last row read wins.
                    using (SqlDataReader dr = SqlHelper.ExecuteReader("select Class_ID,Class_Name,Class_Des from Class where Class_ID=" + id))
                    {
                        while (dr.Read())
                        {
                            ClassName_Text.Text = dr[1].ToString();
                            ClassDes_Text.Text = dr[2].ToString();
                            // Selects the edited class's own entry. If that id is not among
                            // channel 6's classes, the setter throws and the catch ends the
                            // binding.
                            ParentID_List.SelectedValue = dr[0].ToString();
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// channelId only picks the mode. 0 adds the "顶级类别" item with value 0, and any positive
        /// value loads the classes of channel 6, whatever number is passed.
        /// </summary>
        public void BindDropDownList(int channelId, DropDownList dlist)
        {
            try
            {
                if (channelId == 0)
                {
                    dlist.Items.Add(new ListItem("顶级类别", "0"));
                }
                else if (channelId > 0)
                {
                    DataTable dtClass = SqlHelper.ExecuteDataTable("select Class_ID,Class_Name from Class where Channel_ID=" + 6);
                    dlist.Items.Clear();
                    for (int i = 0; i < dtClass.Rows.Count; i++)
                    {
                        dlist.Items.Add(new ListItem(dtClass.Rows[i][1].ToString(), dtClass.Rows[i][0].ToString()));
                    }
                }
            }
            catch { }
        }

        protected void ClassAddBtn_Click(object sender, EventArgs e)
        {
            try
            {

				int result=0;
                MT_ChannelClass ch = new MT_ChannelClass();
                string className = ClassName_Text.Text.ToString();
				string classdes = Util.GetSomeString(WebUtility.InputText(ClassDes_Text.Text.ToString(), ClassDes_Text.Text.ToString().Length),800);
				SqlParameter[] parameters = {
					    new SqlParameter("@Class_Name",SqlDbType.NVarChar,30),
						new SqlParameter("@Class_Des",SqlDbType.NVarChar,1000),
						new SqlParameter("@Channel_ID",SqlDbType.Int)
			};
				// The name is limited to 30 characters and the description to 1000 by the
				// parameter sizes. Both take the box text after ClearUnSafeString.
				parameters[0].Value =Util.ClearUnSafeString(ClassName_Text.Text);
				parameters[1].Value =Util.ClearUnSafeString(ClassDes_Text.Text);
				parameters[2].Value = 6;
				// A positive id means update and anything else means insert, matching the mode
				// Page_Load set up for the same URL.
				if (Util.GetStringToInt32(Request["id"]) > 0)
				{

                    result = SqlHelper.ExecuteNonQuery(CommandType.Text, "update Class set Class_Name=@Class_Name," +
                        "Class_Des=@Class_Des,Channel_ID=@Channel_ID  where Class_ID="+Util.GetStringToInt32(Request["id"]),parameters);
					// Zero affected rows means the update matched no class; the user is then sent
					// to the add form with id=0.
					if (result != 0)
					{
                        alert.showAndGoClientScript("修改类别成功！", "aboutclasslist.aspx?channelID=6", this.Page);
					}
					else
					{
                        alert.showAndGoClientScript("发生异常！修改类别失败！", "aboutclass.aspx?id=0", this.Page);
					}
				}
				else
				{
                    result = SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into Class(Class_Name,Class_Des,Channel_ID)values(@Class_Name,@Class_Des," +
				        "@Channel_ID)",parameters);
					// Any nonzero count from the insert is reported as success and leads to the
					// class list for channel 6.
					if (result != 0)
					{
                        alert.showAndGoClientScript("添加类别成功！", "aboutclasslist.aspx?channelID=6", this.Page);
					}
					else
					{
                        alert.showAndGoClientScript("发生异常！添加类别失败！", "aboutclass.aspx?id=0", this.Page);
					}
				}
            }
            catch { }
        }
    }
}
