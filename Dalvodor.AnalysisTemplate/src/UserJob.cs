/*
 * Holds one job posting for display: link, name, type, posting time, salary, experience, education
 * and head count, all as strings set by the constructor or the write-only setters.
 */
using System.Web.Hosting;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 职位名称
    /// </summary>
    public class UserJob
    {
        private string joburl;
        private string jobname;
        private string jobtype;
        private string addtime;
        private string worksalary;
        private string workyearlimited;
        private string workedulimited;
        private string worknum;

        #region UserSellFinished
        /// <summary>
        /// 初始化
        /// </summary>
        public UserJob(string joburl,string jobnameobj, string jobsalary, string workedulimitedobj, string workyearlimitedobj, string jtype, string worknumobj,string addtimeobj)
        {
            // The parameter joburl has the same name as the field, so this. is required here;
            // without it the parameter would be assigned to itself and the field would stay null.
            this.joburl = joburl;
            // The arguments come in a different order from the fields: salary follows the name,
            // education comes before years of work, and the type and head count come before the
            // time.
            this.jobname = jobnameobj;
            this.jobtype = jtype;
            this.addtime = addtimeobj;
            this.worksalary = jobsalary;
            this.workyearlimited = workyearlimitedobj;
            this.workedulimited = workedulimitedobj;
            this.worknum = worknumobj;
        }
        #endregion
        #region userjob
        /// <summary>
        /// 连接
        /// </summary>
        public string Joburl { set { joburl = value; } }
        /// <summary>
        /// 职位名称
        /// </summary>
        public string Jobname { set { jobname = value; } }
        /// <summary>
        /// 类型
        /// </summary>
        public string Jobtype { set { jobtype = value; } }
        /// <summary>
        /// 发布时间
        /// </summary>
        public string Addtime { set { addtime = value; } }
        /// <summary>
        /// 薪资待遇
        /// </summary>
        public string Worksalary { set { worksalary = value; } }
        /// <summary>
        /// 工作年限
        /// </summary>
        public string Workyearlimited { set { workyearlimited = value; } }
        /// <summary>
        /// 教育程度
        /// </summary>
        public string Workedulimited { set { workedulimited = value; } }
        /// <summary>
        /// 工作人数
        /// </summary>
        public string Worknum { set { worknum = value; } }
        #endregion
    }
}
