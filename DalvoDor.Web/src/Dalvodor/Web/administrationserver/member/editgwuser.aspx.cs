/*
 * Holds the controls of an admin form for editing one member account. Several inputs are paired
 * with a HiddenField that holds the value first loaded (oldgroupid, oldservertime, oldupwd,
 * oldusertype), so that on postback the submitted value can be compared with the loaded one.
 * Details such as user name, registration time, email, area, city, last login and space used are
 * Labels, which the user cannot edit.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.Data;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Identity;
using Dalvodor.Entity;

namespace Dalvodor.Web.administrationserver.member
{
    public class editgwuser : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label resultmsg;
        protected HiddenField oldgroupid;
        protected DropDownList usergrouplist;
        protected Label uname;
        protected Label regtime;
        /// <summary>
        /// oldservertime and oldserverdate hold the loaded service time, as a posted-back hidden
        /// value and as display text, next to the editable servertime box.
        /// </summary>
        protected HiddenField oldservertime;
        protected TextBox servertime;
        protected Label oldserverdate;
        protected TextBox upwd;
        protected HiddenField oldupwd;
        protected TextBox realname;
        protected RequiredFieldValidator RequiredFielxxdValidatjobnameor1;
        protected RadioButtonList sex;
        protected TextBox jobname;
        protected RequiredFieldValidator RequiredFieldValidatjobnameor1;
        protected TextBox comname;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label areaid;
        protected Label cityid;
        protected Label uemail;
        protected TextBox usertel;
        protected TextBox mobile;
        protected TextBox fax;
        protected TextBox userqq;
        protected TextBox usermsn;
        protected DropDownList commode;
        protected TextBox useraddr;
        protected RequiredFieldValidator RequirdegdFieldValidatjobnameor1;
        protected TextBox userpost;
        protected TextBox point;
        /// <summary>
        /// spacesize is followed by userwebspaceused and then a RequiredFieldValidator and a
        /// RangeValidator. A blank entry fails the required check, not the range check.
        /// </summary>
        protected TextBox spacesize;
        protected Label userwebspaceused;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RangeValidator RangeValidator1;
        protected Label lastlogintime;
        protected Label lastloginip;
        protected Label logintimes;
        protected RadioButtonList isserver;
        protected RadioButtonList flag;
        /// <summary>
        /// issell through istuan are nine separate CheckBoxes. Each has its own Checked state, and
        /// none of them depends on another.
        /// </summary>
        protected CheckBox issell;
        protected CheckBox isbuy;
        protected CheckBox isphotodir;
        protected CheckBox iscertify;
        protected CheckBox isnews;
        protected CheckBox isjob;
        protected CheckBox ischeap;
        protected CheckBox iszhao;
        protected CheckBox istuan;
        protected TextBox usercode;
        protected HiddenField oldusertype;
        protected Button actionbtn;
        protected Label msg;
        /// <summary>
        /// unstring starts empty, so reading it before it is set gives empty text.
        /// </summary>
        public string unstring = string.Empty;
    }
}
