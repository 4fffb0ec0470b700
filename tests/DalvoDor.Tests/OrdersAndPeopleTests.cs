/*
 * Drives the shop's admin pages over HTTP as an administrator would, then checks both the returned
 * HTML and the database rows behind it through site.Sql. Each test gets pages through a Browser
 * from the shared Site fixture, posts forms back with Submit, and follows action links with Click,
 * which sends the list page as the Referer. Names come from Site.Unique, so tests sharing one
 * database do not collide. The one test that changes which member level is the default puts the
 * earlier defaults back in a finally block. The last test checks that bad input is refused with
 * the page's message and leaves the tables as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>The admin screens for orders, delivery and payment settings, members and administrators.</summary>
    [Collection("site")]
    public class OrdersAndPeopleTests
    {
        /// <summary>
        /// Collection fixture shared by the "site" collection: it gives the base address, database
        /// access and browsers that the tests in this class use.
        /// </summary>
        private readonly Site site;

        public OrdersAndPeopleTests(Site site) => this.site = site;

        /// <summary>Opens the page and posts its form back with the button's name and the given fields.</summary>
        private static HttpResponseMessageAndText Submit(Browser browser, string path, string button, params (string, string)[] fields)
        {
            // The page is fetched fresh and handed to PostBack with its path. The field tuples
            // become a dictionary, so a field name given twice makes ToDictionary throw
            // ArgumentException, while a null value, as DeliveryMethodIsAddedAndChanged passes for
            // flag, is kept.
            string page = browser.GetText(path);
            return new HttpResponseMessageAndText(browser.PostBack(path, page, button, fields.ToDictionary(f => f.Item1, f => f.Item2)));
        }

        /// <summary>Follows a link of a page as a browser does: with the page as the referrer.</summary>
        private HttpResponseMessage Click(Browser browser, string path, string from)
        {
            // A separate HttpClient shares the browser's CookieContainer, so it carries the same
            // sign-in. Redirects are not followed, so callers can assert the 302 an action link
            // answers with instead of the page it leads to.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = browser.Cookies, AllowAutoRedirect = false }) { BaseAddress = site.BaseAddress };
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            // The Referer is the absolute address of the page the link was on, built from the
            // site's base address and the relative from path.
            request.Headers.Referrer = new Uri(site.BaseAddress, from);
            // Result blocks until the response arrives; callers read either its status code or its
            // content.
            return client.SendAsync(request).Result;
        }

        private int Id(string sql, params (string, object)[] parameters) => Convert.ToInt32(site.Sql(sql, parameters).Rows[0][0]);

        /// <summary>A new member orders one product of this name in the shop, paying by Alipay (支付宝).</summary>
        private (int CartId, string OrderNo) PlaceOrder(string product) => site.PlaceOrder(site.SignedInMember().Browser, site.AddProduct(product));

        [Fact]
        public void OrderIsListedOpenedPaidShippedAndFoundByItsNumber()
        {
            // The other first: a number is the time with its milliseconds, so a later one may contain an earlier one.
            var (_, otherNo) = PlaceOrder(Site.Unique("Desk"));
            var (cartId, orderNo) = PlaceOrder(Site.Unique("Lamp"));
            Browser admin = site.Admin();

            string list = admin.GetText("admin/Order/Order_Manage.aspx");
            Assert.Contains(orderNo, list);
            Assert.Contains("支付宝", list);
            // The trailing quote pins oid to the exact cart id, so for cart 12 a link for cart 123
            // would not satisfy this check.
            Assert.Contains($"Order_Manage.aspx?action=pay&pay=1&oid={cartId}'", list);
            Assert.Contains($"Order_Manage.aspx?action=fa&fa=1&oid={cartId}'", list);
            string detail = admin.GetText("admin/Order/OrderDetail.aspx?cartid=" + cartId);
            Assert.Contains(orderNo, detail);
            Assert.Contains("Lamp", detail);
            Assert.Contains("Road 1", detail);

            // Each action link answers with a redirect rather than a page. The database is then
            // read directly to see that both cart_IsPay and isfa became 1.
            Assert.Equal(HttpStatusCode.Redirect, Click(admin, $"admin/Order/Order_Manage.aspx?action=pay&pay=1&oid={cartId}", "admin/Order/Order_Manage.aspx").StatusCode);
            Assert.Equal(HttpStatusCode.Redirect, Click(admin, $"admin/Order/Order_Manage.aspx?action=fa&fa=1&oid={cartId}", "admin/Order/Order_Manage.aspx").StatusCode);
            var state = site.Sql("select cart_IsPay,isfa from MT_Cart where cart_ID=@id", ("@id", cartId)).Rows[0];
            Assert.Equal(1, Convert.ToInt32(state[0]));
            Assert.Equal(1, Convert.ToInt32(state[1]));
            // After both flags are set, the detail page shows the
            // shipped-and-awaiting-confirmation status.
            Assert.Contains("已发货，等待客户确认", admin.GetText("admin/Order/OrderDetail.aspx?cartid=" + cartId));

            // The search button is posted with the order number in txtsch. The page answers with a
            // redirect, and the filtered list is fetched from its Location in a second request.
            var search = Submit(admin, "admin/Order/Order_Manage.aspx", "btnseach", ("dbsch", "0"), ("txtsch", orderNo), ("Dropding", "0"), ("createDate", ""));
            Assert.Equal(HttpStatusCode.Redirect, search.Status);
            string found = admin.GetText(search.Location);
            Assert.Contains(orderNo, found);
            // The earlier order's number being absent shows that the search filters the list
            // rather than showing every order.
            Assert.DoesNotContain(otherNo, found);
        }

        [Fact]
        public void PaymentOfAShippedOrderCannotBeChanged()
        {
            var (cartId, _) = PlaceOrder(Site.Unique("Chair"));
            // The order is put straight into the paid-and-shipped state in the database, skipping
            // the UI steps the first test covers.
            site.Sql("update MT_Cart set cart_IsPay=1,isfa=1 where cart_ID=@id", ("@id", cartId));
            Browser admin = site.Admin();
            // pay=0 asks to mark the order unpaid. The page answers with its refusal text instead
            // of a redirect, and cart_IsPay must still read 1.
            var response = Click(admin, $"admin/Order/Order_Manage.aspx?action=pay&pay=0&oid={cartId}", "admin/Order/Order_Manage.aspx");
            Assert.Contains("已经发货,不能改变付款设置", response.Content.ReadAsStringAsync().Result);
            Assert.Equal(1, Id("select cart_IsPay from MT_Cart where cart_ID=@id", ("@id", cartId)));
        }

        [Fact]
        public void DeliveryMethodIsAddedAndChanged()
        {
            Browser admin = site.Admin();
            string name = Site.Unique("Post");
            // flag=on is the ticked checkbox. The success script sends the browser back to the add
            // page.
            var added = Submit(admin, "admin/PayType/Delivery.aspx", "Button1", ("dname", name), ("ddes", "by post"), ("flag", "on"));
            Assert.Contains("alert('添加成功！');location.href='Delivery.aspx';", added.Text);
            string manage = admin.GetText("admin/PayType/Delivery_Manage.aspx");
            Assert.Contains(name, manage);
            // Looking the row up by name together with flag=1 finds its id and also confirms that
            // the ticked box was stored as 1.
            int id = Id("select id from MT_Delivery where dname=@n and flag=1", ("@n", name));
            // the delete link asks first
            Assert.Contains($"<a href='Delivery_Manage.aspx?delid={id}&action=del' onclick=\"return confirm('你确定要删除吗？');\">删除</a>", manage);

            // The change posts a new name and description with a null flag; the row read below
            // must then hold flag 0.
            var changed = Submit(admin, "admin/PayType/Delivery_Modi.aspx?id=" + id, "Button1", ("dname", name + "X"), ("ddes", "by air"), ("flag", null));
            Assert.Contains("alert('修改成功！');", changed.Text);
            var row = site.Sql("select dname,ddes,flag from MT_Delivery where id=@id", ("@id", id)).Rows[0];
            Assert.Equal(name + "X", row[0]);
            Assert.Equal("by air", row[1]);
            Assert.Equal(0, Convert.ToInt32(row[2]));
        }

        [Fact]
        public void OnlinePaymentIsAddedChangedAndRemoved()
        {
            Browser admin = site.Admin();
            string gate = Site.Unique("Gate");
            // DropName 3 is the dropdown choice whose row is then found under pay_Name 网银在线.
            // txtPrentID is left empty and chbopen is ticked.
            var added = Submit(admin, "admin/PayType/PayType_Modi.aspx", "btnSure", ("DropName", "3"), ("interfaceName", gate),
                ("txtID", "2002"), ("txtKey", "key1"), ("txtPrentID", ""), ("chbopen", "on"), ("txtEmail", "pay@example.com"), ("txtDescription", "test gate"));
            Assert.Contains("alert('支付方式添加成功！');location.href='PayType_Manage.aspx';", added.Text);
            Assert.Contains(gate, admin.GetText("admin/PayType/PayType_Manage.aspx"));
            // The unique interface name together with the pay_Name the choice maps to finds
            // exactly the row just added.
            int id = Id("select pay_ID from MT_PayOnLine where pay_JieKou=@g and pay_Name=@n", ("@g", gate), ("@n", "网银在线"));

            string edit = $"admin/PayType/PayType_Modi.aspx?pay_ID={id}&type=Edit";
            // The edit page shows the stored key key1 in its input, so the save below is seen
            // replacing it with key2.
            Assert.Contains("value=\"key1\"", admin.GetText(edit));
            var changed = Submit(admin, edit, "btnSure", ("DropName", "3"), ("txtKey", "key2"));
            Assert.Contains("alert('支付方式修改成功！');", changed.Text);
            Assert.Equal("key2", site.Sql("select pay_MiYao from MT_PayOnLine where pay_ID=@id", ("@id", id)).Rows[0][0]);

            // type=Del on the edit page removes the row and redirects; the count of zero confirms
            // no row is left.
            Assert.Equal(HttpStatusCode.Redirect, Click(admin, $"admin/PayType/PayType_Modi.aspx?pay_ID={id}&type=Del", "admin/PayType/PayType_Manage.aspx").StatusCode);
            Assert.Equal(0, Id("select count(*) from MT_PayOnLine where pay_ID=@id", ("@id", id)));
        }

        [Fact]
        public void ShippingCompanyIsAdded()
        {
            Browser admin = site.Admin();
            string name = Site.Unique("Express");
            var added = Submit(admin, "admin/Phybution/phyadd.aspx", "Button1", ("dname", name), ("txturl", "http://express.example/track"), ("ddes", "fast"), ("txtphon", "400-1"));
            // The success script returns to the list, which must show both the new name and its
            // tracking address.
            Assert.Contains("alert('添加成功！');location.href='phylist.aspx';", added.Text);
            string list = admin.GetText("admin/Phybution/phylist.aspx");
            Assert.Contains(name, list);
            Assert.Contains("http://express.example/track", list);
        }

        [Fact]
        public void MemberIsEdited()
        {
            string member = Site.Unique("member");
            // The member is inserted directly with password 'x', so the profile save can be
            // checked not to touch the password.
            int uid = Id("insert into MT_User(u_Name,u_Pwd,u_Email,u_grade,score) values(@n,'x','old@example.com',1,0);select @@IDENTITY", ("@n", member));
            Browser admin = site.Admin();
            string list = admin.GetText("admin/User/User_Manage.aspx");
            // (?s) lets .*? span lines, and the lazy match ties the id and name cells to the
            // nearest edit link, which must carry the same uid.
            Assert.Matches($"(?s)<td>{uid}</td><td>{member}</td>.*?<a href=\"User_Modi\\.aspx\\?uid={uid}\">", list);
            string path = "admin/User/User_Modi.aspx?uid=" + uid;
            Assert.Contains(member, admin.GetText(path));

            // The contact fields are posted together with bdlever and score. Afterwards the list
            // shows name, real name and e-mail in adjacent cells.
            var saved = Submit(admin, path, "modiBtn", ("email", "new@example.com"), ("rname", "Li Lei"), ("tel", "010-2"), ("bdlever", "1"), ("score", "25"));
            Assert.Contains("alert('温馨提示：更新基本资料成功！');location.href='User_Manage.aspx';", saved.Text);
            Assert.Contains($"<td>{member}</td><td>Li Lei</td><td>new@example.com</td>", admin.GetText("admin/User/User_Manage.aspx"));
            var row = site.Sql("select u_Email,u_RName,score,u_Pwd from MT_User where u_ID=@id", ("@id", uid)).Rows[0];
            Assert.Equal("new@example.com", row[0]);
            Assert.Equal("Li Lei", row[1]);
            Assert.Equal(25, Convert.ToInt32(row[2]));
            // A profile save keeps u_Pwd as it was inserted.
            Assert.Equal("x", row[3]);
        }

        [Fact]
        public void MemberLevelIsAddedAndChanged()
        {
            Browser admin = site.Admin();
            string level = Site.Unique("Gold");
            // isuse_no adds the level without making it the default. The success script leads to
            // the level list.
            var added = Submit(admin, "admin/User/userlever.aspx", "AdAddBtn", ("ad_name", level), ("ad_content", "9"), ("ad_url", "100"), ("isdefault", "isuse_no"));
            Assert.Contains("alert('添加等级成功！');location.href='Userleverlist.aspx';", added.Text);
            Assert.Contains(level, admin.GetText("admin/User/Userleverlist.aspx"));
            int gid = Id("select id from MT_grade where gradeName=@n", ("@n", level));

            // ad_content 8.5 is stored in gradetage as 0.85, one tenth of what was typed, and
            // ad_url 300 is stored in gradeintegral as 300.
            var changed = Submit(admin, "admin/User/userlever_modi.aspx?gid=" + gid, "AdAddBtn", ("ad_content", "8.5"), ("ad_url", "300"), ("isdefault", "isuse_no"));
            Assert.Contains("alert('修改等级成功！');", changed.Text);
            var row = site.Sql("select gradetage,gradeintegral,gradedefault from MT_grade where id=@id", ("@id", gid)).Rows[0];
            // The stored value is compared to 3 decimal places, so a float column holding
            // 0.8500001 still passes.
            Assert.Equal(0.85, Convert.ToDouble(row[0]), 3);
            Assert.Equal(300, Convert.ToInt32(row[1]));
            Assert.Equal(0, Convert.ToInt32(row[2]));

            // the default level, which a member has, is not deleted from under him
            var defaults = site.Sql("select id from MT_grade where gradedefault=1").Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])).ToList();
            // Every current default is remembered, cleared, and replaced by the new level, so the
            // delete below targets a default level in use. The finally block restores the defaults
            // even when an assertion fails.
            site.Sql("update MT_grade set gradedefault=0 where gradedefault=1");
            site.Sql("update MT_grade set gradedefault=1 where id=@id", ("@id", gid));
            try
            {
                // A member is placed in the new level so that the level is in use.
                int uid = Id("insert into MT_User(u_Name,u_Pwd,u_Email,u_grade) values(@n,'x',@n+'@example.com',@g);select @@IDENTITY", ("@n", Site.Unique("member")), ("@g", gid));
                string list = admin.GetText("admin/User/Userleverlist.aspx");
                // The delete button's postback target is the control id ending in delbtn that
                // follows the level's name cell. A missing match yields an empty string, which the
                // next assertion rejects before anything is posted.
                string delete = Regex.Match(list, $"<td>{level}</td>.*?__doPostBack\\(&#39;([^&]+delbtn)&#39;", RegexOptions.Singleline).Groups[1].Value;
                Assert.NotEqual("", delete);
                // Posting __EVENTTARGET and __EVENTARGUMENT without a button replays the
                // __doPostBack call an ASP.NET link button makes.
                admin.PostBack("admin/User/Userleverlist.aspx", list, null, new Dictionary<string, string> { ["__EVENTTARGET"] = delete, ["__EVENTARGUMENT"] = "" });
                // The inner join still finding the member's level shows that the level row
                // survived the delete.
                Assert.Equal(1, Id("select count(*) from MT_User u inner join MT_grade g on g.id=u.u_grade where u.u_ID=@id", ("@id", uid)));
            }
            finally
            {
                // The test level's flag is cleared before the saved ids are flagged again, so only
                // the original defaults end up marked.
                site.Sql("update MT_grade set gradedefault=0 where id=@id", ("@id", gid));
                foreach (int id in defaults)
                {
                    site.Sql("update MT_grade set gradedefault=1 where id=@id", ("@id", id));
                }
            }
        }

        [Fact]
        public void SecondAdministratorIsAddedWithARoleSignsInChangesThePasswordAndIsRemoved()
        {
            Browser admin = site.Admin();
            string name = Site.Unique("clerk");
            var added = Submit(admin, "admin/AdminUser/Admin_Add.aspx", "adminAdd", ("adminName", name), ("adminRealName", "Clerk"), ("adminSex", "1"),
                ("adminPassword", "first1"), ("adminPasswordAgain", "first1"), ("adminLogin", "0"));
            Assert.Contains("alert('管理员注册成功');location.href='Admin_Add.aspx';", added.Text);
            // The new administrator's ID is looked up by name. The role page below is addressed
            // with it as groupid.
            int id = Id("select ID from MT_admin where username=@n", ("@n", name));
            Assert.Contains(name, admin.GetText("admin/AdminUser/webconfiglist.aspx"));

            string rolePage = "admin/AdminUser/admingroup.aspx?groupid=" + id;
            // Before the save, role 21 is offered as a checkbox. Posting "21,23" stores exactly
            // that string in CX_Diction, after which 23 is rendered as checked.
            Assert.Contains("name='adminroleid' value='21'", admin.GetText(rolePage));
            Assert.Contains("管理权限修改成功", Submit(admin, rolePage, "addbtn", ("adminroleid", "21,23")).Text);
            Assert.Equal("21,23", site.Sql("select CX_Diction from MT_admin where ID=@id", ("@id", id)).Rows[0][0]);
            Assert.Contains("value='23'  checked", admin.GetText(rolePage));

            Browser clerk = site.NewBrowser();
            // The wrong password is refused first, which also gives the login log a failed entry
            // for the check further down.
            Assert.Contains("登录失败", AdminSignInTests.SignIn(clerk, name, "wrong").Text);
            Assert.Equal(HttpStatusCode.Redirect, AdminSignInTests.SignIn(clerk, name, "first1").Status);
            Assert.Contains(name, clerk.GetText("admin/AdminUser/UpdatePwd.aspx"));
            var changed = Submit(clerk, "admin/AdminUser/UpdatePwd.aspx", "submit", ("OldPwd", "first1"), ("NewPwd", "second2"), ("NewPwdValidate", "second2"));
            Assert.Contains("密码修改成功!", changed.Text);
            // Fresh browsers without cookies show that the old password no longer signs in and the
            // new one does.
            Assert.Contains("登录失败", AdminSignInTests.SignIn(site.NewBrowser(), name, "first1").Text);
            Assert.Equal(HttpStatusCode.Redirect, AdminSignInTests.SignIn(site.NewBrowser(), name, "second2").Status);
            // a password with a character the pages drop signs in and is changed again as it was typed
            Assert.Contains("密码修改成功!", Submit(clerk, "admin/AdminUser/UpdatePwd.aspx", "submit", ("OldPwd", "second2"), ("NewPwd", "third;3"), ("NewPwdValidate", "third;3")).Text);
            Assert.Equal(HttpStatusCode.Redirect, AdminSignInTests.SignIn(site.NewBrowser(), name, "third;3").Status);
            // The password goes back to second2, which the sign-in check after removal uses.
            Assert.Contains("密码修改成功!", Submit(clerk, "admin/AdminUser/UpdatePwd.aspx", "submit", ("OldPwd", "third;3"), ("NewPwd", "second2"), ("NewPwdValidate", "second2")).Text);

            string log = admin.GetText("admin/Loginlog/loginLog.aspx");
            // Each log row is the name, a time cell of any content, and the outcome. The built-in
            // admin's own sign-in must also appear as a success.
            Assert.Matches($"<td>{name}</td><td>[^<]*</td><td>失败</td>", log);
            Assert.Matches($"<td>{name}</td><td>[^<]*</td><td>成功</td>", log);
            Assert.Matches("<td>admin</td><td>[^<]*</td><td>成功</td>", log);

            string list = admin.GetText("admin/AdminUser/Admin_Add.aspx");
            // Single takes the one table row holding the clerk's name cell and throws if none or
            // several match.
            string row = Regex.Matches(list, "<tr>.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).Single(r => r.Contains($"<td>{name}</td>"));
            // The GridView delete argument has the form Delete$ followed by the row index, for
            // example Delete$3. It is posted with GridView1 as the event target.
            string argument = Regex.Match(row, @"Delete\$\d+").Value;
            admin.PostBack("admin/AdminUser/Admin_Add.aspx", list, null, new Dictionary<string, string> { ["__EVENTTARGET"] = "GridView1", ["__EVENTARGUMENT"] = argument });
            Assert.Equal(0, Id("select count(*) from MT_admin where username=@n", ("@n", name)));
            Assert.Contains("登录失败", AdminSignInTests.SignIn(site.NewBrowser(), name, "second2").Text);
        }

        [Fact]
        public void FormsRefuseHarmlessMistakesWithTheirMessages()
        {
            Browser admin = site.Admin();
            // An empty name is refused with the name-required message, and no row with the given
            // description appears.
            Assert.Contains("请填写配送方式名称！", Submit(admin, "admin/PayType/Delivery.aspx", "Button1", ("dname", ""), ("ddes", "nameless")).Text);
            Assert.Equal(0, Id("select count(*) from MT_Delivery where ddes='nameless'"));

            string gate = Site.Unique("Gate");
            // A malformed e-mail blocks the gateway row: none is stored under the unique interface
            // name.
            Assert.Contains("邮箱格式不正确！", Submit(admin, "admin/PayType/PayType_Modi.aspx", "btnSure", ("DropName", "1"), ("interfaceName", gate), ("txtEmail", "not-an-address")).Text);
            Assert.Equal(0, Id("select count(*) from MT_PayOnLine where pay_JieKou=@g", ("@g", gate)));

            string company = Site.Unique("Express");
            // A tracking address that is not a URL is refused, and no company with the unique name
            // is saved.
            Assert.Contains("网址格式不正确！", Submit(admin, "admin/Phybution/phyadd.aspx", "Button1", ("dname", company), ("txturl", "express dot example")).Text);
            Assert.Equal(0, Id("select count(*) from MT_phydion where phyname=@n", ("@n", company)));

            int uid = Id("insert into MT_User(u_Name,u_Pwd,u_Email,u_grade) values(@n,'x','kept@example.com',1);select @@IDENTITY", ("@n", Site.Unique("member")));
            // Saving with an empty e-mail is refused, and the member keeps the address it was
            // inserted with.
            Assert.Contains("请填写电子邮箱！", Submit(admin, "admin/User/User_Modi.aspx?uid=" + uid, "modiBtn", ("email", ""), ("bdlever", "1"), ("score", "0")).Text);
            Assert.Equal("kept@example.com", site.Sql("select u_Email from MT_User where u_ID=@id", ("@id", uid)).Rows[0][0]);

            string level = Site.Unique("Silver");
            // ad_isuse asks for a second default level while one already exists; the next post
            // reuses a level name that already exists. Neither post stores a row.
            Assert.Contains("提示！默认等级已经存在！", Submit(admin, "admin/User/userlever.aspx", "AdAddBtn", ("ad_name", level), ("ad_content", "9"), ("ad_url", "10"), ("isdefault", "ad_isuse")).Text);
            Assert.Contains("提示！等级名称已经存在！", Submit(admin, "admin/User/userlever.aspx", "AdAddBtn", ("ad_name", "普通会员"), ("ad_content", "9"), ("ad_url", "10"), ("isdefault", "isuse_no")).Text);
            Assert.Equal(0, Id("select count(*) from MT_grade where gradeName=@n", ("@n", level)));

            Assert.Contains("管理员登录名己经存在！", Submit(admin, "admin/AdminUser/Admin_Add.aspx", "adminAdd", ("adminName", "admin"), ("adminRealName", "Again"), ("adminSex", "1"),
                ("adminPassword", "pw1234"), ("adminPasswordAgain", "pw1234"), ("adminLogin", "0")).Text);
            // Adding the name admin again is refused, and that name still has a single row.
            Assert.Equal(1, Id("select count(*) from MT_admin where username='admin'"));
            // A wrong old password is refused; this runs as the built-in admin, so a refusal
            // leaves its sign-in unchanged for the other tests.
            Assert.Contains("原始密码错误!", Submit(admin, "admin/AdminUser/UpdatePwd.aspx", "submit", ("OldPwd", "wrong"), ("NewPwd", "x1"), ("NewPwdValidate", "x1")).Text);
        }
    }
}
