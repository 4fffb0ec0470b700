/*
 * Exercises member features end to end by sending HTTP requests to the running site and then
 * checking both the returned text and the database rows behind it. Each test works through
 * `Browser` objects, which hold a cookie jar, and it reads or changes tables directly through
 * `site.Sql`. Registration and sign-in first fetch the code picture and then post the code the
 * browser was shown, so the picture request must come before each form. Most tests start by
 * registering a fresh member with a random name, which also signs that browser in. Tests that need
 * a shipped order or a set recovery answer write those rows straight into the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>Members: registration, sign-in and sign-out, and the member centre (User/*).</summary>
    [Collection("site")]
    public class MemberTests
    {
        /// <summary>
        /// Shared by `NewMember` and by every test that later signs in again with the original
        /// password.
        /// </summary>
        private const string Password = "pw123";
        /// <summary>
        /// One fixture instance is injected for the whole "site" collection, so the database is
        /// shared across tests; this is why every test builds its own unique names.
        /// </summary>
        private readonly Site site;

        public MemberTests(Site site) => this.site = site;

        #region helpers
        /// <summary>Sends a request with the browser's cookies and a Referer, as a browser following a link or form of the site does.</summary>
        private HttpResponseMessage Send(Browser browser, string path, string referer, IDictionary<string, string> form = null)
        {
            // A new client is built per call around the browser's cookie container, so cookies the
            // response sets land back in that browser. Auto-redirect is off so that 302 answers
            // reach the caller, which tests assert on.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = browser.Cookies, AllowAutoRedirect = false }) { BaseAddress = site.BaseAddress };
            // A null form means a plain GET, and any form means a POST.
            var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, path);
            if (form != null)
            {
                request.Content = new FormUrlEncodedContent(form);
            }
            // The referer is resolved against the site's base address, so
            // "User/Info/Receiving.aspx" is sent as an absolute URL, as a click from that page
            // would send it.
            request.Headers.Referrer = new Uri(site.BaseAddress, referer);
            // `Send` buffers the response content by default before it returns, so callers can
            // still read the body after the client is disposed.
            return client.Send(request);
        }

        /// <summary>Opens the code picture, then posts the registration form of login/Reg.html; the code defaults to the one shown.</summary>
        private string Register(Browser browser, string name, string password, string repeat = null, string code = null, string email = null)
        {
            // The picture is fetched first and must answer OK; the default code below is read only
            // after this request.
            Assert.Equal(HttpStatusCode.OK, browser.Get("httphandler/dalvodorwebrandomcode.web.ashx").StatusCode);
            return Send(browser, "User/Reg_Action.ashx", "login/Reg.html", new Dictionary<string, string>
            {
                ["NS_UserName_V"] = name,
                ["NS_Password_V"] = password,
                ["NS_RePassword_V"] = repeat ?? password,
                ["NS_UserEmail_V"] = email ?? name + "@example.test",
                ["NS_RegCheckCode_V"] = code ?? browser.ShownCode(),
                ["NS_Reg_Sure"] = "1",
            }).Content.ReadAsStringAsync().Result;
        }

        /// <summary>Opens the code picture, then posts the sign-in form of login/Login.html; the code defaults to the one shown.</summary>
        private static string SignIn(Browser browser, string name, string password, string code = null)
        {
            // Same order as in `Register`: picture first, then the form with the code that was
            // shown.
            Assert.Equal(HttpStatusCode.OK, browser.Get("httphandler/dalvodorwebrandomcode.web.ashx").StatusCode);
            var response = browser.PostBack("User/Login.ashx", "", null, new Dictionary<string, string>
            {
                ["UserName"] = name,
                ["Pwd"] = password,
                ["NS_Code_V"] = code ?? browser.ShownCode(),
            });
            // The body is the whole result: "1" on success, or a Chinese prompt text on failure,
            // as the tests below compare.
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A new member, registered (and so signed in) in the browser; gives the name.</summary>
        private string NewMember(Browser browser)
        {
            // "m" plus the first 11 hex digits of a new GUID gives a 12-character name, unique per
            // call, so the taken-name and taken-email checks never hit another test's member.
            string name = "m" + Guid.NewGuid().ToString("N").Substring(0, 11);
            // A successful registration also leaves the browser signed in, so callers can go
            // straight to member pages.
            Assert.Contains("注册成功", Register(browser, name, Password));
            return name;
        }

        /// <summary>
        /// `Rows[0]` throws if no member has this name. The id is cast directly to int.
        /// </summary>
        private int MemberId(string name) => (int)site.Sql("select u_ID from MT_User where u_Name=@n", ("@n", name)).Rows[0][0];

        /// <summary>
        /// Returns the delivery addresses' flags in id order, which is creation order. Tests
        /// compare this with arrays such as {1, 0}.
        /// </summary>
        private object[] Flags(int uid) => site.Sql("select flag from escdress where uid=@u order by id", ("@u", uid)).Rows.Cast<DataRow>().Select(r => r[0]).ToArray();

        /// <summary>
        /// Blocks on the asynchronous read; the content is already buffered.
        /// </summary>
        private static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        /// <summary>A signed-in member who has ordered the product (price 44.25) in the shop, paid by pay_ID 1.</summary>
        private (Browser browser, string name, int cartId, string orderNo) MemberWithOrder(string product)
        {
            // The product is added at 44.25, and the payment method is passed by the name stored
            // for pay_ID 1. The cart id and order number are returned for the list and detail
            // URLs.
            var member = site.SignedInMember();
            var (cartId, orderNo) = site.PlaceOrder(member.Browser, site.AddProduct(product, price: 44.25m),
                (string)site.Sql("select pay_Name from MT_PayOnLine where pay_ID=1").Rows[0][0]);
            return (member.Browser, member.Name, cartId, orderNo);
        }
        #endregion

        [Fact]
        public void RegistrationCreatesAnApprovedMemberWhoIsSignedIn()
        {
            Browser browser = site.NewBrowser();
            string name = NewMember(browser);

            var row = site.Sql("select u_Flag, u_grade, u_Email from MT_User where u_Name=@n", ("@n", name)).Rows[0];
            // A u_Flag of 1 is the approved state; the sign-in tests show that a value of 0 is
            // refused.
            Assert.Equal(1, row[0]);
            // The new member gets the id of the first grade marked gradedefault=1.
            Assert.Equal(site.Sql("select top 1 id from MT_grade where gradedefault=1").Rows[0][0], row[1]);
            Assert.Equal(name + "@example.test", row[2]);
            // The userid cookie carries the member's u_ID as text, which shows that registration
            // itself signed the browser in.
            Assert.Equal(MemberId(name).ToString(), browser.Cookie("userid"));
            // loginShow answers "1" for a signed-in browser and "0" for a guest.
            Assert.Equal("1", browser.GetText("User/loginShow.ashx"));
            Assert.Contains(name, browser.GetText("User/Index.aspx"));
        }

        [Fact]
        public void RegistrationRefusesAWrongCodeDifferentPasswordsAndATakenName()
        {
            Browser browser = site.NewBrowser();
            string name = "m" + Guid.NewGuid().ToString("N").Substring(0, 11);
            // A wrong code and then mismatched passwords are both refused, and the count check
            // below proves that neither created a row.
            Assert.Contains("您输入的验证码不正确", Register(browser, name, Password, code: "zzzz"));
            Assert.Contains("您两次输入的密码不一致", Register(browser, name, Password, repeat: "other1"));
            Assert.Equal(0, site.Sql("select count(*) from MT_User where u_Name=@n", ("@n", name)).Rows[0][0]);

            string taken = NewMember(browser);
            // The name is kept new (taken + "x") while the email repeats, so only the email can
            // clash.
            Assert.Contains("该电子邮箱已注册", Register(site.NewBrowser(), taken + "x", Password, email: taken + "@example.test"));
            // Here the email domain differs, so only the name clashes. The message has two spaces
            // on each side of the name.
            Assert.Contains("您所提交的会员登录名  " + taken + "  已注册", Register(site.NewBrowser(), taken, Password, email: taken + "@other.test"));
        }

        [Fact]
        public void MemberSignsInWithTheShownCodeAndSignsOut()
        {
            // The member registers in one browser and signs in from a fresh one, so the second
            // browser starts as a guest.
            string name = NewMember(site.NewBrowser());
            Browser browser = site.NewBrowser();
            Assert.Equal("0", browser.GetText("User/loginShow.ashx"));
            // the guest's sign-in link comes back to the page it was shown on, here a search for 5" TV
            string link = browser.GetText("httphandler/tophttps.ashx?url=" + Uri.EscapeDataString("/Product/Pro.aspx?keywords=5\" TV"));
            // Traced: /Product/Pro.aspx?keywords=5" TV comes back as
            // %2fProduct%2fPro.aspx%3fkeywords%3d5%22+TV, with lower-case hex, the quote as %22
            // and the space as +.
            Assert.Contains("href=\"/login/Login.html?url=%2fProduct%2fPro.aspx%3fkeywords%3d5%22+TV\"", link);

            Assert.Equal("1", SignIn(browser, name, Password));
            Assert.Equal("1", browser.GetText("User/loginShow.ashx"));
            // After registering and one sign-in, the count shown is 2.
            Assert.Contains("<span id=\"logintimes\">2</span>", browser.GetText("User/Index.aspx"));

            var exit = browser.Get("User/Exit.ashx");
            Assert.Equal(HttpStatusCode.Redirect, exit.StatusCode);
            // Because `Get` does not follow redirects here, the Location header can be checked
            // directly.
            Assert.StartsWith("/login/Login.html", exit.Headers.Location.ToString());
            Assert.Equal("0", browser.GetText("User/loginShow.ashx"));
            // After sign-out the centre page still answers, but it shows 0 for the sign-in count.
            Assert.Contains("<span id=\"logintimes\">0</span>", browser.GetText("User/Index.aspx"));
        }

        [Fact]
        public void SignInIsRefusedForAWrongCodeAWrongPasswordOrAnAccountNotApproved()
        {
            string name = NewMember(site.NewBrowser());
            Browser browser = site.NewBrowser();
            Assert.Equal("提示：登录失败,验证码错误", SignIn(browser, name, Password, "zzzz"));
            Assert.Equal("提示：登录失败,用户名或密码错误", SignIn(browser, name, "wrong1"));
            // Neither failed attempt set a userid cookie.
            Assert.Null(browser.Cookie("userid"));

            // a shown code counts for one try
            browser.Get("httphandler/dalvodorwebrandomcode.web.ashx");
            var form = new Dictionary<string, string> { ["UserName"] = name, ["Pwd"] = "wrong1", ["NS_Code_V"] = browser.ShownCode() };
            Assert.Equal("提示：登录失败,用户名或密码错误", browser.PostBack("User/Login.ashx", "", null, form).Content.ReadAsStringAsync().Result);
            form["Pwd"] = Password;
            Assert.Equal("提示：登录失败,验证码错误", browser.PostBack("User/Login.ashx", "", null, form).Content.ReadAsStringAsync().Result);

            // Setting u_Flag to 0 moves an existing member back to the not-approved state.
            site.Sql("update MT_User set u_Flag=0 where u_Name=@n", ("@n", name));
            Assert.Equal("提示：登录失败,用户未审核", SignIn(browser, name, Password));
            Assert.Null(browser.Cookie("userid"));
        }

        [Fact]
        public void CentreSummaryShowsTheMemberTheirOrdersAndAnsweredMessages()
        {
            var (browser, name, _, orderNo) = MemberWithOrder("Summary kettle");
            // A type 3 message with msg_Flag 1 and a reply text is added for this member, which
            // gives the centre one answered message to count.
            site.Sql("insert into MT_Msg(uid,msg_Title,msg_Name,msg_Content,msg_Flag,msg_Date,msg_type,msg_BackDes)values(@uid,'q','n','c',1,getdate(),3,'answered')", ("@uid", MemberId(name)));

            string centre = browser.GetText("User/Index.aspx");
            Assert.Contains("<span id=\"uname\">" + name + "</span>", centre);
            Assert.Contains("<span id=\"ordernum\">1</span>", centre);
            Assert.Contains("<span id=\"msgnum\">1</span>", centre);
            Assert.Contains(orderNo, centre);
            // A new order has not been paid, so the centre shows it as unpaid.
            Assert.Contains("未付款", centre);
            // The grade name is read through a join of the member's u_grade to MT_grade.
            Assert.Contains((string)site.Sql("select g.gradeName from MT_grade g, MT_User u where g.id=u.u_grade and u.u_Name=@n", ("@n", name)).Rows[0][0], centre);
        }

        [Fact]
        public void MemberChangesTheirDetails()
        {
            Browser browser = site.NewBrowser();
            string name = NewMember(browser);
            string page = browser.GetText("User/Info/UserInfo.aspx");
            // The page is fetched first and passed with the button name to `PostBack`, and only
            // the changed fields are given here.
            string saved = Text(browser.PostBack("User/Info/UserInfo.aspx", page, "modiBtn", new Dictionary<string, string>
            {
                ["email"] = name + "@new.test", ["question"] = "pet", ["key"] = "cat", ["sex"] = "女",
                ["rname"] = "Ann", ["tel"] = "123-456", ["borndate"] = "1990-05-06",
            }));
            Assert.Contains("alert('温馨提示：更新基本资料成功！');location.href='UserInfo.aspx';", saved);

            var row = site.Sql("select u_Email, u_Sex, u_RName, u_Tel, passquestion, passkey from MT_User where u_Name=@n", ("@n", name)).Rows[0];
            // The array order follows the selected columns: email, sex, real name, phone, question
            // and answer.
            Assert.Equal(new object[] { name + "@new.test", "女", "Ann", "123-456", "pet", "cat" }, row.ItemArray);
            page = browser.GetText("User/Info/UserInfo.aspx");
            // The birth date is not read from the database; it is checked as it is shown back in
            // the form.
            Assert.Contains("value=\"1990-05-06\"", page);
            Assert.Contains("value=\"女\" checked=\"checked\"", page);
        }

        [Fact]
        public void MemberChangesTheirPasswordButNotWithAWrongOldOne()
        {
            Browser browser = site.NewBrowser();
            string name = NewMember(browser);
            string page = browser.GetText("User/Info/Pwd_Modi.aspx");
            // Both posts reuse the same page text, which was fetched once.
            string wrong = Text(browser.PostBack("User/Info/Pwd_Modi.aspx", page, "modiBtn", new Dictionary<string, string> { ["oldpwd"] = "wrong1", ["newpwd"] = "new456", ["newcpwd"] = "new456" }));
            Assert.Contains("旧密码错误！", wrong);

            string changed = Text(browser.PostBack("User/Info/Pwd_Modi.aspx", page, "modiBtn", new Dictionary<string, string> { ["oldpwd"] = Password, ["newpwd"] = "new456", ["newcpwd"] = "new456" }));
            Assert.Contains("alert('修改密码成功！');location.href='Pwd_Modi.aspx';", changed);
            Browser other = site.NewBrowser();
            // A separate browser proves the change on the server: the old password is refused and
            // the new one is accepted.
            Assert.Equal("提示：登录失败,用户名或密码错误", SignIn(other, name, Password));
            Assert.Equal("1", SignIn(other, name, "new456"));
        }

        [Fact]
        public void MemberAddsChangesAndDeletesDeliveryAddresses()
        {
            Browser browser = site.NewBrowser();
            string name = NewMember(browser);
            int uid = MemberId(name);
            var address = new Dictionary<string, string> { ["txtname"] = "Ann", ["email"] = "ann@example.test", ["tel"] = "111", ["addr"] = "First Road 1" };

            // the first address is the default one: its box is ticked and cannot be unticked
            string page = browser.GetText("User/Info/addReceiving.aspx");
            Assert.Contains("name=\"chudess\" disabled=\"disabled\" checked=\"checked\"", page);
            // The first address is saved without the chudess field, since the box is disabled on
            // that page.
            Assert.Contains("alert('温馨提示：更新收货地址成功！');location.href='Receiving.aspx';", Text(browser.PostBack("User/Info/addReceiving.aspx", page, "modiBtn", address)));
            address["txtname"] = "Ben";
            address["addr"] = "Second Road 2";
            page = browser.GetText("User/Info/addReceiving.aspx");
            // Once an address exists, the box is no longer disabled on the add page.
            Assert.DoesNotContain("disabled=\"disabled\"", page);
            browser.PostBack("User/Info/addReceiving.aspx", page, "modiBtn", address);

            string list = browser.GetText("User/Info/Receiving.aspx");
            Assert.Contains("First Road 1", list);
            Assert.Contains("Second Road 2", list);
            var ids = site.Sql("select id from escdress where uid=@u order by id", ("@u", uid));
            int first = (int)ids.Rows[0][0], second = (int)ids.Rows[1][0];
            // The first address is flagged as the default (1), and the second one is not.
            Assert.Equal(new object[] { 1, 0 }, Flags(uid));

            // change the second one and make it the default
            page = browser.GetText("User/Info/Receiving_Modi.aspx?dressid=" + second);
            Assert.Contains("value=\"Second Road 2\"", page);
            address["addr"] = "Second Road 22";
            // "on" ticks the default box for this edit.
            address["chudess"] = "on";
            Assert.Contains("alert('温馨提示：修改收货地址成功！');location.href='Receiving.aspx';", Text(browser.PostBack("User/Info/Receiving_Modi.aspx?dressid=" + second, page, "modiBtn", address)));
            // The flags swap to {0, 1}: making the second address the default clears the first
            // one, so only one stays marked.
            Assert.Equal(new object[] { 0, 1 }, Flags(uid));

            // delete the first one from the list's link
            Assert.Contains("Receiving.aspx?action=del&amp;dsid=" + first, browser.GetText("User/Info/Receiving.aspx"));
            // Sent through `Send` with the list as referer, like following that link; success is a
            // redirect.
            Assert.Equal(HttpStatusCode.Redirect, Send(browser, "User/Info/Receiving.aspx?action=del&dsid=" + first, "User/Info/Receiving.aspx").StatusCode);
            list = browser.GetText("User/Info/Receiving.aspx");
            Assert.DoesNotContain("First Road 1", list);
            Assert.Contains("Second Road 22", list);
        }
        [Fact]
        public void MemberKeepsAndRemovesAFavourite()
        {
            Browser browser = site.NewBrowser();
            NewMember(browser);
            string product = "Fav" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // `SELECT @@IDENTITY` returns a decimal, so `Convert.ToInt32` is used rather than a
            // cast to int.
            int pid = Convert.ToInt32(site.Sql("insert into MT_Pro(pro_type,pro_price,pro_vipprice,flag)values(@p,99.5,88,1);SELECT @@IDENTITY", ("@p", product)).Rows[0][0]);

            Assert.Equal("添加收藏成功！", browser.GetText("httphandler/getFavname.ashx?pid=" + pid));
            string list = browser.GetText("User/Favourite/MyFavourite.aspx");
            Assert.Contains("<a href=\"/Product/ProInfo.aspx?id=" + pid + "\">" + product + "</a>", list);
            // The list shows the 88 price formatted as 88.00, not the 99.5 price.
            Assert.Contains("88.00", list);

            // The favourite's row id is taken from the delete link in the list. The regex escapes
            // the ? and matches the &amp; form of the ampersand.
            string id = Regex.Match(list, "MyFavourite.aspx\\?action=del&amp;id=(\\d+)").Groups[1].Value;
            Assert.Equal(HttpStatusCode.Redirect, Send(browser, "User/Favourite/MyFavourite.aspx?action=del&id=" + id, "User/Favourite/MyFavourite.aspx").StatusCode);
            list = browser.GetText("User/Favourite/MyFavourite.aspx");
            Assert.DoesNotContain(product, list);
            Assert.Contains("你还未收藏任何商品", list);
        }

        [Fact]
        public void MemberSendsAMessageToTheShopAndSeesItInTheirListAndTheAdmins()
        {
            Browser browser = site.NewBrowser();
            NewMember(browser);
            string title = "Ask " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string page = browser.GetText("User/Msg/addMsg.aspx?type=3");
            Assert.Contains("发表咨询", page);
            // On this form the title goes in the field named oldpwd and the message text in
            // newpwd.
            string sent = Text(browser.PostBack("User/Msg/addMsg.aspx?type=3", page, "modiBtn", new Dictionary<string, string> { ["oldpwd"] = title, ["newpwd"] = "Is the kettle red?" }));
            Assert.Contains("alert('感谢您的意见和建议，我们会及时将处理意见回复您！');location.href='list.aspx';", sent);

            string list = browser.GetText("User/Msg/list.aspx");
            Assert.Contains(title, list);
            Assert.Contains("Is the kettle red?", list);
            Assert.Contains("<td>咨询</td>", list);
            Browser other = site.NewBrowser();
            NewMember(other);
            // A second member's list does not show the first member's message.
            Assert.DoesNotContain(title, other.GetText("User/Msg/list.aspx"));

            // the shop's side: the newest enquiry in the admin's message list, and among the unanswered ones
            Browser admin = site.Admin();
            string manage = admin.GetText("admin/Msg/Msg_Manage.aspx?type=3");
            Assert.Contains("<td>" + title + "</td>", manage);
            Assert.Contains("Is the kettle red?", manage);
            Assert.Contains("<td>" + title + "</td>", admin.GetText("admin/Msg/Msg_Manage.aspx?type=4"));
        }

        [Fact]
        public void MemberListsTheirOrdersOpensOneAndConfirmsItsReceipt()
        {
            // Another member's order is placed first so the list can be shown to leave it out.
            var (_, _, _, otherNo) = MemberWithOrder("Other kettle");
            var (browser, name, cartId, orderNo) = MemberWithOrder("Order kettle");

            string list = browser.GetText("User/Order/Orders.aspx");
            Assert.Contains("OrderDetail.aspx?od=" + cartId + "&amp;on=" + orderNo, list);
            Assert.DoesNotContain(otherNo, list);
            // A new order shows as not shipped.
            Assert.Contains("未发货", list);

            string detail = browser.GetText("User/Order/OrderDetail.aspx?od=" + cartId + "&on=" + orderNo);
            Assert.Contains("订单号" + orderNo + "所购商品信息:", detail);
            Assert.Contains("Order kettle", detail);
            Assert.Contains("44.25", detail);
            Assert.Contains((string)site.Sql("select pay_Name from MT_PayOnLine where pay_ID=1").Rows[0][0], detail);
            Assert.Contains((string)site.Sql("select dname from MT_Delivery where id=1").Rows[0][0], detail);
            // The delivery address appears in the order's detail.
            Assert.Contains("Road 1", detail);

            // once the shop has sent it, the member confirms receipt from the order's page
            site.Sql("update MT_Cart set isfa=1 where cart_ID=@id", ("@id", cartId));
            detail = browser.GetText("User/Order/OrderDetail.aspx?od=" + cartId + "&on=" + orderNo);
            Assert.Contains("Orders.aspx?action=yes&oid=" + cartId, detail);
            Assert.Equal(HttpStatusCode.Redirect, browser.Get("User/Order/Orders.aspx?action=yes&oid=" + cartId).StatusCode);
            // The confirm link's GET moved isfa from 1 to 2, and the list then shows the order as
            // received.
            Assert.Equal(2, site.Sql("select isfa from MT_Cart where cart_ID=@id", ("@id", cartId)).Rows[0][0]);
            Assert.Contains("已收货", browser.GetText("User/Order/Orders.aspx"));
        }

        [Fact]
        public void MemberSeesTheirPointsAndPointsHistory()
        {
            Browser browser = site.NewBrowser();
            string name = NewMember(browser);
            int uid = MemberId(name);
            string product = "Gift" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The gift product costs 30 points, and it is entered with a brand so that the page
            // can be checked for it.
            int pid = Convert.ToInt32(site.Sql("insert into MT_Pro(pro_type,pro_brandName,score,flag)values(@p,'Acme',30,1);SELECT @@IDENTITY", ("@p", product)).Rows[0][0]);
            site.Sql("update MT_User set score=70 where u_ID=@u", ("@u", uid));
            // The exchange row is written directly, and the member's score stays at 70.
            site.Sql("insert into MT_Integral(proid,uid,integral,num,photo,tests,Rname,ptyoe,type)values(@p,@u,30,1,'123','Road 1','Ann','',1)", ("@p", pid), ("@u", uid));

            string mine = browser.GetText("User/Score/userscore.aspx");
            // The page shows the stored score of 70 as it is, not 70 minus the 30 in the exchange.
            Assert.Contains("<span id=\"msg\">70</span>", mine);
            Assert.Contains(product, mine);
            Assert.Contains("Acme", mine);

            // an exchange the shop has sent is confirmed from the history's link
            string history = browser.GetText("User/Score/scorelist.aspx");
            Assert.Contains(product, history);
            // The link is captured as "?hotid=N" and appended to the history page's path.
            string link = Regex.Match(history, "href='(\\?hotid=\\d+)'").Groups[1].Value;
            Assert.Equal(HttpStatusCode.Redirect, Send(browser, "User/Score/scorelist.aspx" + link, "User/Score/scorelist.aspx").StatusCode);
            // After confirming, the history shows the exchange as a completed order.
            Assert.Contains("已完成订单", browser.GetText("User/Score/scorelist.aspx"));

            // a guest who opens the pages directly is sent to the sign-in page
            var guestPoints = site.NewBrowser().Get("User/Score/userscore.aspx");
            Assert.Equal(HttpStatusCode.Redirect, guestPoints.StatusCode);
            Assert.StartsWith("/login/Login.html", guestPoints.Headers.Location.ToString());
            var guestHistory = site.NewBrowser().Get("User/Score/scorelist.aspx");
            Assert.Equal(HttpStatusCode.Redirect, guestHistory.StatusCode);
            Assert.StartsWith("/login/Login.html", guestHistory.Headers.Location.ToString());
        }

        [Fact]
        public void PasswordIsRecoveredWithTheRightAnswerAndNotWithAWrongOne()
        {
            string name = NewMember(site.NewBrowser());
            // The recovery question and answer are written straight to the member's row.
            site.Sql("update MT_User set passquestion='pet', passkey='cat' where u_Name=@n", ("@n", name));
            Browser browser = site.NewBrowser();
            string page = browser.GetText("User/GetPass.aspx");

            string wrong = Text(browser.PostBack("User/GetPass.aspx", page, "findBtn", new Dictionary<string, string> { ["uname"] = name, ["passqst"] = "pet", ["passkey"] = "dog" }));
            Assert.Contains("提示！你输入的信息有误，请检查修改后重试！", wrong);
            // A wrong answer also leaves out the new-password field, so the second step is not
            // offered.
            Assert.DoesNotContain("name=\"newpwd\"", wrong);

            string second = Text(browser.PostBack("User/GetPass.aspx", page, "findBtn", new Dictionary<string, string> { ["uname"] = name, ["passqst"] = "pet", ["passkey"] = "cat" }));
            Assert.Contains("找回密码操作第一步(信息验证)成功", second);
            // The second step posts on the page returned by the first step, not on the original
            // page, so it depends on that earlier answer.
            string done = Text(browser.PostBack("User/GetPass.aspx", second, "changeBtn", new Dictionary<string, string> { ["newpwd"] = "found789", ["newcpwd"] = "found789" }));
            Assert.Contains("alert('恭喜你！修改密码成功！');location.href='/login/Login.html';", done);
            // A fresh browser signs in with the recovered password.
            Assert.Equal("1", SignIn(site.NewBrowser(), name, "found789"));
        }
    }
}
