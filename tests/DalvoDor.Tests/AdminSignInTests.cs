/*
 * Tests of admin sign-in. Each test takes a new Browser from the shared Site and signs in through
 * SignIn, which loads the sign-in page, requests the code picture and only then posts the form.
 * The tests check that a good sign-in redirects to the manage centre and that a wrong password or
 * code is refused and written to the login log. They also check that admin pages redirect a
 * browser without a session, both before signing in and after signing out.
 */
using System.Collections.Generic;
using System.Net;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>
    /// xUnit supplies the constructor's Site from the "site" collection, and test classes in one
    /// collection don't run in parallel with each other.
    /// </summary>
    [Collection("site")]
    public class AdminSignInTests
    {
        private readonly Site site;

        public AdminSignInTests(Site site) => this.site = site;

        /// <summary>Opens the sign-in page and its code picture, then posts the form; the code defaults to the one shown.</summary>
        public static HttpResponseMessageAndText SignIn(Browser browser, string name, string password, string code = null)
        {
            string page = browser.GetText("admin/Index.aspx");
            // The picture handler must answer OK before the post, because the default code is read
            // from browser.ShownCode() only after this request.
            Assert.Equal(HttpStatusCode.OK, browser.Get("httphandler/dalvodorwebrandomcode.web.ashx").StatusCode);
            // "serverbtn" is the button the post names, and an explicit code replaces the shown
            // one (WrongPasswordOrCodeIsRefusedAndLogged passes one to get a code error).
            var response = browser.PostBack("admin/Index.aspx", page, "serverbtn", new Dictionary<string, string>
            {
                ["userloginname"] = name,
                ["userloginpwd"] = password,
                ["txtCheckCode"] = code ?? browser.ShownCode(),
            });
            // Status, Location and body are captured once, so callers can assert on them without
            // reading the response again.
            return new HttpResponseMessageAndText(response);
        }

        [Fact]
        public void AdministratorSignsInAndSeesTheManageCentreAndWelcome()
        {
            Browser browser = site.NewBrowser();
            var response = SignIn(browser, "admin", "admin123");
            Assert.Equal(HttpStatusCode.Redirect, response.Status);
            Assert.EndsWith("ManageCenter.aspx", response.Location);

            string centre = browser.GetText("admin/ManageCenter.aspx");
            Assert.Contains("Pro/Pro_Manage.aspx", centre);
            foreach (string list in new[] { "User/User_Manage.aspx", "Pro/pro_scorelist.aspx", "Templates/Mo_Manage.aspx", "InforChannel/ChannelTemplates.aspx?id=3" })
            {
                Assert.Contains("<a href=\"" + list + "\"", centre);
            }
            Assert.Contains("welcome.aspx", centre);
            string welcome = browser.GetText("admin/welcome.aspx");
            // The welcome page must show the vipuser count as digits only.
            Assert.Matches("<span id=\"vipuser\">\\d+</span>", welcome);
        }

        [Fact]
        public void WrongPasswordOrCodeIsRefusedAndLogged()
        {
            Browser browser = site.NewBrowser();
            var wrongPassword = SignIn(browser, "admin", "nottheone");
            Assert.Equal(HttpStatusCode.OK, wrongPassword.Status);
            // A refused sign-in answers 200 with the sign-in page and its message, and sets no
            // adminID cookie.
            Assert.Contains("对不起！登录失败！", wrongPassword.Text);
            Assert.Null(browser.Cookie("adminID"));

            var wrongCode = SignIn(browser, "admin", "admin123", "0000");
            Assert.Contains("验证码错误", wrongCode.Text);
            Assert.Null(browser.Cookie("adminID"));

            // A second browser signs in properly to read the login log, which must list a failure
            // and the run of asterisks.
            Browser admin = site.NewBrowser();
            SignIn(admin, "admin", "admin123");
            string log = admin.GetText("admin/Loginlog/loginLog.aspx");
            Assert.Contains("失败", log);
            Assert.Contains("*********", log);
            // The check is at least one row, not exactly one, because the MT_loginLog table keeps
            // failed rows from other tests and earlier runs.
            Assert.True((int)site.Sql("select count(*) from MT_loginLog where loginResult=@r and userName='admin'", ("@r", "失败")).Rows[0][0] >= 1);
        }

        [Fact]
        public void AdminPagesSendStrangersToTheSignInPageAndSignOutEndsTheSession()
        {
            Browser browser = site.NewBrowser();
            var stranger = browser.Get("admin/welcome.aspx");
            Assert.Equal(HttpStatusCode.Redirect, stranger.StatusCode);
            Assert.EndsWith("/admin/Index.aspx", stranger.Headers.Location.ToString());

            SignIn(browser, "admin", "admin123");
            string centre = browser.GetText("admin/ManageCenter.aspx");
            // Sign-out is raised through __EVENTTARGET with no button, and afterwards welcome.aspx
            // redirects again.
            browser.PostBack("admin/ManageCenter.aspx", centre, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "adminoutbtn" });
            Assert.Equal(HttpStatusCode.Redirect, browser.Get("admin/welcome.aspx").StatusCode);
        }
    }

    public sealed class HttpResponseMessageAndText
    {
        public readonly HttpStatusCode Status;
        public readonly string Location;
        public readonly string Text;

        public HttpResponseMessageAndText(System.Net.Http.HttpResponseMessage response)
        {
            Status = response.StatusCode;
            // Location is null when the response has no Location header.
            Location = response.Headers.Location?.ToString();
            Text = response.Content.ReadAsStringAsync().Result;
        }
    }
}
