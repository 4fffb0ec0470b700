/*
 * Adds one link record from a form. When both the site name and the URL are filled in, it copies
 * the form fields into a link model and saves it through the business layer. It then shows an
 * alert that sends the browser back to Link.aspx, or only an alert if saving throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using System.Web.UI.HtmlControls;

namespace DalvoDor.Web.admin.FriendLink
{
    public partial class Link_Add : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        //添加

        protected void add_btn_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(webname_text.Text) && !string.IsNullOrEmpty(url_text.Text))
            {
                try
                {
                    Model.MT_Link link = new Model.MT_Link();
                    link.MT_WebName = webname_text.Text;
                    link.MT_Http = url_text.Text;
                    // A checked box stores type 1 and an unchecked box stores 0. An empty order
                    // box stores order 0 without calling the converter; any other text goes
                    // through Util.GetStringToInt32, and if that throws, the catch below reports
                    // the failure.
                    link.MT_Type = linktype_cb.Checked ? 1 : 0;
                    link.MT_Pic = logo_text.Text;
                    link.MT_Order = (order_text.Text == "" ? 0 : Util.GetStringToInt32(order_text.Text));
                    link.MT_ZhanZhang = webname_text.Text;
                    BLL.MT_Link bll = new BLL.MT_Link();
                    bll.Add(link);
                    alert.showAndGoClientScript("添加成功！", "Link.aspx", Page);
                }
                catch
                {
                    alert.showAndGoClientScript("出现异常！添加失败！", null, Page);
                }
            }
        }


    }
}
