/*
 * Admin page for adding a CSS style to a template scheme. The first load fills the scheme
 * dropdown. addBtn_Click writes the CSS text to a file under ~/Skins/Css and records it in MT_Css.
 * A file name already present in MT_Css is refused, and any exception during the check, the file
 * write or the insert shows a failure message.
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


namespace RalreVan.Web.admin.Templates
{
   public partial class Mo_Style_Add : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
             if (!IsPostBack)
            {
                WebUtility.WebControlOnblur(cssName);
                BindData();
            }
        }

        public void BindData()
        {
            Tp_List_Bind();
            // With no schemes, the dropdown and the add button are hidden and both labels link to
            // the scheme add page.
            if (!(TP_List.Items.Count > 0))
            {
                TP_List.Visible = false;
                msgkind.Text = "请[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
                addBtn.Visible = false;
                msgbtn.Text = "温馨提示：当前暂无任何模板方案！请先[<a href='Mo_Add.aspx' style='color:red'>添加模板方案</a>]";
            }
        }

        public void Tp_List_Bind()
        {
            TP_List.DataSource = TemplateDo.GetTemplateList();
            TP_List.DataTextField = "TP_Name";
            TP_List.DataValueField = "TP_ID";
            TP_List.DataBind();
        }

        protected void addBtn_Click(object sender, EventArgs e)
        {
            // An empty name, file name or content, or no selected scheme, leaves the page
            // unchanged with no message.
            if (!string.IsNullOrEmpty(cssName.Text) && !string.IsNullOrEmpty(cssFileName.Text) && !string.IsNullOrEmpty(cssContent.Text))
            {
                if (TP_List.SelectedIndex != -1)
                {
                    try
                    {
                        bool flag = false;
                        // Any returned row marks the name as taken. The lookup uses the file name
                        // after Util.ClearUnSafeString, while the file path and the insert below
                        // use the text as typed.
                        using (SqlDataReader dr = SqlHelper.ExecuteReader("select Css_TP from MT_Css where Css_FileName='" + Util.ClearUnSafeString(cssFileName.Text.ToString()) + "'"))
                        {
                            while (dr.Read())
                            {
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            //以覆盖的方式保存文件
                            DalvoDor.Common.FileAccessHelper.WriteTextFile(Server.MapPath("~/Skins/Css/" + cssFileName.Text + ".css"), cssContent.Text, false, false, System.Text.Encoding.Default);
                            // The file is written before this insert, so if the insert throws, the
                            // .css file remains while the catch reports failure. New rows always
                            // start with Css_IsDefault 0.
                            string _cmdtext = "insert into MT_Css(Css_TP,Css_Name,Css_FileName,Css_IsDefault) values(@Css_TP,@Css_Name,@Css_FileName,0)";
                            SqlParameter[] para =
                            {
                                new SqlParameter("@Css_TP", TP_List.SelectedValue),
                                new SqlParameter("@Css_Name", cssName.Text),
                                new SqlParameter("@Css_FileName", cssFileName.Text)
                            };
                            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, _cmdtext, para);
                            // Shown whenever no exception occurs; the affected-row count is not
                            // checked.
                            msg.Text = "<font color='red'>添加css样式成功！[<a href='Mo_Style_Manage.aspx'>管理Css样式</a>]</font>";
                        }
                        else
                        {
                            msg.Text = "<font color='red'>提示！该css的文件名称" + cssFileName.Text + "的文件已经存在，请另换一个！[<a href='Mo_Style_Manage.aspx'>管理Css样式</a>]</font>";
                        }
                    }
                    catch
                    {
                        msg.Text = "<font color='red'>添加css样式失败！[<a href='Mo_Style_Manage.aspx'>管理Css样式</a>]</font>";
                    }
                }
            }
        }
    }
}
