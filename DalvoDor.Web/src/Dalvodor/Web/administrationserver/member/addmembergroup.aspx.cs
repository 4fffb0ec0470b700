/*
 * Holds the controls of an admin form for a member group. A run of RadioButtonList switches comes
 * first. Then, in most cases, a "limited" RadioButtonList, a count TextBox and a RangeValidator
 * follow each other in turn. After those come name, description, money, order, registration and
 * space-size inputs with their validators, a content text area, and the action button.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.Data;
using Dalvodor.Identity;
using AlroDor.Data.Extensions;

namespace Dalvodor.Web.administrationserver.member
{
    public class addmembergroup : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label addmsg;
        protected Label msg;
        protected Label editgroupname;
        protected Label grouprolelist;
        /// <summary>
        /// ischeckproinfo through ischeckcomjob are eight separate RadioButtonLists. Reading one
        /// that has no item selected gives SelectedIndex -1 and an empty SelectedValue.
        /// </summary>
        protected RadioButtonList ischeckproinfo;
        protected RadioButtonList ischeckbuyinfo;
        protected RadioButtonList ischeckcuxiao;
        protected RadioButtonList ischeckcomcertify;
        protected RadioButtonList ischeckcomnews;
        protected RadioButtonList ischeckcomphotodir;
        protected RadioButtonList ischeckcompic;
        protected RadioButtonList ischeckcomjob;
        /// <summary>
        /// iscanpjotheruser through ismsgbuy are five more switches of the same kind.
        /// </summary>
        protected RadioButtonList iscanpjotheruser;
        protected RadioButtonList iscanpjsellinfo;
        protected RadioButtonList iscanhfwenti;
        protected RadioButtonList iscanseebuy;
        protected RadioButtonList ismsgbuy;
        /// <summary>
        /// Here the limited/count/RangeValidator triples begin. A RangeValidator treats an empty
        /// box as valid. So with only a RangeValidator, a blank count passes, while a value such as
        /// 5 is checked against the validator's minimum and maximum.
        /// </summary>
        protected RadioButtonList categorylimited;
        protected TextBox categorynum;
        protected RangeValidator RangeValidatosr2;
        protected RadioButtonList binfonumlimited;
        protected TextBox binfonum;
        protected RangeValidator RangeValiddator2;
        /// <summary>
        /// propicnum is a RadioButtonList with no count TextBox or validator next to it, unlike the
        /// fields on either side.
        /// </summary>
        protected RadioButtonList propicnum;
        protected RadioButtonList comcuxiaonumlimited;
        protected TextBox cheapnum;
        protected RangeValidator RangeValidator2;
        protected RadioButtonList certifynumlimited;
        protected TextBox certifynum;
        protected RangeValidator RangeValdiddator2;
        protected RadioButtonList albumnumlimited;
        protected TextBox albumnum;
        protected RangeValidator RangeValdiddfdator2;
        protected RadioButtonList albumpicnumlimited;
        protected TextBox albumpicnum;
        protected RangeValidator RangeValiddddator2;
        protected RadioButtonList comnewsnumlimited;
        protected TextBox comnewsnum;
        protected RangeValidator RangeValdidccdfdator2;
        protected RadioButtonList comjobnumlimited;
        protected TextBox comjobnum;
        protected RangeValidator RangeValdidccdfddadtor2;
        protected RadioButtonList comlinknumlimited;
        protected TextBox comlinknum;
        protected RangeValidator RangeValdidccdffdddadtor2;
        protected RadioButtonList cuspagenumlimited;
        protected TextBox cuspagenum;
        protected RangeValidator RangeValidator4;
        protected RadioButtonList zhaonumlimited;
        protected TextBox zhaonum;
        protected RangeValidator RangeValizhaonumdator3;
        protected RadioButtonList tuannumlimited;
        protected TextBox tuannum;
        protected RangeValidator RangeValituannumdator3;
        protected TextBox groupname;
        protected RequiredFieldValidator validategroupname;
        protected TextBox groupdes;
        /// <summary>
        /// groupmoney is followed by both a RequiredFieldValidator and a RangeValidator. The
        /// required check is what rejects a blank entry, because the range check alone lets blanks
        /// through. orderid and userspacesize are followed by the same pair.
        /// </summary>
        protected TextBox groupmoney;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RangeValidator RangeValidator3;
        protected TextBox orderid;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RangeValidator RangeValidator1;
        protected RadioButtonList isreg;
        protected TextBox userspacesize;
        protected RequiredFieldValidator RequiredFieldValidauserspacesizetor1;
        protected RangeValidator RangeValidatuserspacesizeor1;
        /// <summary>
        /// content is an HtmlTextArea, so its text is read and written through Value, not Text.
        /// </summary>
        protected HtmlTextArea content;
        protected Button actionbtn;
    }
}
