/*
 * Drives the admin screens for statistics, the order chart, visit counters, site settings, caches
 * and database backups on the running site shared through the "site" collection, and checks both
 * the HTML they render and the database rows they change. Each test seeds its own rows straight
 * into the database with Id, Member, Product and Order, then signs in as the administrator and
 * opens or posts back a page with Submit. Orders are placed on a day or year no other test uses,
 * so figures filtered by period hold only this test's orders, and names come from Site.Unique for
 * the same reason. The settings test puts back the site name it changed, because the site and its
 * database stay up for every test class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>The admin screens for statistics, the order chart, visit counters, site settings, caches and database backups.</summary>
    [Collection("site")]
    public class StatisticsAndSettingsTests
    {
        private readonly Site site;

        /// <summary>
        /// xUnit hands in the one Site of the "site" collection, so every test here shares a single
        /// running site and database.
        /// </summary>
        public StatisticsAndSettingsTests(Site site) => this.site = site;

        /// <summary>Opens the page, posts its form back with the button's name and fields, and follows a redirect.</summary>
        private static string Submit(Browser browser, string path, string button, params (string, string)[] fields)
        {
            // The page is fetched first so that PostBack can copy its hidden fields and current
            // values; the fields given here replace those. ToDictionary throws if a field name is
            // passed twice, and only one redirect is followed, whose target must answer 200.
            string page = browser.GetText(path);
            var response = new HttpResponseMessageAndText(browser.PostBack(path, page, button, fields.ToDictionary(f => f.Item1, f => f.Item2)));
            return response.Status == HttpStatusCode.Redirect ? browser.GetText(response.Location) : response.Text;
        }

        private int Id(string sql, params (string, object)[] parameters) => Convert.ToInt32(site.Sql(sql, parameters).Rows[0][0]);

        /// <summary>
        /// An approved member of the given grade whose password 'x' is no hash, so it cannot sign
        /// in; it only owns the orders the statistics count.
        /// </summary>
        private int Member(int grade) =>
            Id("insert into MT_User(u_Name,u_Pwd,u_Email,u_grade,u_Flag) values(@n,'x',@n+'@example.com',@g,1);select @@IDENTITY", ("@n", Site.Unique("stat")), ("@g", grade));

        /// <summary>
        /// classID is the column the class statistics group by; both prices get the same value.
        /// </summary>
        private int Product(int classId, string name, decimal price) =>
            Id("insert into MT_Pro(classID,bandID,pro_kind,pro_type,pro_price,pro_vipprice) values(@c,0,0,@n,@p,@p);select @@IDENTITY", ("@c", classId), ("@n", name), ("@p", price));

        /// <summary>An order as Shopping/CheckBuy writes it: MT_Cart, its number, one MT_Order row per line (product, count, price).</summary>
        private int Order(int uid, DateTime date, bool paidAndShipped, params (int pid, int count, decimal price)[] lines)
        {
            // cart_IsPay 1 and isfa 2 mark the order paid and shipped together, and an unpaid
            // order gets 0 for both. The amount is the sum of count times price: lines
            // (desk,1,100) and (lamp,4,12.5) give 150.
            int cart = Id("insert into MT_Cart(cart_UID,cart_Amount,cart_AddDate,cart_IsPay,cart_Des,isshou,isfa,payway,suser,stel,stel2,saddr,spost,semail,deliid,cart_UIDname)"
                + "values(@uid,@amount,@date,@pay,'',0,@fa,1,'Buyer','010-1','','Road 1','100000','b@example.com',1,'Buyer');select @@IDENTITY",
                ("@uid", uid), ("@amount", lines.Sum(l => l.count * l.price)), ("@date", date), ("@pay", paidAndShipped ? 1 : 0), ("@fa", paidAndShipped ? 2 : 0));
            // Each cart gets its own number, "N" and ten hex digits, so numbers from different
            // tests never match.
            site.Sql("update MT_Cart set cart_OrderNo=@no where cart_ID=@id", ("@no", Site.Unique("N")), ("@id", cart));
            foreach (var l in lines)
            {
                // o_PName is copied from the product row by the subquery, and every line takes the
                // cart's date.
                site.Sql("insert into MT_Order(o_UID,o_CartID,o_PID,o_PName,o_PSum,o_PPrice,o_AddDate,o_IsDeal,o_typestu) values(@uid,@cart,@pid,(select pro_type from MT_Pro where pro_id=@pid),@n,@p,@date,0,'')",
                    ("@uid", uid), ("@cart", cart), ("@pid", l.pid), ("@n", l.count), ("@p", l.price), ("@date", date));
            }
            return cart;
        }

        /// <summary>A day of its own for the test (no other test orders then), at 10 o'clock.</summary>
        private static DateTime UniqueDay() => new DateTime(1980, 1, 1, 10, 0, 0).AddDays(new Random().Next(0, 7000) * 2);

        [Fact]
        public void StatisticsShowFiguresPerProductClassMemberAndGrade()
        {
            string className = Site.Unique("Cls");
            int cls = Id("insert into Class(Class_Name,Parent_ID,Class_Depth,Class_Order,Channel_ID) values(@n,0,1,0,5);select @@IDENTITY", ("@n", className));
            string gradeName = Site.Unique("Grade");
            int grade = Id("insert into MT_grade(gradeName,gradetage) values(@n,1);select @@IDENTITY", ("@n", gradeName));
            string lampName = Site.Unique("Lamp");
            int lamp = Product(cls, lampName, 12.5m), desk = Product(cls, Site.Unique("Desk"), 100m);
            int many = Member(grade), rich = Member(grade);
            DateTime day = DateTime.Now;
            // Traced totals: the lamp sells 2+1+4 = 7 units for 87.50 and the desk 2 units for
            // 200.00, the unpaid order included, so the class has 9 units and 287.50.
            Order(many, day, true, (lamp, 2, 12.5m));
            Order(many, day, true, (lamp, 1, 12.5m));
            Order(rich, day, true, (desk, 1, 100m), (lamp, 4, 12.5m));
            Order(rich, day, false, (desk, 1, 100m));
            Browser admin = site.Admin();

            string products = Submit(admin, "admin/Counter/statipro.aspx", "addArtBtn", ("kind", cls.ToString()));
            // Product figures count the unpaid order too, as the desk's 2 units and 200.00 show.
            Assert.Contains($"<td>{lampName} ({lamp})</td><td>12.50</td><td>7</td><td>87.50</td>", products);
            Assert.Contains($"<td>2</td><td>200.00</td>", products);

            string classes = Submit(admin, "admin/Counter/statiproclass.aspx", "addArtBtn", ("kind", cls.ToString()));
            Assert.Matches($"<td>1</td><td>{cls}</td><td>9</td><td>287.50</td>", classes);

            // by paid orders the member with more orders leads; by amount the one who spent more
            string byOrders = Submit(admin, "admin/Counter/statiUserorder.aspx", "addArtBtn", ("kind", grade.ToString()));
            // many has two paid orders worth 25 + 12.5 = 37.50; rich has one paid order yet
            // 250.00, which is the paid 150 plus the unpaid 100, so the count takes paid orders
            // and the amount takes all of them.
            Assert.Matches($"<td>1</td><td>[^<]* \\({many}\\)</td><td>[^<]*</td><td>2</td><td>37.50</td>", byOrders);
            Assert.Matches($"<td>2</td><td>[^<]* \\({rich}\\)</td><td>[^<]*</td><td>1</td><td>250.00</td>", byOrders);
            string byAmount = admin.GetText($"admin/Counter/statiUserorder.aspx?Space=up&grade={grade}");
            Assert.Matches($"<td>1</td><td>[^<]* \\({rich}\\)</td>", byAmount);

            // The grade row shows 2 members, 4 orders including the unpaid one, and 287.50 in all.
            Assert.Contains($"<tr><td>{gradeName}</td><td>2</td><td>4</td><td>287.50</td></tr>", admin.GetText("admin/Counter/Counterspro.aspx"));

            // a member who has since been deleted still has a row of his own (here the first by amount)
            int gone = Member(1);
            // An amount of 1,000,000 is above every other member's, so the deleted member ranks
            // first by amount across all grades; the empty cell stands where his name would be.
            Order(gone, day, true, (Product(0, Site.Unique("Car"), 1000000m), 1, 1000000m));
            site.Sql("delete from MT_User where u_ID=@id", ("@id", gone));
            Assert.Matches($"<td>1</td><td>[^<]* \\({gone}\\)</td><td></td>", admin.GetText("admin/Counter/statiUserorder.aspx?Space=up"));
        }

        [Fact]
        public void ClassStatisticsRankAndListTheClassesByThePeriodChosen()
        {
            int[] cls = new int[3];
            for (int i = 0; i < cls.Length; i++)
            {
                cls[i] = Id("insert into Class(Class_Name,Parent_ID,Class_Depth,Class_Order,Channel_ID) values(@n,0,1,0,5);select @@IDENTITY", ("@n", Site.Unique("Cls")));
            }
            int uid = Member(1), a = Product(cls[0], Site.Unique("A"), 1m), b = Product(cls[1], Site.Unique("B"), 1m), c = Product(cls[2], Site.Unique("C"), 1m);
            // UniqueDay adds an even number of days to its start, so day+1 is an odd day that no
            // other test's UniqueDay can pick.
            DateTime day = UniqueDay();
            Order(uid, day, true, (a, 5, 1m), (b, 1, 1m));
            Order(uid, day.AddDays(1), true, (b, 100, 1m), (c, 100, 1m));
            Browser admin = site.Admin();

            // on the day chosen the first class sold more, though the second sold more in all
            string page = Submit(admin, "admin/Counter/statiproclass.aspx", "addArtBtn",
                ("createDate", day.ToString("yyyy-MM-dd")), ("createDate_text", day.ToString("yyyy-MM-dd")));
            // With both date boxes set to the same day only that day's order counts: the first
            // class has 5 units and the second 1. The third class sold only on day+1 and is
            // absent, and the second class's 101 units in all would otherwise have ranked it
            // first.
            Assert.Contains($"<td>1</td><td>{cls[0]}</td><td>5</td><td>5.00</td>", page);
            Assert.Contains($"<td>2</td><td>{cls[1]}</td><td>1</td><td>1.00</td>", page);
            Assert.DoesNotContain($"<td>{cls[2]}</td>", page);
        }

        [Fact]
        public void SalesSummaryCountsTheOrdersOfThePeriodChosen()
        {
            DateTime day = UniqueDay();
            int uid = Member(1), pid = Product(0, Site.Unique("Cup"), 3m);
            Order(uid, day, true, (pid, 2, 3m));
            // This order at 15:00 on day+1 lies inside a period ending on day+1, so the end date
            // must cover the whole day; the order of day+2 stays outside.
            Order(uid, day.AddDays(1).AddHours(5), false, (pid, 5, 3m));
            Order(uid, day.AddDays(2), true, (pid, 9, 3m));
            Browser admin = site.Admin();

            string page = Submit(admin, "admin/Counter/statiall.aspx", "addArtBtn",
                ("createDate", day.ToString("yyyy-MM-dd")), ("createDate_text", day.AddDays(1).ToString("yyyy-MM-dd")));
            // priceall 21.00 = 6 + 15 and numberall 2 cover both orders in the period; price 6.00
            // and number 1 cover only the paid one; doub is paid over all, 1 of 2 = 50.00%.
            Assert.Contains("<span id=\"priceall\">21.00</span>", page);
            Assert.Contains("<span id=\"numberall\">2</span>", page);
            Assert.Contains("<span id=\"price\">6.00</span>", page);
            Assert.Contains("<span id=\"number\">1</span>", page);
            Assert.Contains("<span id=\"doub\">50.00%</span>", page);
        }

        [Fact]
        public void OrderChartShowsTheOrdersOfTheYearChosen()
        {
            DateTime day = new DateTime(1901 + new Random().Next(0, 78), 3, 5, 10, 0, 0); // a year of its own (UniqueDay gives later ones)
            int uid = Member(1), pid = Product(0, Site.Unique("Pen"), 4m);
            Order(uid, day, true, (pid, 1, 4m));
            Order(uid, day.AddDays(1), false, (pid, 2, 4m));
            Browser admin = site.Admin();

            string page = Submit(admin, "admin/Order/ordercart.aspx", "addArtBtn", ("dborderyeal", day.Year.ToString()), ("dbordermath", "0"));
            Assert.Contains($"alt=\"{day.Year}年各月订单量\"", page);
            // The two orders are worth 4 + 8 = 12.00, and doubs 1 matches the single paid order.
            Assert.Contains("<span id=\"numberall\">2</span>", page);
            Assert.Contains("<span id=\"priceall\">12.00</span>", page);
            Assert.Contains("<span id=\"doubs\">1</span>", page);
            string src = Regex.Match(page, "<img id=\"Chart1\" src=\"([^\"]+)\" width=\"700\" height=\"300\"").Groups[1].Value;
            byte[] png = admin.Get(src).Content.ReadAsByteArrayAsync().Result;
            // A PNG file starts with one byte and then the letters PNG; its IHDR chunk holds the
            // width at bytes 16 to 19 and the height at 20 to 23, big-endian, and the two low
            // bytes are enough for 700 and 300.
            Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
            Assert.Equal(700, (png[18] << 8) | png[19]);
            Assert.Equal(300, (png[22] << 8) | png[23]);
        }

        [Fact]
        public void VisitCountersAreListedSummedAndDeleted()
        {
            string ip1 = Site.Unique("10.1."), ip2 = Site.Unique("10.2."), ip3 = Site.Unique("10.3.");
            int id1 = Id("insert into MT_Counter(ip,counts,adddate,lastdate) values(@ip,3,getdate(),getdate());select @@IDENTITY", ("@ip", ip1));
            int id2 = Id("insert into MT_Counter(ip,counts,adddate,lastdate) values(@ip,4,getdate(),getdate());select @@IDENTITY", ("@ip", ip2));
            int id3 = Id("insert into MT_Counter(ip,counts,adddate,lastdate) values(@ip,5,getdate(),getdate());select @@IDENTITY", ("@ip", ip3));
            Browser admin = site.Admin();

            string list = admin.GetText("admin/Counter/Counters.aspx");
            Assert.Contains($"<td>{id1}</td><td>{ip1}</td><td>3</td>", list);
            // Totals come from the whole table at this moment, because the summary page counts the
            // rows of all tests, not only these three.
            var totals = site.Sql("select count(*), sum(counts) from MT_Counter").Rows[0];
            string sums = admin.GetText("admin/Counter/CouterIPOrTimes.aspx");
            Assert.Contains($"一共有<font color='red'>{totals[0]}</font>个访问IP", sums);
            Assert.Contains($"一共有<font color='red'>{totals[1]}</font>次访问", sums);

            // One counter is deleted through the query string, the other two through the delBtn
            // post, whose id list is comma-separated with a trailing comma.
            admin.GetText($"admin/Counter/Counters.aspx?action=del&delid={id1}");
            Submit(admin, "admin/Counter/Counters.aspx", "delBtn", ("valuelist", $"{id2},{id3},"));
            Assert.Equal(0, Id("select count(*) from MT_Counter where id in (@a,@b,@c)", ("@a", id1), ("@b", id2), ("@c", id3)));
            Assert.DoesNotContain(ip2, admin.GetText("admin/Counter/Counters.aspx"));
        }

        [Fact]
        public void SiteSettingsAreSavedAndTheNewNameShowsAndAnEmptyNameIsRefused()
        {
            Browser admin = site.Admin();
            string form = admin.GetText("admin/Config/Config.aspx");
            // The pattern expects the value attribute before the name attribute, as the form
            // renders it, and decodes entities so the name can be saved back as it was.
            string original = WebUtility.HtmlDecode(Regex.Match(form, "value=\"([^\"]*)\" name=\"webName\"").Groups[1].Value);
            // the copyright is a text area, which the form post-back helper leaves out
            var copyRight = ("webCopyRight", WebUtility.HtmlDecode(Regex.Match(form, "id=\"webCopyRight\">\r?\n?(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value));
            string name = Site.Unique("Shop");
            string saved = Submit(admin, "admin/Config/Config.aspx", "saveBtn", ("webName", name), copyRight);
            Assert.Contains("alert('温馨提示：网站配置信息更新成功！');location.href='Config.aspx';", saved);
            Assert.Contains($"value=\"{name}\" name=\"webName\"", admin.GetText("admin/Config/Config.aspx"));
            Assert.Contains($"系统：{name},网址：", admin.GetText("admin/welcome.aspx"));

            string refused = Submit(admin, "admin/Config/Config.aspx", "saveBtn", ("webName", ""), copyRight);
            Assert.Contains("请输入网站名称！", refused);
            // The refused post left the database holding the name saved before.
            Assert.Equal(name, site.Sql("select webName from MT_Config where id=1").Rows[0][0]);

            Submit(admin, "admin/Config/Config.aspx", "saveBtn", ("webName", original), copyRight);
            Assert.Equal(original, site.Sql("select webName from MT_Config where id=1").Rows[0][0]);
            Assert.Equal(copyRight.Item2, site.Sql("select webCopyRight from MT_Config where id=1").Rows[0][0]);
        }

        [Fact]
        public void OtherSettingsRowsAreListedAndDeleted()
        {
            string name = Site.Unique("Branch");
            // A second settings row; the site's own settings stay in the row with id 1, which the
            // test above reads and restores.
            int id = Id("insert into MT_Config(webName,webUrl,companyName) values(@n,'http://branch.example/','Branch Ltd');select @@IDENTITY", ("@n", name));
            Browser admin = site.Admin();
            Assert.Contains($"<td>{id}</td><td>{name}</td>", admin.GetText("admin/Config/condfiglist.aspx"));
            // The response to the delete is not checked, only that the row has gone from the
            // table.
            admin.Get($"admin/Config/condfiglist.aspx?action=del&cid={id}");
            Assert.Equal(0, Id("select count(*) from MT_Config where id=@id", ("@id", id)));
        }

        [Fact]
        public void CacheFilesAreRefreshed()
        {
            string folder = Path.Combine(Site.Root, "DalvoDor.Web", "src", "Dalvodor", "Web", "CacheTxt");
            // The files are deleted first so the checks below prove the buttons wrote them again;
            // File.Delete does nothing for a file already missing.
            File.Delete(Path.Combine(folder, "WebIndex.txt"));
            File.Delete(Path.Combine(folder, "MsgIndex.txt"));
            Browser admin = site.Admin();

            // No button name is posted: these buttons post back through __EVENTTARGET, which the
            // given field sets in place of the page's empty value.
            Assert.Contains("<span id=\"msg\">清除首页缓存成功！</span>", Submit(admin, "admin/CacheAction/CacheAction.aspx", null, ("__EVENTTARGET", "cacheIndexBtn")));
            Assert.Contains("<span id=\"msg\">清除在线留言缓存成功！</span>", Submit(admin, "admin/CacheAction/CacheAction.aspx", null, ("__EVENTTARGET", "cacheMsgBtn")));
            Assert.EndsWith("My Home cache!", admin.GetText("CacheTxt/WebIndex.txt"));
            Assert.EndsWith("My Msg cache!", admin.GetText("CacheTxt/MsgIndex.txt"));
        }

        [Fact]
        public void BackupIsMadeListedAndDeletedAndAnEmptyOrTakenNameIsRefused()
        {
            Browser admin = site.Admin();
            // A random nine-digit name, so each run makes a backup file of its own even when
            // earlier files remain.
            string name = new Random().Next(100000000, 999999999).ToString();
            string made = Submit(admin, "admin/Database/BackUpDB.aspx", "Button2", ("txtBackFileName", name));
            // The list shows the new file with its size in KB to two decimals.
            Assert.Matches($"/>{name}.bak</td><td>\\d+\\.\\d\\d <font color='gray'>KB</font>", made);

            Assert.Contains("alert('该备份文件已经存在，请换用另一个备份文件名！');location.href='BackUpDB.aspx';",
                Submit(admin, "admin/Database/BackUpDB.aspx", "Button2", ("txtBackFileName", name)));
            // The empty name is caught by the page's required-field validator, which shows its
            // message on the page itself.
            string empty = Submit(admin, "admin/Database/BackUpDB.aspx", "Button2", ("txtBackFileName", ""));
            Assert.Contains("<span id=\"RequiredFieldValidator1\" style=\"color:Red;\">请输入备份文件名！</span>", empty);

            string list = admin.GetText("admin/Database/BackUpDB.aspx");
            // Skip(1) drops the header row, so the index found below is the grid's row index that
            // the Delete$ argument names; if the file were not listed FindIndex would give -1.
            var rows = Regex.Matches(list, "<tr>.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).Skip(1).ToList();
            int row = rows.FindIndex(r => r.Contains($">{name}.bak<"));
            string deleted = new HttpResponseMessageAndText(admin.PostBack("admin/Database/BackUpDB.aspx", list, null,
                new Dictionary<string, string> { ["__EVENTTARGET"] = "GridView1", ["__EVENTARGUMENT"] = "Delete$" + row })).Text;
            // The delete answers with a script that alerts and reloads the page, read here from
            // the response text.
            Assert.Contains("alert('恭喜你，删除成功！');location.href='BackUpDB.aspx';", deleted);
            Assert.DoesNotContain($"{name}.bak", admin.GetText("admin/Database/BackUpDB.aspx"));
        }
    }
}
