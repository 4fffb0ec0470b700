/*
 * Tests the shop's payment pages by acting as each gateway. Outgoing redirects and forms are
 * parsed and their signatures recomputed, while incoming answers are built and signed here with
 * keys read from MT_PayOnLine and sent from fresh browsers. Rows pay_ID 1, 2 and 3 supply the bank
 * pages', tenpay's and Alipay's settings. Outcomes are judged by cart_IsPay, the member's score,
 * the order lists and mail files under the run directory. For Alipay, PlayAlipayCheck listens on
 * the port named in gateway.port and answers the site's notify checks; each test that starts it
 * joins the returned thread to confirm that every expected check arrived.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>
    /// The payment pages. The gateways are not rebuilt: each test plays the gateway, building and signing its
    /// request with the merchant key of the settings (MT_PayOnLine), as the gateway would.
    /// </summary>
    [Collection("site")]
    public class PaymentTests
    {
        /// <summary>
        /// Collection fixture shared by the "site" collection; it gives database access, browsers,
        /// products and orders.
        /// </summary>
        private readonly Site site;

        /// <summary>
        /// Registering the code-pages provider makes GB2312 available on .NET, which otherwise
        /// ships only a few encodings; without it Gb2312 would throw.
        /// </summary>
        static PaymentTests() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        public PaymentTests(Site site) => this.site = site;

        /// <summary>
        /// tenpay's requests and signatures use GB2312 bytes, so query parsing and MD5 here must
        /// use it as well.
        /// </summary>
        private static Encoding Gb2312 => Encoding.GetEncoding("GB2312");

        /// <summary>An unpaid order for one product of this price, placed in the shop by a new member paying by pay (a pay_Name):
        /// (cart_ID, cart_OrderNo, the member's u_ID, e-mail and signed-in browser).</summary>
        private (int Id, string No, int Uid, string Email, Browser Member) PlaceOrder(decimal amount, string pay)
        {
            var (member, uid, name) = site.SignedInMember();
            var (id, no) = site.PlaceOrder(member, site.AddProduct(Site.Unique("测试商品"), price: amount), pay);
            // The e-mail is the member's name plus a fixed suffix; the notify test searches the
            // mail files for it.
            return (id, no, uid, name + "@example.test", member);
        }

        /// <summary>The order's row in the member's order list and in the admin's: both say it is paid.</summary>
        private void AssertListedAsPaid((int Id, string No, int Uid, string Email, Browser Member) order)
        {
            // The same check runs on the member's own list and on the admin's list, which is
            // opened with the order number in web.
            foreach (string list in new[] { order.Member.GetText("User/Order/Orders.aspx"), site.Admin().GetText("admin/Order/Order_Manage.aspx?web=" + order.No) })
            {
                // The row is the text from the order number up to the next </tr>. A missing number
                // gives an empty row, and the Contains fails.
                string row = Regex.Match(list, Regex.Escape(order.No) + ".*?</tr>", RegexOptions.Singleline).Value;
                Assert.Contains("已付款", row);
            }
        }

        /// <summary>
        /// True only when the flag reads exactly 1.
        /// </summary>
        private bool IsPaid(int cartId) => Convert.ToInt32(site.Sql("select cart_IsPay from MT_Cart where cart_ID=@id", ("@id", cartId)).Rows[0][0]) == 1;

        private int Score(int uid) => Convert.ToInt32(site.Sql("select score from MT_User where u_ID=@id", ("@id", uid)).Rows[0][0]);

        /// <summary>The points a payment earns: one for every MT_Config.moneyper yuan.</summary>
        private int Points(decimal amount)
        {
            // Points are floor(amount / moneyper): with moneyper 10, a 45 yuan payment earns 4
            // points.
            int moneyper = Convert.ToInt32(site.Sql("select moneyper from MT_Config where id=1").Rows[0][0]);
            // A moneyper of zero or less gives no points instead of dividing by zero.
            return moneyper > 0 ? (int)Math.Floor(amount / moneyper) : 0;
        }

        /// <summary>
        /// The column name is pasted into the SQL and only the id is a parameter, so column must be
        /// a literal name from these tests.
        /// </summary>
        private string Setting(int payId, string column) => site.Sql("select " + column + " from MT_PayOnLine where pay_ID=@id", ("@id", payId)).Rows[0][0].ToString();

        /// <summary>
        /// Lower-case hex MD5 of the text's bytes in the given encoding; callers upper-case it
        /// where the gateway expects that.
        /// </summary>
        private static string Md5(string text, Encoding encoding) => Convert.ToHexStringLower(MD5.HashData(encoding.GetBytes(text)));

        /// <summary>
        /// Values are percent-escaped but names are not, and pairs follow the dictionary's
        /// enumeration order.
        /// </summary>
        private static string Query(IDictionary<string, string> fields) => string.Join("&", fields.Select(f => f.Key + "=" + Uri.EscapeDataString(f.Value)));

        /// <summary>Alipay's sign: the parameters but sign and sign_type sorted by name, as name=value joined by '&amp;', then the key.</summary>
        private static string AlipaySign(IEnumerable<KeyValuePair<string, string>> fields, string key) =>
            Md5(string.Join("&", fields.Where(f => f.Key != "sign" && f.Key != "sign_type").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value)) + key, Encoding.UTF8);

        /// <summary>tenpay's pay_gate sign: name=value&amp; for each of the named fields in that order, then key=the key; upper-case.</summary>
        private static string TenpayGateSign(Func<string, string> field, string key, params string[] names) =>
            Md5(string.Concat(names.Select(n => n + "=" + field(n) + "&")) + "key=" + key, Gb2312).ToUpperInvariant();

        /// <summary>tenpay's sign of payshow's answer: the non-empty parameters but sign sorted by name, as name=value&amp;, then key=the key; upper-case.</summary>
        private static string TenpaySign(IEnumerable<KeyValuePair<string, string>> fields, string key) =>
            Md5(string.Concat(fields.Where(f => f.Key != "sign" && f.Value != "").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value + "&")) + "key=" + key, Gb2312).ToUpperInvariant();

        private Dictionary<string, string> AlipayAnswer((int Id, string No, int Uid, string Email, Browser Member) order, string notifyId, string amount)
        {
            // total_fee is the caller's text, so a test can sign one amount and then change it.
            // trade_no is derived from the cart id.
            var fields = new Dictionary<string, string>
            {
                ["notify_id"] = notifyId, ["notify_type"] = "trade_status_sync", ["out_trade_no"] = order.No, ["trade_no"] = "2088" + order.Id,
                ["trade_status"] = "TRADE_FINISHED", ["total_fee"] = amount, ["subject"] = "订单号" + order.No, ["buyer_email"] = "buyer@example.test",
            };
            // The sign uses setting 3's pay_ZhangHao as the key. sign_type is added afterwards and
            // is excluded from the sign anyway.
            fields["sign"] = AlipaySign(fields, Setting(3, "pay_ZhangHao"));
            fields["sign_type"] = "MD5";
            return fields;
        }

        /// <summary>Plays Alipay's notify check (notify_query.do), which the site asks through its proxy at RUN_DIR/gateway.port, as a
        /// web server answers: HTTP/1.1 with a Content-Length, keeping the connection open for the next request. "true" for a notify
        /// id Alipay sent, "false" for any other. The thread ends, closing the gateway, once it has answered a check for each id.</summary>
        private Thread PlayAlipayCheck(params string[] notifyIds)
        {
            // The port the site's proxy forwards to is read from gateway.port; the listener binds
            // to loopback only.
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(File.ReadAllText(Path.Combine(site.RunDir, "gateway.port")).Trim()));
            listener.Start();
            // One signal per request line received counts requests, not distinct ids. So the
            // gateway closes after notifyIds.Length requests of any kind, including ones answered
            // "false".
            var checks = new CountdownEvent(notifyIds.Length);
            var connections = new List<TcpClient>();
            void Serve(TcpClient client)
            {
                try
                {
                    var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                    // The loop's increment signals after each answered request; a null line means
                    // the site closed the connection.
                    for (string request; (request = reader.ReadLine()) != null; checks.Signal())
                    {
                        // Skips headers up to the blank line. The notify id is read from the
                        // request line, so no body is expected.
                        while (reader.ReadLine() is { Length: > 0 })
                        {
                        }
                        // The space after the id marks the end of the URL in the request line, so
                        // id n2 does not match a request carrying n20.
                        string body = request.Contains("notify_query.do") && notifyIds.Any(id => request.Contains("notify_id=" + id + " ")) ? "true" : "false";
                        // The Content-Length lets the site's client reuse the connection for the
                        // next check instead of reading until close.
                        client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\n\r\n" + body));
                    }
                }
                catch (Exception)
                {
                    // the gateway closed the connection
                }
            }
            // Accept loop: each connection gets its own reader thread, and every client is kept so
            // it can be closed once the checks are done.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        lock (connections) connections.Add(client);
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception e) when (e is SocketException || e is InvalidOperationException)
                {
                    // the gateway stopped listening
                }
            }) { IsBackground = true }.Start();
            // Once every expected request is counted, stopping the listener ends the accept loop
            // with an exception, and closing the clients ends their readers.
            var gateway = new Thread(() =>
            {
                checks.Wait();
                listener.Stop();
                lock (connections) connections.ForEach(c => c.Close());
            }) { IsBackground = true };
            gateway.Start();
            // Background threads do not keep the test process alive if checks never arrive.
            // Callers join this thread with a timeout to learn whether they all came.
            return gateway;
        }

        [Fact]
        public void StandardPaySendsTheBuyerToAlipayWithTheOrderSigned()
        {
            var order = PlaceOrder(37.5m, "支付宝");
            // The cart id is passed as proName. The redirect must still carry the order number,
            // not the cart id, as out_trade_no.
            var response = order.Member.Get("Alipays/StandardPay.aspx?pay_ZhangHao=" + Setting(3, "pay_ZhangHao") + "&pay_PrentID=" + Setting(3, "pay_PrentID")
                + "&pay_Email=" + Setting(3, "pay_Email") + "&proPrice=37.50&proName=" + order.Id + "&proPost=EXPRESS");
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            string location = response.Headers.Location.OriginalString;
            Assert.StartsWith("https://www.alipay.com/cooperate/gateway.do?", location);
            // ParseQueryString skips the leading '?' and decodes the values as UTF-8.
            NameValueCollection request = HttpUtility.ParseQueryString(location.Substring(location.IndexOf('?')), Encoding.UTF8);
            Assert.Equal(order.No, request["out_trade_no"]);
            Assert.Equal("37.50", request["total_fee"]);
            Assert.Equal(Setting(3, "pay_PrentID"), request["partner"]);
            Assert.EndsWith("/Alipays/Alipay_Notify.aspx", request["notify_url"]);
            // The sign is recomputed over every returned parameter with the key, so a parameter
            // changed after signing would fail this check.
            Assert.Equal(AlipaySign(request.AllKeys.Select(k => new KeyValuePair<string, string>(k, request[k])), Setting(3, "pay_ZhangHao")), request["sign"]);
        }

        [Fact]
        public void BuyOrderShowsTheOrderAndLinksToItsPaymentForItsBuyerOnly()
        {
            var order = PlaceOrder(37.5m, "支付宝");
            string path = "Shopping/BuyOrder.aspx?od=" + order.Id + "&paytype=" + Uri.EscapeDataString("支付宝");
            string page = order.Member.GetText(path);
            Assert.Contains(order.No, page);
            // The link to Alipay names the order; the partner, account and key are the settings', not the page's.
            Assert.DoesNotContain(Setting(3, "pay_ZhangHao"), page);
            // The payment link is taken from the page's href and HTML-decoded so &amp; separators
            // become &, then followed as the buyer.
            var response = order.Member.Get(WebUtility.HtmlDecode(Regex.Match(page, "href=\\.\\./(Alipays/StandardPay\\.aspx\\?[^ >]*)").Groups[1].Value));
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            string location = response.Headers.Location.OriginalString;
            NameValueCollection request = HttpUtility.ParseQueryString(location.Substring(location.IndexOf('?')), Encoding.UTF8);
            Assert.Equal(order.No, request["out_trade_no"]);
            Assert.Equal("37.50", request["total_fee"]);
            Assert.Equal(Setting(3, "pay_PrentID"), request["partner"]);
            Assert.Equal(Setting(3, "pay_Email"), request["seller_email"]);
            Assert.Equal(AlipaySign(request.AllKeys.Select(k => new KeyValuePair<string, string>(k, request[k])), Setting(3, "pay_ZhangHao")), request["sign"]);

            // Someone else opening the same address later (a shared computer's history) sees nothing of the order.
            Assert.DoesNotContain(order.No, site.NewBrowser().GetText(path));
            // A different signed-in member also gets the page without the order.
            Assert.DoesNotContain(order.No, site.SignedInMember().Browser.GetText(path));
        }

        [Fact]
        public void CheckoutOfAMemberWhoseLevelWasDeletedIsAtThePlainPrice()
        {
            // A level with gradetage 0.8 is inserted and given to a new member, who adds a 12.00
            // product before the level is deleted.
            int grade = Convert.ToInt32(site.Sql("insert into MT_grade(gradeName,gradetage,gradeintegral,gradedefault) values(@n,0.8,0,0);select @@IDENTITY", ("@n", Site.Unique("Level"))).Rows[0][0]);
            var (member, _, _) = site.SignedInMember(grade: grade);
            member.GetText("Shopping/Cart.aspx?proid=" + site.AddProduct(Site.Unique("测试商品"), price: 12m) + "&typeid=&productSum=1");
            site.Sql("delete from MT_grade where id=@id", ("@id", grade));
            // With the level gone, both the cart total and the saved cart_Amount are the product's
            // 12.00.
            Assert.Contains("总计：<font><font style='color:red'>￥12.00</font>", member.GetText("Shopping/Cart.aspx"));
            var (id, _) = site.CheckOut(member);
            Assert.Equal(12m, Convert.ToDecimal(site.Sql("select cart_Amount from MT_Cart where cart_ID=@id", ("@id", id)).Rows[0][0]));
        }

        [Fact]
        public void CheckoutKeepsLongProductNamesAndAddressesWhole()
        {
            // A unique name plus 60 more characters, so a column cut at a fixed width would fail
            // the equality.
            string name = Site.Unique("商品") + new string('长', 60);
            var (member, uid, _) = site.SignedInMember();
            var (id, _) = site.PlaceOrder(member, site.AddProduct(name, price: 8m));
            Assert.Equal(name, site.Sql("select o_PName from MT_Order where o_CartID=@id", ("@id", id)).Rows[0][0].ToString());

            // The member's address, as CheckBuy fills it in, is longer than 80 characters.
            string address = "广东省深圳市南山区科技园南区高新南七道" + string.Concat(Enumerable.Repeat("数字技术园B座十二层1201室转物流收发室", 4));
            // The address is stored on the member, so the next order's saddr can be compared with
            // it whole.
            site.Sql("update MT_User set u_Addr=@a where u_ID=@id", ("@a", address), ("@id", uid));
            (id, _) = site.PlaceOrder(member, site.AddProduct(Site.Unique("测试商品"), price: 8m));
            Assert.Equal(address, site.Sql("select saddr from MT_Cart where cart_ID=@id", ("@id", id)).Rows[0][0].ToString());
        }

        [Fact]
        public void AlipayNotifyMarksTheOrderPaidAndMailsTheMember()
        {
            var order = PlaceOrder(52m, "支付宝");
            // A fresh GUID is used as notify id, so the listener confirms only this test's
            // notification.
            string notifyId = Guid.NewGuid().ToString("N");
            Thread gateway = PlayAlipayCheck(notifyId);
            // The notify is posted with no page text, as a call from the gateway's server; the
            // listener must already be up at this point.
            var answer = new HttpResponseMessageAndText(site.NewBrowser().PostBack("Alipays/Alipay_Notify.aspx", "", null, AlipayAnswer(order, notifyId, "52.00")));
            // Join returns false if the site did not make its check within 30 seconds.
            Assert.True(gateway.Join(TimeSpan.FromSeconds(30)));
            Assert.Equal("success", answer.Text.Trim());
            Assert.True(IsPaid(order.Id));
            AssertListedAsPaid(order);

            // Single fails if the mail folder holds no message, or several, addressed to this
            // member.
            string mail = Directory.GetFiles(Path.Combine(site.RunDir, "mail")).Select(File.ReadAllText).Single(m => m.Contains("To: " + order.Email));
            // The body starts after the first blank line and is base64; line-wrapping whitespace
            // is removed before decoding.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(mail.Substring(mail.IndexOf("\r\n\r\n")), "\\s", "")));
            Assert.Contains(order.No, body);
            Assert.Contains("在线支付成功", body);
        }

        [Fact]
        public void AlipayReturnsOfThreeOrdersInARowMarkEachPaid()
        {
            // Orders for 18, 19 and 20; each answer's total_fee is that amount followed by .00.
            var orders = Enumerable.Range(18, 3).Select(amount => PlaceOrder(amount, "支付宝")).ToList();
            string[] notifyIds = orders.Select(o => Guid.NewGuid().ToString("N")).ToArray();
            // One listener answers all three checks and closes after the third.
            Thread gateway = PlayAlipayCheck(notifyIds);
            for (int i = 0; i < 3; i++)
            {
                // The return page is reached by GET with the signed answer in its query, as a
                // buyer's browser would arrive.
                string page = site.NewBrowser().GetText("Alipays/Alipay_Return.aspx?" + Query(AlipayAnswer(orders[i], notifyIds[i], (18 + i) + ".00")));
                Assert.Contains("支付宝在线支付成功！", page);
                Assert.True(IsPaid(orders[i].Id));
            }
            Assert.True(gateway.Join(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void AlipayAnswersThatAlipayDoesNotConfirmOrThatAreWronglySignedChangeNothing()
        {
            var order = PlaceOrder(20m, "支付宝");
            // Signed right, but nobody plays Alipay: its notify check cannot confirm the notify id.
            Assert.Equal("fail", new HttpResponseMessageAndText(site.NewBrowser().PostBack("Alipays/Alipay_Notify.aspx", "", null, AlipayAnswer(order, "n1", "20.00"))).Text.Trim());
            // Confirmed by Alipay, but signed with another key (the amount changed after signing).
            var forged = AlipayAnswer(order, "n2", "20.00");
            // The fee changes after signing, so the recomputed sign no longer matches.
            forged["total_fee"] = "0.01";
            // Only n2 is confirmed; n1 was posted while no listener was up.
            Thread gateway = PlayAlipayCheck("n2");
            Assert.Contains("支付宝在线支付失败！", site.NewBrowser().GetText("Alipays/Alipay_Return.aspx?" + Query(forged)));
            Assert.True(gateway.Join(TimeSpan.FromSeconds(30)));
            Assert.False(IsPaid(order.Id));
            // No mail file mentions the member; a missing mail folder counts as holding none.
            Assert.DoesNotContain(Directory.Exists(Path.Combine(site.RunDir, "mail")) ? Directory.GetFiles(Path.Combine(site.RunDir, "mail")) : new string[0], f => File.ReadAllText(f).Contains(order.Email));
        }

        [Fact]
        public void ChinabankSendShowsTheFormForTheBankWithTheOrderSigned()
        {
            var order = PlaceOrder(99.9m, "网银在线");
            // The link gives the price and the cart id. The form must show the order number
            // instead and sign it.
            string page = order.Member.GetText("chinabank/Send.aspx?v_amount=99.90&v_oid=" + order.Id);
            string Field(string name) => WebUtility.HtmlDecode(Regex.Match(page, "name=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
            Assert.Equal(order.No, Field("v_oid"));
            Assert.Equal("99.90", Field("v_amount"));
            Assert.Equal(Setting(1, "pay_ZhangHao"), Field("v_mid"));
            Assert.EndsWith("/chinabank/Receive.aspx", Field("v_url"));
            // The signed text is amount, currency CNY, order number, merchant id, return URL and
            // key joined without separators, then MD5 upper-cased.
            string signed = "99.90" + "CNY" + order.No + Field("v_mid") + Field("v_url") + Setting(1, "pay_MiYao");
            Assert.Equal(Md5(signed, Encoding.UTF8).ToUpperInvariant(), Field("v_md5info"));

            // The amount signed is the order's, also when the link gives none.
            page = order.Member.GetText("chinabank/Send.aspx?v_oid=" + order.Id);
            // Field reads the new page, because the local function captures the page variable and
            // not its earlier value.
            Assert.Equal("99.90", Field("v_amount"));
            Assert.Equal(Md5(signed, Encoding.UTF8).ToUpperInvariant(), Field("v_md5info"));
        }

        [Theory]
        [InlineData("chinabank/Receive.aspx")]
        [InlineData("_99bill/receive.aspx")]
        public void BankAnswerMarksTheOrderPaidOnlyWhenSignedAndPaid(string path)
        {
            var order = PlaceOrder(64m, "网银在线");
            string key = Setting(1, "pay_MiYao");
            // With no sign given, the answer is signed over order number, status, amount, CNY and
            // key, MD5 upper-cased.
            string Answer(string status, string sign, string amount = "64.00") => path + "?v_oid=" + order.No + "&v_pstatus=" + status + "&v_pstring=x&v_pmode=CC&v_amount=" + amount + "&v_moneytype=CNY&v_md5str="
                + (sign ?? Md5(order.No + status + amount + "CNY" + key, Encoding.UTF8).ToUpperInvariant());

            // A made-up sign is answered with an error result and no success.
            string forged = site.NewBrowser().GetText(Answer("20", "0123456789ABCDEF0123456789ABCDEF"));
            Assert.Contains("支付结果：error", forged);
            Assert.DoesNotContain("success", forged);
            // A correctly signed answer with status 30 starts with fail and leaves the order
            // unpaid.
            Assert.StartsWith("fail", site.NewBrowser().GetText(Answer("30", null)));
            Assert.False(IsPaid(order.Id));
            // Paid, but less than the order's total.
            Assert.DoesNotContain("success", site.NewBrowser().GetText(Answer("20", null, "6.40")));
            Assert.False(IsPaid(order.Id));

            // Only the correctly signed status 20 for the full 64.00 marks the order paid.
            Assert.StartsWith("success", site.NewBrowser().GetText(Answer("20", null)));
            Assert.True(IsPaid(order.Id));
        }

        [Fact]
        public void TenpayMd5PaySendsTheBuyerToTenpayWithTheOrderSigned()
        {
            var order = PlaceOrder(45m, "财付通");
            // The amount 45.00 becomes total_fee 4500, the amount times 100.
            var response = order.Member.Get("tenpay/md5_pay.aspx?v_amount=45.00&v_oid=" + order.Id);
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            string location = response.Headers.Location.OriginalString;
            Assert.StartsWith("https://www.tenpay.com/cgi-bin/v1.0/pay_gate.cgi?", location);
            // tenpay's query is decoded as GB2312, matching how it was encoded.
            NameValueCollection request = HttpUtility.ParseQueryString(location.Substring(location.IndexOf('?')), Gb2312);
            Assert.Equal(order.No, request["sp_billno"]);
            Assert.Equal("4500", request["total_fee"]);
            Assert.Equal(Setting(2, "pay_PrentID"), request["bargainor_id"]);
            Assert.EndsWith("/tenpay/paynotify.aspx", request["return_url"]);
            // The pay_gate sign covers ten named fields in a fixed order; fields the page does not
            // send count as null in the text.
            Assert.Equal(TenpayGateSign(n => request[n], Setting(2, "pay_ZhangHao"),
                "cmdno", "date", "bargainor_id", "transaction_id", "sp_billno", "total_fee", "fee_type", "return_url", "attach", "spbill_create_ip"), request["sign"]);

            string refused = site.NewBrowser().GetText("tenpay/md5_pay.aspx?v_amount=45.00&v_oid=none");
            // A cart id that is not a number is refused with the invalid-parameter alert.
            Assert.Contains("alert('参数无效！')", refused);
        }

        [Fact]
        public void TenpayAnswerMarksTheOrderPaidAndCreditsThePointsOnlyWhenSigned()
        {
            var order = PlaceOrder(45m, "财付通");
            var fields = new Dictionary<string, string>
            {
                ["cmdno"] = "1", ["pay_result"] = "0", ["date"] = DateTime.Now.ToString("yyyyMMdd"), ["bargainor_id"] = Setting(2, "pay_PrentID"),
                ["transaction_id"] = Setting(2, "pay_PrentID") + DateTime.Now.ToString("yyyyMMdd") + order.No, ["sp_billno"] = order.No, ["total_fee"] = "4500", ["fee_type"] = "1",
            };
            // The answer's sign covers a different field list from the request's. attach is
            // absent, so GetValueOrDefault signs it as empty.
            fields["sign"] = TenpayGateSign(n => fields.GetValueOrDefault(n, ""), Setting(2, "pay_ZhangHao"), "cmdno", "pay_result", "date", "transaction_id", "sp_billno", "total_fee", "fee_type", "attach");
            // Changing total_fee=4500 to total_fee=1 after signing fails the signature check,
            // leaving the flag and the score untouched.
            Assert.Contains("认证签名失败", site.NewBrowser().GetText("tenpay/paynotify.aspx?" + Query(fields).Replace("total_fee=4500", "total_fee=1")));
            Assert.False(IsPaid(order.Id));
            Assert.Equal(0, Score(order.Uid));

            // Signed, but paid less than the order's total.
            var less = new Dictionary<string, string>(fields) { ["total_fee"] = "450" };
            // Re-signed correctly for 450, a tenth of the order's 4500, the answer is refused as a
            // failed payment.
            less["sign"] = TenpayGateSign(n => less.GetValueOrDefault(n, ""), Setting(2, "pay_ZhangHao"), "cmdno", "pay_result", "date", "transaction_id", "sp_billno", "total_fee", "fee_type", "attach");
            Assert.Contains("支付失败", site.NewBrowser().GetText("tenpay/paynotify.aspx?" + Query(less)));
            Assert.False(IsPaid(order.Id));

            // The correct answer leads to the show page, marks the order paid, and credits
            // Points(45).
            Assert.Contains("tenpay/show.aspx", site.NewBrowser().GetText("tenpay/paynotify.aspx?" + Query(fields)));
            Assert.True(IsPaid(order.Id));
            Assert.Equal(Points(45m), Score(order.Uid));
            // tenpay sends the same notification again: the points are credited once.
            Assert.Contains("tenpay/show.aspx", site.NewBrowser().GetText("tenpay/paynotify.aspx?" + Query(fields)));
            // The score is unchanged after the repeated notification.
            Assert.Equal(Points(45m), Score(order.Uid));
        }

        [Fact]
        public void TenpayPayShowMarksTheOrderPaidAndCreditsThePointsOnlyWhenSignedAndPaid()
        {
            var order = PlaceOrder(30m, "财付通");
            string Answer(string status, string key)
            {
                // Only retcode, status, order number and total_fee are sent; TenpaySign leaves out
                // sign and any empty value.
                var fields = new Dictionary<string, string> { ["retcode"] = "0", ["status"] = status, ["mch_vno"] = order.No, ["total_fee"] = "3000" };
                fields["sign"] = TenpaySign(fields, key);
                return "tenpay/payshow.aspx?" + Query(fields);
            }
            // Status 3 with the wrong key is refused as a bad signature; status 1 with the right
            // key is refused as an error.
            Assert.Contains("alert('认证签名失败')", site.NewBrowser().GetText(Answer("3", "notthekey")));
            Assert.Contains("alert('异常错误')", site.NewBrowser().GetText(Answer("1", Setting(2, "pay_ZhangHao"))));
            Assert.False(IsPaid(order.Id));

            // Only a correctly signed status 3 marks the order paid and credits Points(30).
            Assert.Contains("alert('支付成功')", site.NewBrowser().GetText(Answer("3", Setting(2, "pay_ZhangHao"))));
            Assert.True(IsPaid(order.Id));
            Assert.Equal(Points(30m), Score(order.Uid));
            // The buyer reloads the page: the points are credited once.
            Assert.Contains("alert('支付成功')", site.NewBrowser().GetText(Answer("3", Setting(2, "pay_ZhangHao"))));
            // After the reload the score still equals a single crediting.
            Assert.Equal(Points(30m), Score(order.Uid));
        }
    }
}
