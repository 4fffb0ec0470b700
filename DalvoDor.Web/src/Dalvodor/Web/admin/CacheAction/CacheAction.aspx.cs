/*
 * Gives administrators two buttons for resetting cached content. One removes the "keyIndex" entry
 * from the ASP.NET cache and overwrites ~/CacheTxt/WebIndex.txt with a fixed marker string. The
 * other only overwrites ~/CacheTxt/MsgIndex.txt. Each button reports its outcome in the msg label.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
namespace DalvoDor.Web.admin.CacheAction
{
    public partial class CacheAction : DalvoDor.TemplateAction.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 首页缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cacheIndexBtn_Click(object sender, EventArgs e)
        {
            // Cache.Remove does nothing when the key is absent, so clicking twice is harmless.
            Cache.Remove("keyIndex");
            // There is no try/catch around this write, so an exception here skips the success text
            // below and propagates out of the handler.
            DalvoDor.Common.FileAccessHelper.WriteTextFile(Server.MapPath("~/CacheTxt/WebIndex.txt"), "My Home cache!", false, false, Encoding.Default);
            msg.Text = "清除首页缓存成功！";
        }
        /// <summary>
        /// 在线留言缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cacheMsgBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // No in-memory cache entry is removed for messages; only the marker file is
                // rewritten. Any exception from the write is turned into the failure text.
                DalvoDor.Common.FileAccessHelper.WriteTextFile(Server.MapPath("~/CacheTxt/MsgIndex.txt"), "My Msg cache!", false, false, Encoding.Default);
                msg.Text = "清除在线留言缓存成功！";
            }
            catch {
                msg.Text = "提示！清除在线留言缓存失败！";
            }
        }
    }
}
