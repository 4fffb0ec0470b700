namespace DalvoDor.Model
{
    /// <summary>
    /// 后台登录日志（MT_loginlog）
    /// </summary>
    public class MT_loginLog
    {
        /// <summary>登录时填写的用户名</summary>
        public string userName { get; set; }

        public string loginIP { get; set; }

        /// <summary>成功 / 失败</summary>
        public string loginResult { get; set; }

        /// <summary>所试密码（以 * 代替）</summary>
        public string tryPWD { get; set; }
    }
}
