/*
 * Drives the running shop over HTTP and SQL. Each test seeds classes, brands, products, grades or
 * members straight into the database through Site.Sql and the private helpers. It then fetches
 * pages as a guest, a signed-in member or an admin Browser, and asserts on the returned HTML or on
 * rows read back. All tests share the one Site fixture of the "site" collection, so other tests'
 * rows sit in the same tables; names carry a Site.Unique() suffix so the assertions pick out this
 * test's rows. Order of steps inside a test matters: a product is ordered before it is commented
 * on, a cart is filled before checkout, and the code image is fetched before ShownCode is read.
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
    /// <summary>The shop's public pages: product lists and search, a product with its comments, the cart, checkout and points.</summary>
    [Collection("site")]
    public class StorefrontTests
    {
        /// <summary>
        /// The fixture handed in by xUnit for the "site" collection; every request and query in
        /// this class goes through it.
        /// </summary>
        private readonly Site site;

        public StorefrontTests(Site site) => this.site = site;

        private int Id(string sql, params (string, object)[] parameters) => Convert.ToInt32(site.Sql(sql + ";select @@IDENTITY", parameters).Rows[0][0]);

        /// <summary>A product class of the product channel (5) under parent (0: a top class), with its Class_Path.</summary>
        private int AddClass(string name, int parent = 0, string parentPath = null)
        {
            // Depth is 1 for a top class (parent 0) and 2 for any other, so this helper builds at
            // most two levels.
            int id = Id("insert into Class(Class_Name,Parent_ID,Channel_ID,Class_Depth) values(@n,@p,5,@d)", ("@n", name), ("@p", parent), ("@d", parent == 0 ? 1 : 2));
            // The path can only be set after the insert because it contains the new id: a top
            // class with id 40 gets "40", and its child 41, added with parentPath "40", gets
            // "40|41".
            site.Sql("update Class set Class_Path=@path where Class_ID=@id", ("@path", parent == 0 ? id.ToString() : parentPath + "|" + id), ("@id", id));
            return id;
        }

        /// <summary>Posts fields (a name may repeat) as a page's script or plain form does, with the page as Referer.</summary>
        private HttpResponseMessage Post(Browser browser, string path, params (string, string)[] fields)
        {
            // A list rather than a dictionary keeps repeated names such as newsum, each sent once
            // per value in the given order.
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (var (k, v) in fields)
            {
                pairs.Add(new KeyValuePair<string, string>(k, v));
            }
            // Shares the browser's cookie container so its session travels with the post, and
            // turns redirects off so callers see a 302 and its Location.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = browser.Cookies, AllowAutoRedirect = false }) { BaseAddress = site.BaseAddress };
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(pairs) };
            // The Referer is set to the product page for every post, whatever path is posted.
            request.Headers.Referrer = new Uri(site.BaseAddress, "Product/ProInfo.aspx");
            return client.SendAsync(request).Result;
        }

        /// <summary>
        /// Blocks on the read so tests stay synchronous.
        /// </summary>
        private static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        /// <summary>
        /// Escaping makes text match literally, so '.', '?' or '(' in it are not regex syntax;
        /// matches do not overlap.
        /// </summary>
        private static int Count(string html, string text) => Regex.Matches(html, Regex.Escape(text)).Count;

        /// <summary>
        /// Builds a top class with one subclass and two brands: 21 brand A items in the subclass
        /// and one brand B item, so the top class counts 22 including its subclass and the brand A
        /// list spans two pages.
        /// </summary>
        [Fact]
        public void ProductsAreListedByClassWithItsSubClassesByBrandAndPageByPage()
        {
            string u = Site.Unique();
            int top = AddClass("Top" + u);
            int sub = AddClass("Sub" + u, top, top.ToString());
            int brandA = Id("insert into MT_band(bandName,flag) values(@n,1)", ("@n", "BrandA" + u));
            int brandB = Id("insert into MT_band(bandName,flag) values(@n,1)", ("@n", "BrandB" + u));
            // 21 is one more than the 20 rows shown on a page below, so page two holds exactly one
            // item.
            for (int i = 0; i < 21; i++)
            {
                site.AddProduct("Item" + u + "-" + i, top, sub, brandA);
            }
            // Passes top for both class arguments where the loop passes top and sub.
            site.AddProduct("Other" + u, top, top, brandB);
            Browser browser = site.NewBrowser();

            string byTop = browser.GetText("Product/Pro.aspx?classid=" + top);
            // num is the total number of matches, not the rows on the page: 21 in the subclass
            // plus 1.
            Assert.Contains("<span id=\"num\">22</span>", byTop);
            Assert.Contains("?classid=" + sub + "\">Sub" + u, byTop);
            Assert.Contains("<span id=\"num\">21</span>", browser.GetText("Product/Pro.aspx?classid=" + sub));

            string byBrand = browser.GetText("Product/Pro.aspx?classid=" + top + "&pinpaiid=" + brandA);
            Assert.Contains("<span id=\"num\">21</span>", byBrand);
            // The brand filter leaves 21 items; page one shows 20 of them, so the count says 1/2
            // pages.
            Assert.Equal(20, Count(byBrand, ">Item" + u));
            Assert.Contains("页次：1/2", byBrand);
            // Takes the href of the 下一页 link and decodes entities such as &amp; so its query
            // string can be requested as is.
            string next = WebUtility.HtmlDecode(Regex.Match(byBrand, "href='(Pro\\.aspx\\?[^']*page=2)'>下一页").Groups[1].Value);
            string page2 = browser.GetText("Product/" + next);
            Assert.Equal(1, Count(page2, ">Item" + u));
            // Page two must keep the brand filter from the link; without it the brand B product
            // could appear.
            Assert.DoesNotContain("Other" + u, page2);
            Assert.Contains("<span id=\"num\">1</span>", browser.GetText("Product/Pro.aspx?pinpaiid=" + brandB));

            // the class's attribute links keep a brand value with a quote inside their href
            site.Sql("update Class set Class_typeid=@t where Class_ID=@id", ("@t", top), ("@id", top));
            // The top class's type id now points at itself and an attribute of that type has two
            // values, so the list renders one link per value.
            site.Sql("insert into MT_butes(typeid,butesname,butesdes,butestyint) values(@t,'Colour','Red,Blue',0)", ("@t", top));
            string quoted = browser.GetText("Product/Pro.aspx?classid=" + top + "&pinpaiid=" + brandA + "'");
            Assert.Contains(">Blue</a>", quoted);
            // The quote given after the brand id must not be echoed back after the id anywhere in
            // the page.
            Assert.DoesNotContain("pinpaiid=" + brandA + "'", quoted);
        }

        /// <summary>
        /// The keyword is a part of the stored name, so the search matches names that contain it,
        /// not only whole names.
        /// </summary>
        [Fact]
        public void KeywordSearchFindsProductsByNameAndSaysWhenNothingMatches()
        {
            string u = Site.Unique();
            int top = AddClass("Kw" + u);
            site.AddProduct("蓝色手机壳" + u, top, top);
            Browser browser = site.NewBrowser();
            // Percent-encodes the keyword because it holds non-ASCII characters.
            string found = browser.GetText("Product/Pro.aspx?keywords=" + Uri.EscapeDataString("手机壳" + u));
            Assert.Contains(">蓝色手机壳" + u + "</a>", found);
            Assert.Contains("<span id=\"num\">1</span>", found);
            // A keyword no product has gives the empty-list notice instead of a list.
            Assert.Contains("提示：暂无任何商品信息！", browser.GetText("Product/Pro.aspx?keywords=nothing" + u));
        }

        [Fact]
        public void BuyerOpensAProductAndPostsACommentWithTheShownCode()
        {
            string u = Site.Unique();
            int top = AddClass("Cm" + u);
            int pid = site.AddProduct("Phone" + u, top, top, price: 99.5m);
            var (browser, _, name) = site.SignedInMember();
            // The product is ordered first, since a comment on a product not bought is refused
            // (see CommentsNeedTextTheRightCodeAndABoughtProduct).
            site.PlaceOrder(browser, pid);

            string page = browser.GetText("Product/ProInfo.aspx?id=" + pid);
            Assert.Contains("<h1>Phone" + u + "</h1>", page);
            Assert.Contains("99.50", page);
            Assert.Contains("action=\"/httphandler/comments_p.ashx\"", page);
            // The code image is requested before ShownCode so it reads the code this browser was
            // just given.
            browser.Get("httphandler/dalvodorwebrandomcode.web.ashx");
            var posted = Post(browser, "httphandler/comments_p.ashx", ("proid_v", pid.ToString()), ("content_v", "好用" + u), ("score_v", "5"), ("NS_Code_V", browser.ShownCode()));
            // The comment handler answers a bare "1" on success.
            Assert.Equal("1", Text(posted));

            // Comments are read back by a fresh browser with no sign-in, posting the product id as
            // pid.
            string comments = Text(Post(site.NewBrowser(), "httphandler/Commentary.ashx?page=1", ("pid", pid.ToString())));
            Assert.Contains("好用" + u, comments);
            // The commenter is matched on the first 8 characters of the member's name.
            Assert.Contains("评论人：" + name.Substring(0, 8), comments);

            // a comment on a second bought product adds its score to that product
            int second = site.AddProduct("Case" + u, top, top);
            site.PlaceOrder(browser, second);
            // A new code image is fetched for the second comment as well.
            browser.Get("httphandler/dalvodorwebrandomcode.web.ashx");
            Assert.Equal("1", Text(Post(browser, "httphandler/comments_p.ashx", ("proid_v", second.ToString()), ("content_v", "不错" + u), ("score_v", "4"), ("NS_Code_V", browser.ShownCode()))));
            // The new product had no comments, so its points column equals the single score
            // posted, 4.
            Assert.Equal(4, Convert.ToInt32(site.Sql("select points from MT_Pro where pro_id=@p", ("@p", second)).Rows[0][0]));
        }

        [Fact]
        public void EachProductPageShowsItsOwnProductInThePathAndForms()
        {
            string u = Site.Unique();
            int top = AddClass("Pp" + u);
            // a shop with a thousand products and more: a four-digit product id
            int big = Convert.ToInt32(site.Sql("select max(pro_id)+1000 from MT_Pro").Rows[0][0]);
            // identity_insert must be on to write an explicit pro_id and is switched off again in
            // the same batch.
            site.Sql("set identity_insert MT_Pro on;insert into MT_Pro(pro_id,classID,pro_kind,pro_type,pro_brandName,pro_vipprice,pro_price,pro_des,flag,Stock) values(@id,@c,@c,@n,'',5,5,'',1,10);set identity_insert MT_Pro off",
                ("@id", big), ("@c", top), ("@n", "Big" + u));
            Assert.Contains("<a title='Big" + u + "' href='#'>", site.NewBrowser().GetText("Product/ProInfo.aspx?id=" + big));

            // two visitors opening two products at the same time each get their own product's forms
            int other = site.AddProduct("Small" + u, top, top);
            // 20 requests run 8 at a time: even i opens big and odd i opens other, so pages for
            // both products are built concurrently.
            var pages = Enumerable.Range(0, 20).AsParallel().WithDegreeOfParallelism(8)
                .Select(i => (Id: i % 2 == 0 ? big : other, Page: site.NewBrowser().GetText("Product/ProInfo.aspx?id=" + (i % 2 == 0 ? big : other)))).ToList();
            // Each page's comment form must carry the id it was requested with; a value from the
            // other product would fail here.
            Assert.All(pages, p => Assert.Contains("name=\"proid_v\" value=\"" + p.Id + "\"", p.Page));
        }

        [Fact]
        public void CommentsNeedTextTheRightCodeAndABoughtProduct()
        {
            string u = Site.Unique();
            int top = AddClass("Cr" + u);
            int bought = site.AddProduct("Bought" + u, top, top), notBought = site.AddProduct("NotBought" + u, top, top);
            var (browser, uid, _) = site.SignedInMember();
            site.PlaceOrder(browser, bought);
            browser.Get("httphandler/dalvodorwebrandomcode.web.ashx");
            // One code is fetched and reused for all four posts, so each refusal below comes from
            // the one field changed.
            string code = browser.ShownCode();

            // Empty content is refused even with the right code on a bought product.
            Assert.Equal("提示：请输入评论内容！", Text(Post(browser, "httphandler/comments_p.ashx", ("proid_v", bought.ToString()), ("content_v", ""), ("NS_Code_V", code))));
            // Prefixing "0" gives a code that differs from the shown one.
            Assert.Equal("提示：验证码错误", Text(Post(browser, "httphandler/comments_p.ashx", ("proid_v", bought.ToString()), ("content_v", "x"), ("NS_Code_V", "0" + code))));
            // Right code and content, but this product was never ordered.
            Assert.Equal("提示：请购买后再评论！", Text(Post(browser, "httphandler/comments_p.ashx", ("proid_v", notBought.ToString()), ("content_v", "x"), ("NS_Code_V", code))));
            // A fresh browser has no sign-in, so it is refused before anything else is checked.
            Assert.Equal("提示：请登录后再评论！", Text(Post(site.NewBrowser(), "httphandler/comments_p.ashx", ("proid_v", bought.ToString()), ("content_v", "x"), ("NS_Code_V", code))));
            // None of the refused posts left a comment row for this member.
            Assert.Equal(0, Convert.ToInt32(site.Sql("select count(*) from MT_ProCommen where uid=@u", ("@u", uid)).Rows[0][0]));
        }

        /// <summary>
        /// A guest builds the cart through GET requests on Cart.aspx with proid and productSum,
        /// then signs in on the same browser and checks out.
        /// </summary>
        [Fact]
        public void GuestFillsTheCartAtThePlainPriceAndOrdersItAfterSigningIn()
        {
            string u = Site.Unique();
            int top = AddClass("Ct" + u);
            int p1 = site.AddProduct("First" + u, top, top, price: 10m), p2 = site.AddProduct("Second" + u, top, top, price: 2.5m);
            Browser browser = site.NewBrowser();

            browser.GetText("Shopping/Cart.aspx?proid=" + p1 + "&productSum=1");
            string cart = browser.GetText("Shopping/Cart.aspx?proid=" + p2 + "&productSum=1");
            Assert.Contains(">First" + u + "</a>", cart);
            Assert.Contains(">Second" + u + "</a>", cart);
            Assert.Contains("<span id=\"cartsum\">2</span>", cart);
            Assert.Contains("您是游客，您现在无折扣优惠", cart);
            // Guests get no discount: 10 + 2.50 = 12.50.
            Assert.Contains("￥12.50", cart);

            // The two newsum values set the line quantities in cart order: 3 × 10 + 1 × 2.50 =
            // 32.50 for 4 items.
            cart = Text(Post(browser, "Shopping/Cart.aspx", ("newsum", "3"), ("newsum", "1")));
            Assert.Contains("<span id=\"cartsum\">4</span>", cart);
            Assert.Contains("￥32.50", cart);
            // ordernum.ashx returns the same item count as plain text.
            Assert.Equal("4", browser.GetText("httphandler/ordernum.ashx"));

            // Finds the remove link for Second by its pd= query and decodes &amp; before
            // requesting it.
            string delete = WebUtility.HtmlDecode(Regex.Match(cart, "/Shopping/Cart\\.aspx\\?pd=" + p2 + "[^\"]*").Value);
            // The leading slash is dropped to match the relative paths used elsewhere in these
            // tests.
            cart = browser.GetText(delete.TrimStart('/'));
            Assert.DoesNotContain("Second" + u, cart);
            Assert.Contains("<span id=\"cartsum\">3</span>", cart);
            // Three of First remain: 3 × 10 = 30.00.
            Assert.Contains("￥30.00", cart);
            // 去收银台 sends the guest to the sign-in page, which comes back to the cart
            Assert.Contains("onclick='loginplayopen()' name='continueGo' value='去收银台'", cart);
            Assert.Contains("function loginplayopen() { parent.location.href = '/login/Login.html?url=' + encodeURIComponent('/Shopping/Cart.aspx'); }", cart);

            // Signing in on the guest's browser keeps the cart built above.
            var (_, uid, _) = site.SignedInMember(browser: browser);
            // Once signed in, the checkout button leads to CheckBuy.aspx instead of the sign-in
            // page.
            Assert.Contains("parent.location.href=\"/Shopping/CheckBuy.aspx\"", browser.GetText("Shopping/Cart.aspx"));
            var (cartId, _) = site.CheckOut(browser);
            // Single() fails unless the cart produced exactly one order line, the one left after
            // removing Second.
            DataRow line = site.Sql("select o_PID,o_PSum,o_UID from MT_Order where o_CartID=@c", ("@c", cartId)).Rows.Cast<DataRow>().Single();
            Assert.Equal((p1, 3, uid), (Convert.ToInt32(line["o_PID"]), Convert.ToInt32(line["o_PSum"]), Convert.ToInt32(line["o_UID"])));
        }

        [Fact]
        public void AMemberOfALevelWithoutDiscountSeesTheCartAtThePlainPrice()
        {
            string u = Site.Unique();
            int top = AddClass("Nd" + u);
            int pid = site.AddProduct("Plain" + u, top, top, price: 12m);
            // A grade with gradetage 0 gives no discount, so 2 × 12 = 24.00 both on the page and
            // in the stored cart amount.
            int grade = Id("insert into MT_grade(gradeName,gradetage,gradeintegral,gradedefault) values(@n,0,0,0)", ("@n", "None" + u));
            var (browser, _, _) = site.SignedInMember(grade: grade);
            string cart = browser.GetText("Shopping/Cart.aspx?proid=" + pid + "&productSum=2");
            Assert.Contains("您是None" + u + "，您现在无折扣优惠", cart);
            Assert.Contains("总计：<font><font style='color:red'>￥24.00</font>", cart);
            var (id, _) = site.CheckOut(browser);
            Assert.Equal(24m, Convert.ToDecimal(site.Sql("select cart_Amount from MT_Cart where cart_ID=@id", ("@id", id)).Rows[0][0]));
        }

        [Fact]
        public void AnEmptyCartSaysSoAndCheckoutSendsBackToIt()
        {
            string u = Site.Unique();
            int top = AddClass("Ec" + u);
            int pid = site.AddProduct("Gone" + u, top, top);
            var (browser, _, _) = site.SignedInMember();
            // Adds without productSum; the line then outlives the product's deletion below.
            browser.GetText("Shopping/Cart.aspx?proid=" + pid);
            // the shop deletes the product: the cart still opens and offers to remove it
            site.Sql("delete from MT_Pro where pro_id=@p", ("@p", pid));
            Assert.Contains("/Shopping/Cart.aspx?pd=" + pid, browser.GetText("User/UserCart.aspx"));
            // all=del empties the whole cart and answers with a redirect to the member's cart
            // page.
            var cleared = browser.Get("Shopping/Cart.aspx?all=del");
            Assert.Equal(HttpStatusCode.Redirect, cleared.StatusCode);
            Assert.EndsWith("/User/UserCart.aspx", cleared.Headers.Location.ToString());
            Assert.Contains("您的购物车内暂无任何商品！", browser.GetText("User/UserCart.aspx"));
            // The cart count shown on the product list drops to 0.
            Assert.Contains("<span id=\"cartnum\">0</span>", browser.GetText("Product/Pro.aspx"));
            // Checkout with an empty cart redirects back to Cart.aspx instead of showing the order
            // form.
            var checkout = browser.Get("Shopping/CheckBuy.aspx");
            Assert.Equal(HttpStatusCode.Redirect, checkout.StatusCode);
            Assert.EndsWith("/Shopping/Cart.aspx", checkout.Headers.Location.ToString());
        }

        [Fact]
        public void CartQuantityOfAProductStopsAtItsLimit()
        {
            string u = Site.Unique();
            int top = AddClass("Lm" + u);
            int pid = site.AddProduct("Limited" + u, top, top, limit: 3);
            var (browser, _, _) = site.SignedInMember();
            // Two added twice would make 4, but the product's limit of 3 caps the line.
            browser.GetText("Shopping/Cart.aspx?proid=" + pid + "&productSum=2");
            string cart = browser.GetText("Shopping/Cart.aspx?proid=" + pid + "&productSum=2");
            Assert.Contains("<span id=\"cartsum\">3</span>", cart);
        }

        [Fact]
        public void MemberChecksOutWithDeliveryAndAddressAndTheAdminListsTheOrder()
        {
            string u = Site.Unique();
            int top = AddClass("Co" + u);
            int p1 = site.AddProduct("Lamp" + u, top, top, price: 40m), p2 = site.AddProduct("Bulb" + u, top, top, price: 5m);
            // A grade with gradetage 0.9: the stored amount is 0.9 of the plain price.
            int grade = Id("insert into MT_grade(gradeName,gradetage,gradeintegral,gradedefault) values(@n,0.9,0,0)", ("@n", "Gold" + u));
            int delivery = Id("insert into MT_Delivery(dname,ddes,flag) values(@n,'',1)", ("@n", "Courier" + u));
            var (browser, uid, name) = site.SignedInMember(grade: grade);
            browser.GetText("Shopping/Cart.aspx?proid=" + p1 + "&productSum=1");
            browser.GetText("Shopping/Cart.aspx?proid=" + p2 + "&productSum=2");

            string page = browser.GetText("Shopping/CheckBuy.aspx");
            Assert.Contains("Lamp" + u, page);
            // The first postback (modiBtn) saves the address; the page it returns confirms it and
            // lists delivery methods with their ids.
            string confirm = Text(browser.PostBack("Shopping/CheckBuy.aspx", page, "modiBtn", new Dictionary<string, string>
            {
                ["rname"] = "Li Si", ["tel"] = "010-999", ["addr"] = "Street 9 " + u, ["post"] = "100000", ["email"] = "li@127.0.0.1",
            }));
            Assert.Contains("联系地址：Street 9 " + u, confirm);
            Assert.Contains("name='deliid' value='" + delivery + "'", confirm);
            Assert.Contains("Courier" + u, confirm);
            // The second postback is made from the confirmation page with orderGo and the chosen
            // payment and delivery id; success is a redirect, not a page.
            var ordered = browser.PostBack("Shopping/CheckBuy.aspx", confirm, "orderGo", new Dictionary<string, string>
            {
                ["payid"] = "支付宝", ["deliid"] = delivery.ToString(),
            });
            Assert.Equal(HttpStatusCode.Redirect, ordered.StatusCode);
            string location = ordered.Headers.Location.ToString();
            Assert.Contains("BuyOrder.aspx?od=", location);

            // Cuts the Location from "Shopping/" on, so it works whether the header is absolute or
            // rooted.
            string done = browser.GetText(location.Substring(location.IndexOf("Shopping/", StringComparison.Ordinal)));
            // The order number is read as the run of 15 or more digits in the link after the 订单号为
            // label.
            string number = Regex.Match(done, "订单号为：.*?>(\\d{15,})</a>").Groups[1].Value;
            Assert.NotEqual("", number);
            Assert.Contains("Courier" + u, done);
            var row = site.Sql("select cart_UID,cart_Amount,deliid,saddr,suser,cart_UIDname from MT_Cart where cart_OrderNo=@n", ("@n", number)).Rows[0];
            Assert.Equal(uid, Convert.ToInt32(row["cart_UID"]));
            // 45 = 0.9 × (40 + 2 × 5) from the grade made above.
            Assert.Equal(45m, Convert.ToDecimal(row["cart_Amount"]));
            Assert.Equal(delivery, Convert.ToInt32(row["deliid"]));
            Assert.Equal("Street 9 " + u, row["saddr"]);
            Assert.Equal(name, row["cart_UIDname"]);
            // One MT_Order row per cart line: the lamp and the bulbs.
            Assert.Equal(2, Convert.ToInt32(site.Sql("select count(*) from MT_Order where o_UID=@u", ("@u", uid)).Rows[0][0]));
            // Placing the order empties the cart.
            Assert.Contains("您的购物车内暂无任何商品！", browser.GetText("Shopping/Cart.aspx"));

            Browser admin = site.Admin();
            // The admin order search by number finds the same order.
            Assert.Contains(number, admin.GetText("admin/Order/Order_Manage.aspx?web=" + number));
        }

        [Fact]
        public void MemberExchangesPointsForAProductWhenTheyAreEnoughAndIsRefusedWhenNot()
        {
            string u = Site.Unique();
            int top = AddClass("Pt" + u);
            int cheap = site.AddProduct("Mug" + u, top, top, score: 30), dear = site.AddProduct("Bike" + u, top, top, score: 500);
            // 2 mugs at 30 points cost 60 of the member's 100, leaving 40; the bike at 500 is out
            // of reach.
            var (browser, uid, _) = site.SignedInMember(score: 100);

            string page = browser.GetText("Product/addscore.aspx?proid=" + cheap);
            Assert.Contains("<span id=\"lblusers\">100</span>", page);
            string done = Text(browser.PostBack("Product/addscore.aspx?proid=" + cheap, page, "btnadd", new Dictionary<string, string> { ["txtnum"] = "2" }));
            Assert.Contains("alert('兑换成功! 返回会员中心积分兑换页');location.href='/User/Score/userScore.aspx'", done);
            Assert.Equal(40, Convert.ToInt32(site.Sql("select score from MT_User where u_ID=@u", ("@u", uid)).Rows[0][0]));
            var row = site.Sql("select proid,integral,num,Rname from MT_Integral where uid=@u", ("@u", uid)).Rows[0];
            Assert.Equal(cheap, Convert.ToInt32(row["proid"]));
            Assert.Equal(60, Convert.ToInt32(row["integral"]));
            Assert.Equal("Zhang San", row["Rname"]);
            // the same page sent again (40 points left, 60 needed) exchanges nothing and keeps the points
            string again = Text(browser.PostBack("Product/addscore.aspx?proid=" + cheap, page, "btnadd", new Dictionary<string, string> { ["txtnum"] = "2" }));
            // Resending the same page needs another 60 while 40 are left, so nothing changes.
            Assert.DoesNotContain("兑换成功", again);
            Assert.Equal(40, Convert.ToInt32(site.Sql("select score from MT_User where u_ID=@u", ("@u", uid)).Rows[0][0]));
            Assert.Equal(1, Convert.ToInt32(site.Sql("select count(*) from MT_Integral where uid=@u", ("@u", uid)).Rows[0][0]));

            // the admin ships it from the exchange list
            Browser admin = site.Admin();
            // The exchange row's id names it on the admin list and shipping page.
            int exchange = Convert.ToInt32(site.Sql("select id from MT_Integral where uid=@u", ("@u", uid)).Rows[0][0]);
            string list = admin.GetText("admin/Pro/pro_scorelist.aspx");
            Assert.Contains($"<td>{exchange}</td><td>{cheap}</td><td>{uid}</td><td>60</td><td>2</td>", list);
            string ship = "admin/Pro/progral.aspx?oid=" + exchange;
            // The list links each exchange to progral.aspx by its id, the page held in ship.
            Assert.Contains($"<a href=\"progral.aspx?oid={exchange}\">", list);
            string parcel = Site.Unique("SF");
            int carrier = Id("insert into MT_phydion(phyname) values(@n)", ("@n", "Express" + u));
            // DBphy picks the carrier by its new id, and the vipprice field carries the parcel
            // number.
            string shipped = Text(admin.PostBack(ship, admin.GetText(ship), "modiBtn", new Dictionary<string, string> { ["DBphy"] = carrier.ToString(), ["vipprice"] = parcel }));
            Assert.Contains("alert('提示：发货成功！');location.href='pro_scorelist.aspx';", shipped);
            // After shipping, the parcel number sits in the cell just before the exchange's link.
            Assert.Matches($"<td>{parcel}</td>\\s*<td><a href=\"progral\\.aspx\\?oid={exchange}\">", admin.GetText("admin/Pro/pro_scorelist.aspx"));

            page = browser.GetText("Product/addscore.aspx?proid=" + dear);
            // One bike needs 500 points and only 40 are left.
            string refused = Text(browser.PostBack("Product/addscore.aspx?proid=" + dear, page, "btnadd", new Dictionary<string, string> { ["txtnum"] = "1" }));
            Assert.Contains("alert('提示：你的积分不足')", refused);
            Assert.Equal(40, Convert.ToInt32(site.Sql("select score from MT_User where u_ID=@u", ("@u", uid)).Rows[0][0]));
            Assert.Equal(1, Convert.ToInt32(site.Sql("select count(*) from MT_Integral where uid=@u", ("@u", uid)).Rows[0][0]));
        }
    }
}
