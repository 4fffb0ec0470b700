namespace DalvoDor.Model
{
    /// <summary>
    /// 网站配置（MT_Config 的一行）
    /// </summary>
    public class Config
    {
        /// <summary>配置编号 (id)</summary>
        public int Webid { get; set; }

        /// <summary>网站名称</summary>
        public string WebName { get; set; }

        /// <summary>网站网址</summary>
        public string WebUrl { get; set; }

        /// <summary>网站标志图片</summary>
        public string WebInstallDir { get; set; }

        /// <summary>管理员姓名</summary>
        public string WebAdminName { get; set; }

        /// <summary>管理员邮箱，也是发信邮箱</summary>
        public string WebAdminEmail { get; set; }

        /// <summary>
        /// The company values are free text; no format or length is checked here.
        /// </summary>
        public string CompanyName { get; set; }

        public string CompanyTel { get; set; }

        public string CompanyAddr { get; set; }

        public string CompanyPost { get; set; }

        public string CompanyBankNo { get; set; }

        public string CompanyBankName { get; set; }

        public string CompanyFax { get; set; }

        /// <summary>版权信息</summary>
        public string WebCopyRight { get; set; }

        public string QQ { get; set; }

        /// <summary>发信的 SMTP 服务器</summary>
        public string emailsmtp { get; set; }

        /// <summary>发信邮箱的密码</summary>
        public string emailpwd { get; set; }
    }
}
