using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>
    /// The site started by start.sh on free loopback ports with a fresh database, shared by all tests, and stopped at the end.
    /// </summary>
    public sealed class Site : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string RunDir = Path.Combine(Path.GetTempPath(), "dalvodor-test-" + Guid.NewGuid().ToString("N"));
        public readonly Uri BaseAddress;
        public readonly int SqlPort;

        public Site()
        {
            int sitePort = FreePort(), fastcgiPort = FreePort();
            SqlPort = FreePort();
            BaseAddress = new Uri($"http://127.0.0.1:{sitePort}/");
            string output = Run("start", ("SITE_PORT", sitePort), ("FASTCGI_PORT", fastcgiPort), ("SQL_PORT", SqlPort));
            Assert.Contains(BaseAddress.ToString(), output);
        }

        public Browser NewBrowser() => new Browser(BaseAddress, this);

        /// <summary>A visitor signed in as the seeded administrator.</summary>
        public Browser Admin()
        {
            Browser browser = NewBrowser();
            Assert.Equal(HttpStatusCode.Redirect, AdminSignInTests.SignIn(browser, "admin", "admin123").Status);
            return browser;
        }

        /// <summary>A name no other test uses: prefix and ten random hex digits.</summary>
        public static string Unique(string prefix = "") => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>Runs SQL on the site's database (through the SQL Server stand-in) and gives back its first result set.</summary>
        public DataTable Sql(string sql, params (string, object)[] parameters)
        {
            using var conn = new SqlConnection($"Data Source=127.0.0.1,{SqlPort};Initial Catalog=DalvoDor;User ID=sa;Password=sa;Pooling=false");
            using var cmd = new SqlCommand(sql, conn);
            foreach (var (name, value) in parameters)
            {
                cmd.Parameters.AddWithValue(name, value);
            }
            var table = new DataTable();
            conn.Open();
            using (var reader = cmd.ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }

        /// <summary>A product on sale, as admin/Pro/Pro_Add stores it: classID the top class, pro_kind its own class.</summary>
        public int AddProduct(string name, int topClass = 0, int kind = 0, int brand = 0, decimal price = 10m, int score = 0, int limit = 0) =>
            Convert.ToInt32(Sql("insert into MT_Pro(classID,pro_kind,pro_type,pro_brandName,pro_vipprice,pro_price,pro_des,flag,Stock,bandID,score,proLiit) values(@c,@k,@t,'',@v,@v,'',1,10,@b,@s,@l);select @@IDENTITY",
                ("@c", topClass), ("@k", kind), ("@t", name), ("@v", price), ("@b", brand), ("@s", score), ("@l", limit)).Rows[0][0]);

        /// <summary>An approved member (as User/Reg_Action stores one: password "pw" + name, e-mail name@example.test, address Road 1)
        /// of a level without discount unless grade is given, signed in through User/Login.ashx with the shown code, in a new
        /// browser unless one is given.</summary>
        public (Browser Browser, int Id, string Name) SignedInMember(int score = 0, int grade = 0, Browser browser = null)
        {
            string name = Unique("m");
            if (grade == 0)
            {
                grade = Convert.ToInt32(Sql("insert into MT_grade(gradeName,gradetage,gradeintegral,gradedefault) values(@n,1,0,0);select @@IDENTITY", ("@n", "Level" + name)).Rows[0][0]);
            }
            string hash = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("pw" + name)));
            int id = Convert.ToInt32(Sql("insert into MT_User(u_Name,u_Pwd,u_Email,u_Flag,u_grade,score,u_RName,u_Tel,u_Addr) values(@n,@p,@n+'@example.test',1,@g,@s,'Zhang San','010-1234','Road 1');select @@IDENTITY",
                ("@n", name), ("@p", hash), ("@g", grade), ("@s", score)).Rows[0][0]);
            browser ??= NewBrowser();
            browser.Get("httphandler/dalvodorwebrandomcode.web.ashx");
            var login = browser.PostBack("User/Login.ashx", "", null, new Dictionary<string, string>
            {
                ["UserName"] = name, ["Pwd"] = "pw" + name, ["NS_Code_V"] = browser.ShownCode(),
            });
            Assert.Equal("1", login.Content.ReadAsStringAsync().Result);
            return (browser, id, name);
        }

        /// <summary>The signed-in member orders sum of the product in the shop: puts it into the cart and checks out.</summary>
        public (int CartId, string OrderNo) PlaceOrder(Browser member, int product, string pay = "支付宝", int sum = 1)
        {
            member.GetText($"Shopping/Cart.aspx?proid={product}&typeid=&productSum={sum}");
            return CheckOut(member, pay);
        }

        /// <summary>The signed-in member checks the cart out: confirms the address Shopping/CheckBuy.aspx fills in, picks the
        /// payment (a pay_Name) and the first delivery, and gives back the cart id and the order number that Shopping/BuyOrder.aspx shows.</summary>
        public (int CartId, string OrderNo) CheckOut(Browser member, string pay = "支付宝")
        {
            string page = member.GetText("Shopping/CheckBuy.aspx");
            string confirm = member.PostBack("Shopping/CheckBuy.aspx", page, "modiBtn", new Dictionary<string, string> { ["post"] = "100000" }).Content.ReadAsStringAsync().Result;
            string delivery = Regex.Match(confirm, "name='deliid' value='(\\d+)'").Groups[1].Value;
            var ordered = member.PostBack("Shopping/CheckBuy.aspx", confirm, "orderGo", new Dictionary<string, string> { ["payid"] = pay, ["deliid"] = delivery });
            Assert.Equal(HttpStatusCode.Redirect, ordered.StatusCode);
            string location = ordered.Headers.Location.ToString();
            string done = member.GetText(location.Substring(location.IndexOf("Shopping/", StringComparison.Ordinal)));
            Match order = Regex.Match(done, "OrderDetail\\.aspx\\?od=(\\d+)&on=(\\d+)'\">\\2</a>");
            Assert.True(order.Success, done);
            return (int.Parse(order.Groups[1].Value), order.Groups[2].Value);
        }

        public void Dispose() => Run("stop");

        private string Run(string verb, params (string, int)[] settings)
        {
            var psi = new ProcessStartInfo("bash", $"\"{Path.Combine(Root, "start.sh")}\" {(verb == "stop" ? "stop" : "")}")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.Environment["RUN_DIR"] = RunDir;
            foreach (var (name, value) in settings)
            {
                psi.Environment[name] = value.ToString();
            }
            using var process = Process.Start(psi);
            Task<string> error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, $"start.sh {verb} failed: {output}{error.Result}");
            return output;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    /// <summary>
    /// One visitor: keeps cookies, does not follow redirects, and posts Web Forms back with their hidden fields.
    /// </summary>
    public sealed class Browser
    {
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient client;
        private readonly Uri baseAddress;
        private readonly Site site;

        public Browser(Uri baseAddress, Site site)
        {
            this.baseAddress = baseAddress;
            this.site = site;
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false })
            {
                BaseAddress = baseAddress,
                Timeout = TimeSpan.FromMinutes(3),
            };
        }

        public string Cookie(string name) => Cookies.GetCookies(baseAddress)[name]?.Value;

        /// <summary>The code that the last random-code picture showed this visitor, as the site keeps it under the cookie's key.</summary>
        public string ShownCode() => (string)site.Sql("select vc_Code from MT_VCode where vc_Key=@k", ("@k", Cookie("ULVCode"))).Rows[0][0];

        public HttpResponseMessage Get(string path) => client.GetAsync(path).Result;

        public string GetText(string path)
        {
            HttpResponseMessage response = Get(path);
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, $"GET {path}: {(int)response.StatusCode} {text}");
            return text;
        }

        /// <summary>Posts the page's form back: its hidden and filled fields and checked boxes, the given fields (null: left out, as an
        /// unchecked box), and the button's name.</summary>
        public HttpResponseMessage PostBack(string path, string page, string button, IDictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attribute(m.Value, "name"), type = Attribute(m.Value, "type") ?? "text";
                bool box = type == "checkbox" || type == "radio";
                if (name != null && type != "submit" && type != "image" && (!box || Attribute(m.Value, "checked") != null))
                {
                    form[name] = WebUtility.HtmlDecode(Attribute(m.Value, "value") ?? (box ? "on" : ""));
                }
            }
            foreach (var field in fields)
            {
                form.Remove(field.Key);
                if (field.Value != null)
                {
                    form[field.Key] = field.Value;
                }
            }
            if (button != null)
            {
                form[button] = "x";
            }
            return client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
        }

        private static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
