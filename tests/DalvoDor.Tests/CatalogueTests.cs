/*
 * Drives the admin catalogue pages over HTTP as the admin from site.Admin(), then checks both the
 * returned HTML and the rows that site.Sql reads back. Each test tags its names with
 * Site.Unique(), and lookups such as AddProduct's id query match on those names. Quick fixtures
 * are inserted directly in SQL: brands, the Class row of NewClass, comments and type rows. Steps
 * whose page logic is under test go through the pages: AddProduct (ChooseClass, then addBtn),
 * Upload for multipart posts, and WithReferrer for GET links that must answer with a redirect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>
    /// The admin screens of the product catalogue: products (admin/Pro), their pictures, classes, brands, types and
    /// specifications, and comments.
    /// </summary>
    [Collection("site")]
    public class CatalogueTests
    {
        /// <summary>
        /// These bytes are uploaded under .png names and compared byte for byte with what the site
        /// serves back. A deleted picture is detected by the served bytes no longer matching.
        /// </summary>
        private static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        private readonly Site site;

        public CatalogueTests(Site site) => this.site = site;

        [Fact]
        public void ProductIsAddedIntoAClassAndBrandAndFoundByKeywordClassAndBrand()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            // top and other are top-level classes, and child sits under top, so the product's
            // stored class pair and the class filters can be told apart.
            int top = NewClass(admin, "顶" + tag, 0), child = NewClass(admin, "子" + tag, top), other = NewClass(admin, "别" + tag, 0);
            int brand = NewBrand("牌" + tag);

            int id = AddProduct(admin, "机" + tag, child, brand);
            // A product added into child stores its parent top in classID and child itself in
            // pro_kind. Its flag and status are 1, with status coming from checkstatus=on.
            DataRow row = site.Sql("select classID,pro_kind,bandID,pro_brandName,flag,status from MT_Pro where pro_id=@id", ("@id", id)).Rows[0];
            Assert.Equal(top, Convert.ToInt32(row["classID"]));
            Assert.Equal(child, Convert.ToInt32(row["pro_kind"]));
            Assert.Equal(brand, Convert.ToInt32(row["bandID"]));
            Assert.Equal("牌" + tag, row["pro_brandName"]);
            Assert.Equal(1, Convert.ToInt32(row["flag"]));
            Assert.Equal(1, Convert.ToInt32(row["status"]));

            Assert.Contains("机" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx"));
            Assert.Contains("机" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx?keyword=" + Uri.EscapeDataString("机" + tag)));
            Assert.Contains("机" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx?classid=" + top));
            Assert.Contains("机" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx?brandtext=" + Uri.EscapeDataString("牌" + tag)));
            Assert.DoesNotContain("机" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx?classid=" + other));

            string list = admin.GetText("admin/Pro/Pro_Manage.aspx");
            // The search form redirects to a GET list whose query carries classid=top, taken from
            // kindid.
            HttpResponseMessage search = admin.PostBack("admin/Pro/Pro_Manage.aspx", list, "searchBtn", new Dictionary<string, string>
            {
                ["keyword"] = "机" + tag, ["kindid"] = top.ToString(), ["dbStock"] = "0", ["dbStatus"] = "0", ["dndstau"] = "0",
            });
            Assert.Equal(HttpStatusCode.Redirect, search.StatusCode);
            Assert.Contains("classid=" + top, search.Headers.Location.ToString());

            // leaving the quantity field keeps its digits
            Assert.Contains("<input type=\"text\" name=\"sum\" id=\"sum\" onblur=\"this.value=this.value.replace(/[^0-9]/g,&#39;&#39;)\" />", admin.GetText("admin/Pro/Pro_Add.aspx"));

            // a class whose type id is empty can be chosen and takes products
            site.Sql("update Class set Class_typeid=null where Class_ID=@id", ("@id", other));
            // With Class_typeid null, "types" is posted empty, and the add must still succeed.
            Assert.Contains("alert('添加商品信息成功! ')", Text(admin.PostBack("admin/Pro/Pro_Add.aspx", ChooseClass(admin, other), "addBtn", new Dictionary<string, string>
            {
                ["kind"] = other.ToString(), ["brandnameList"] = brand.ToString(), ["dbStock"] = "1", ["types"] = "", ["type"] = "无型" + tag,
                ["FCKeditor1"] = "<p>说明</p>", ["checkstatus"] = "on",
            })));

            // the pages of a search by stock and status keep both filters
            for (int i = 0; i < 16; i++)
            {
                // These products are added so that the filtered list of class other gets a page 2
                // link.
                site.AddProduct("页" + i + tag, other, other, brand);
            }
            // Stock=1 and status=1 are set on every product of other, including the one added
            // through the form, so that Stockup=2&Status=1 matches them all.
            site.Sql("update MT_Pro set Stock=1, status=1 where pro_kind=@id", ("@id", other));
            // The page 2 link must repeat both filters, and it appears HTML-encoded with &amp;
            // between parameters.
            Assert.Contains($"Pro_Manage.aspx?classid={other}&amp;brandtext=&amp;keyword=&amp;Stockup=2&amp;Status=1&amp;page=2", admin.GetText($"admin/Pro/Pro_Manage.aspx?classid={other}&Stockup=2&Status=1"));
        }

        [Fact]
        public void GalleryPictureIsUploadedIntoUpFileBecomesTheMainPictureAndIsDeleted()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            int cls = NewClass(admin, "图类" + tag, 0);
            int id = AddProduct(admin, "图" + tag, cls, NewBrand("图牌" + tag));

            string page = admin.GetText("admin/Pro/Proaddpic.aspx?proid=" + id);
            Assert.Contains("暂无任何商品图片", page);
            // A file with a .txt name is refused with a message containing "error". The same page
            // is reused for the second, valid upload.
            string text = Upload(admin, "admin/Pro/Proaddpic.aspx?proid=" + id, page, "slupbtn", "slupfile", "a.txt", new byte[] { 1, 2 });
            Assert.Contains("图片上传失败！error", text);
            text = Upload(admin, "admin/Pro/Proaddpic.aspx?proid=" + id, page, "slupbtn", "slupfile", "a.png", Png);
            Assert.Contains("alert('上传成功')", text);
            string url = (string)site.Sql("select propicUrl from MT_Propic where proid=@id", ("@id", id)).Rows[0][0];
            // Gallery pictures are stored as site-root paths of the form
            // /UpFile/propic/sl<digits>.png.
            Assert.Matches("^/UpFile/propic/sl\\d+\\.png$", url);
            Assert.Equal(Png, Bytes(admin, url));
            Assert.Contains(url, admin.GetText("admin/Pro/Proaddpic.aspx?proid=" + id));

            string modi = admin.GetText("admin/Pro/Pro_Modi.aspx?id=" + id + "&classid=" + cls);
            Assert.Contains("src='" + url + "'", modi);
            // Saving with no extra fields must make the gallery picture the product's pro_picpath.
            Assert.Contains("alert('修改商品信息成功!返回商品列表! ')", SaveProduct(admin, id, cls, modi, "图" + tag, new Dictionary<string, string>()));
            Assert.Equal(url, site.Sql("select pro_picpath from MT_Pro where pro_id=@id", ("@id", id)).Rows[0][0]);

            // delpic.ashx takes the escaped url, answers with its success text, and removes both
            // the MT_Propic row and the served file content.
            Assert.Equal("删除成功！", admin.GetText("httphandler/delpic.ashx?pic=" + Uri.EscapeDataString(url)));
            Assert.Equal(0, site.Sql("select * from MT_Propic where proid=@id", ("@id", id)).Rows.Count);
            Assert.NotEqual(Png, Bytes(admin, url));
        }

        [Fact]
        public void ProductIsChanged()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            int cls = NewClass(admin, "改类" + tag, 0), brand = NewBrand("改牌" + tag), brand2 = NewBrand("新牌" + tag);
            int id = AddProduct(admin, "改" + tag, cls, brand);

            string modi = admin.GetText("admin/Pro/Pro_Modi.aspx?id=" + id + "&classid=" + cls);
            Assert.Contains("value=\"改" + tag + "\"", modi);
            // checkstatus is set to null in the fields, which SaveProduct adds to its form. The
            // saved row must then show status 0, and the brand and name must come from the posted
            // values.
            string text = SaveProduct(admin, id, cls, modi, "新名" + tag, new Dictionary<string, string>
            {
                ["brandnameList"] = brand2.ToString(), ["price"] = "88.5", ["checkhot"] = "on", ["checkstatus"] = null,
            });
            Assert.Contains("alert('修改商品信息成功!返回商品列表! ')", text);
            DataRow row = site.Sql("select pro_type,pro_price,ishot,status,bandID,pro_brandName from MT_Pro where pro_id=@id", ("@id", id)).Rows[0];
            Assert.Equal("新名" + tag, row["pro_type"]);
            Assert.Equal(88.5m, Convert.ToDecimal(row["pro_price"]));
            Assert.Equal(1, Convert.ToInt32(row["ishot"]));
            Assert.Equal(0, Convert.ToInt32(row["status"]));
            Assert.Equal("新牌" + tag, row["pro_brandName"]);
            Assert.Contains("新名" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx"));
            // The edit page must show the sum of 5 that AddProduct posted.
            Assert.Contains("<input type=\"text\" value=\"5\" name=\"sum\" id=\"sum\" onblur=\"this.value=this.value.replace(/[^0-9]/g,&#39;&#39;)\" />", admin.GetText("admin/Pro/Pro_Modi.aspx?id=" + id + "&classid=" + cls));
        }

        [Fact]
        public void FlagsToggleOneByOneAndInBulk()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            int cls = NewClass(admin, "旗类" + tag, 0), brand = NewBrand("旗牌" + tag);
            int a = AddProduct(admin, "旗甲" + tag, cls, brand), b = AddProduct(admin, "旗乙" + tag, cls, brand);

            // Each link changes one flag of a. action=0 on id clears flag, hotid and isid with
            // action=1 set ishot and isRecomm, and statusid with action=0 clears status. In Flags'
            // order this gives "0,1,1,0".
            foreach (string link in new[] { "id={0}&action=0", "hotid={0}&action=1", "isid={0}&action=1", "statusid={0}&action=0" })
            {
                Assert.Equal(HttpStatusCode.Redirect, WithReferrer(admin, "admin/Pro/Pro_Manage.aspx?" + string.Format(link, a)).StatusCode);
            }
            Assert.Equal("0,1,1,0", Flags(a));
            // Status=5 must list a, whose flags were changed, and leave out b, which was only
            // added.
            Assert.Contains("旗甲" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx?Status=5&classid=" + cls));
            Assert.DoesNotContain("旗乙" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx?Status=5&classid=" + cls));

            string list = admin.GetText("admin/Pro/Pro_Manage.aspx");
            // valuelist ends with a comma, as the page's own list does. b was only added, so its
            // change to "1,1,0,1" comes from this dndstau=2 post alone.
            var bulk = admin.PostBack("admin/Pro/Pro_Manage.aspx", list, "Btnupdate", new Dictionary<string, string>
            {
                ["valuelist"] = b + ",", ["dndstau"] = "2", ["kindid"] = "0", ["dbStock"] = "0", ["dbStatus"] = "0",
            });
            Assert.Equal(HttpStatusCode.Redirect, bulk.StatusCode);
            Assert.Equal("1,1,0,1", Flags(b));

            // each checked product gets its own flipped status, whatever the order of the checks
            list = admin.GetText("admin/Pro/Pro_Manage.aspx");
            // dndstau=1 flips each product's own status with b listed first. Worked: a "0,1,1,0"
            // becomes "0,1,1,1", and b "1,1,0,1" becomes "1,1,0,0".
            bulk = admin.PostBack("admin/Pro/Pro_Manage.aspx", list, "Btnupdate", new Dictionary<string, string>
            {
                ["valuelist"] = b + "," + a + ",", ["dndstau"] = "1", ["kindid"] = "0", ["dbStock"] = "0", ["dbStatus"] = "0",
            });
            Assert.Equal(HttpStatusCode.Redirect, bulk.StatusCode);
            Assert.Equal("0,1,1,1", Flags(a));
            Assert.Equal("1,1,0,0", Flags(b));

            // and so in the list of products with points
            site.Sql("update MT_Pro set score=10 where pro_id in (@id, " + b + ")", ("@id", a));
            list = admin.GetText("admin/Pro/Pro_Manageso.aspx");
            bulk = admin.PostBack("admin/Pro/Pro_Manageso.aspx", list, "Btnupdate", new Dictionary<string, string>
            {
                ["valuelist"] = b + "," + a + ",", ["dndstau"] = "1", ["kindid"] = "0", ["dbStatus"] = "0",
            });
            Assert.Equal(HttpStatusCode.Redirect, bulk.StatusCode);
            Assert.Equal("0,1,1,0", Flags(a));
            Assert.Equal("1,1,0,1", Flags(b));
        }

        [Fact]
        public void ProductsAreDeletedOneAndSeveralWithTheirPicturesAndComments()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            int cls = NewClass(admin, "删类" + tag, 0), brand = NewBrand("删牌" + tag);
            int a = AddProduct(admin, "删甲" + tag, cls, brand), b = AddProduct(admin, "删乙" + tag, cls, brand), c = AddProduct(admin, "删丙" + tag, cls, brand);
            // a gets a gallery picture and a comment so the delete can be checked to remove rows
            // in all three tables and the file.
            string page = admin.GetText("admin/Pro/Proaddpic.aspx?proid=" + a);
            Upload(admin, "admin/Pro/Proaddpic.aspx?proid=" + a, page, "slupbtn", "slupfile", "a.png", Png);
            string url = (string)site.Sql("select propicUrl from MT_Propic where proid=@id", ("@id", a)).Rows[0][0];
            site.Sql("insert into MT_ProCommen(proid,uid,Commendes,flag) values(@id,0,'x',0)", ("@id", a));

            Assert.Equal(HttpStatusCode.Redirect, WithReferrer(admin, "admin/Pro/Pro_Manage.aspx?delid=" + a + "&action=del").StatusCode);
            Assert.Equal(0, Count("select count(*) from MT_Pro where pro_id=@id", a));
            Assert.Equal(0, Count("select count(*) from MT_Propic where proid=@id", a));
            Assert.Equal(0, Count("select count(*) from MT_ProCommen where proid=@id", a));
            Assert.NotEqual(Png, Bytes(admin, url));

            // a description may show a picture of another site
            int d = site.AddProduct("删丁" + tag, cls, cls, brand);
            site.Sql("update MT_Pro set pro_des='<p><img src=\"http://example.com/a.png\" /></p>' where pro_id=@id", ("@id", d));
            Assert.Equal(HttpStatusCode.Redirect, WithReferrer(admin, "admin/Pro/Pro_Manage.aspx?delid=" + d + "&action=del").StatusCode);
            Assert.Equal(0, Count("select count(*) from MT_Pro where pro_id=@id", d));

            string list = admin.GetText("admin/Pro/Pro_Manage.aspx");
            // delBtn deletes every id in valuelist, here b and c together.
            var bulk = admin.PostBack("admin/Pro/Pro_Manage.aspx", list, "delBtn", new Dictionary<string, string>
            {
                ["valuelist"] = b + "," + c + ",", ["kindid"] = "0", ["dbStock"] = "0", ["dbStatus"] = "0", ["dndstau"] = "0",
            });
            Assert.Equal(HttpStatusCode.Redirect, bulk.StatusCode);
            Assert.Equal(0, Count("select count(*) from MT_Pro where pro_id in (@id, " + c + ")", b));
            Assert.DoesNotContain("删丙" + tag, admin.GetText("admin/Pro/Pro_Manage.aspx"));
        }

        [Fact]
        public void ClassesAreAddedNestedReorderedAndDeleted()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            // The same add page is posted once for each name, each time with parent 0.
            string add = admin.GetText("admin/Class/Channel_Class_Add.aspx?channelID=5");
            foreach (string name in new[] { "甲" + tag, "乙" + tag, "丙" + tag })
            {
                string added = Text(admin.PostBack("admin/Class/Channel_Class_Add.aspx?channelID=5", add, "ClassAddBtn",
                    new Dictionary<string, string> { ["ClassName_Text"] = name, ["ParentID_List"] = "0" }));
                Assert.Contains("添加类别成功！", added);
            }
            int a = ClassId("甲" + tag), b = ClassId("乙" + tag), c = ClassId("丙" + tag);
            Assert.Contains("乙" + tag, admin.GetText("admin/Class/Pro_Class.aspx"));
            Assert.Contains($"<a href='Channel_Class_Modify.aspx?Class_ID={b}' title='修改类别名称和描述'>修改分类</a>", admin.GetText("admin/Class/Pro_Class.aspx"));
            Assert.Contains("value=\"乙" + tag + "\"", admin.GetText("admin/Class/Channel_Class_Modify.aspx?Class_ID=" + b));

            // dragClassUpdate answers "1" when it moves b and c under a. Moving a under its own
            // child b answers "2", and the next check shows b still under a (name 'a|b').
            Assert.Equal("1", admin.GetText($"admin/dragClassUpdate.ashx?Class_ID={b}&Parent_ID={a}&Channel_ID=5"));
            Assert.Equal("1", admin.GetText($"admin/dragClassUpdate.ashx?Class_ID={c}&Parent_ID={a}&Channel_ID=5"));
            Assert.Equal("2", admin.GetText($"admin/dragClassUpdate.ashx?Class_ID={a}&Parent_ID={b}&Channel_ID=5"));
            Assert.Contains($"id='{b}'  name='{a}|{b}'", admin.GetText("admin/Class/Pro_Class.aspx"));
            // The option list shows b then c as children of a, each marked with ┝.
            Assert.Contains($",　┝乙{tag}|{b},　┝丙{tag}|{c}", admin.GetText("admin/Class_Active_Option.ashx?channelId=5"));
            // Dropping b again onto the same parent moves it after c.
            Assert.Equal("1", admin.GetText($"admin/dragClassUpdate.ashx?Class_ID={b}&Parent_ID={a}&Channel_ID=5"));
            Assert.Contains($",　┝丙{tag}|{c},　┝乙{tag}|{b}", admin.GetText("admin/Class_Active_Option.ashx?channelId=5"));

            int product = site.AddProduct("甲品" + tag, a, a);
            // a has children (and a product), so its delete is refused and both the class and the
            // product stay.
            Assert.Contains("对不起！该分类下有子分类，不能删除，删除失败！", admin.GetText($"admin/Class/Pro_Class.aspx?Class_ID={a}&action=del"));
            Assert.Equal(1, Count("select count(*) from MT_Proclass where Class_ID=@id", a));
            Assert.Equal(1, Count("select count(*) from MT_Pro where pro_id=@id", product));
            // b has no children, and deleting it removes it from MT_Proclass and from the class
            // page.
            admin.GetText($"admin/Class/Pro_Class.aspx?Class_ID={b}&action=del");
            Assert.Equal(0, Count("select count(*) from MT_Proclass where Class_ID=@id", b));
            Assert.DoesNotContain("乙" + tag, admin.GetText("admin/Class/Pro_Class.aspx"));
        }

        [Fact]
        public void BrandsAreAddedWithAPictureListedRecommendedAndDeleted()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            string page = admin.GetText("admin/band/addBand.aspx");
            // A brand with a picture is added through the multipart form, and the answer scripts a
            // return to brandList.aspx.
            string text = Upload(admin, "admin/band/addBand.aspx", page, "ClassAddBtn", "FileUpload2", "b.png", Png,
                new Dictionary<string, string> { ["ID_Text"] = "品" + tag, ["ClassDes_Text"] = "说明" });
            Assert.Contains("alert('添加品牌成功！');location.href='brandList.aspx';", text);
            DataRow row = site.Sql("select ID,picUrl from MT_band where bandName=@n", ("@n", "品" + tag)).Rows[0];
            // Brand pictures are stored as paths without a leading slash (Images/ba<digits>.png),
            // and the list shows them with a ../../ prefix.
            Assert.Matches("^Images/ba\\d+\\.png$", (string)row["picUrl"]);
            Assert.Equal(Png, Bytes(admin, (string)row["picUrl"]));

            string list = admin.GetText("admin/band/brandList.aspx?keyword=" + Uri.EscapeDataString("品" + tag));
            Assert.Contains("品" + tag, list);
            Assert.Contains("../../" + row["picUrl"], list);
            // flag=<ID> marks the brand as recommended, and the list then shows it as 推荐.
            Assert.Contains("推荐</font>", admin.GetText("admin/band/brandList.aspx?flag=" + row["ID"] + "&keyword=" + Uri.EscapeDataString("品" + tag)));

            // A second add with the same name, even without a file, is refused, and only one row
            // keeps that name.
            text = Text(admin.PostBack("admin/band/addBand.aspx", page, "ClassAddBtn", new Dictionary<string, string> { ["ID_Text"] = "品" + tag }));
            Assert.Contains("alert('品牌名称重复！添加品牌失败！')", text);
            Assert.Equal(1, Count("select count(*) from MT_band where bandName=@id", "品" + tag));

            NewBrand("他牌" + tag);
            string edit = admin.GetText("admin/band/addBand.aspx?channelID=" + row["ID"]);
            // Renaming the brand to another brand's name is refused, so its picUrl and picture
            // file must stay unchanged despite the new upload.
            text = Upload(admin, "admin/band/addBand.aspx?channelID=" + row["ID"], edit, "ClassAddBtn", "FileUpload2", "c.png", Png,
                new Dictionary<string, string> { ["ID_Text"] = "他牌" + tag, ["ClassDes_Text"] = "说明" });
            Assert.Contains("alert('品牌名称重复！修改品牌失败！')", text);
            Assert.Equal(row["picUrl"], site.Sql("select picUrl from MT_band where ID=@id", ("@id", row["ID"])).Rows[0][0]);
            Assert.Equal(Png, Bytes(admin, (string)row["picUrl"]));

            // delid removes the brand from the list and its picture from the served files.
            Assert.DoesNotContain("品" + tag, admin.GetText("admin/band/brandList.aspx?delid=" + row["ID"]));
            Assert.NotEqual(Png, Bytes(admin, (string)row["picUrl"]));
        }

        [Fact]
        public void ProductTypeIsDefinedWithSpecificationsAndAttributes()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            string spec = admin.GetText("admin/Pro/addspec.aspx");
            // An empty ad_name is refused with the required-value message.
            string text = Text(admin.PostBack("admin/Pro/addspec.aspx", spec, "AdAddBtn", new Dictionary<string, string> { ["ad_name"] = "", ["txtspace"] = "红" }));
            Assert.Contains("提示！添加规格失败，必须值未填写！", text);
            foreach (string name in new[] { "色" + tag, "码" + tag })
            {
                text = Text(admin.PostBack("admin/Pro/addspec.aspx", spec, "AdAddBtn", new Dictionary<string, string> { ["ad_name"] = name, ["txtspace"] = "红,蓝," }));
                Assert.Contains("alert('添加规格成功！')", text);
            }
            // Count reads the first cell, so here it returns each specification's id, not a count.
            int color = Count("select id from MT_standard where standardname=@id", "色" + tag), size = Count("select id from MT_standard where standardname=@id", "码" + tag);
            Assert.Contains("色" + tag, admin.GetText("admin/Pro/speclist.aspx"));
            text = Text(admin.PostBack("admin/Pro/addspec.aspx", spec, "AdAddBtn", new Dictionary<string, string> { ["ad_name"] = "删" + tag, ["txtspace"] = "x," }));
            string deleted = admin.GetText("admin/Pro/speclist.aspx?actionDel=del&spaceid=" + Count("select id from MT_standard where standardname=@id", "删" + tag));
            Assert.DoesNotContain("删" + tag, deleted);
            Assert.Contains("色" + tag, deleted);

            // Values posted as "S,M,L," are stored without the trailing comma.
            string modify = admin.GetText("admin/Pro/space_Modify.aspx?spaceid=" + size);
            Assert.Contains("alert('修改规格成功！')", Text(admin.PostBack("admin/Pro/space_Modify.aspx?spaceid=" + size, modify, "AdAddBtn",
                new Dictionary<string, string> { ["txtspace"] = "S,M,L," })));
            Assert.Equal("S,M,L", site.Sql("select standardtyoe from MT_standard where id=@id", ("@id", size)).Rows[0][0]);

            // no page adds a type row (ProType_Modify only changes one), so the test starts from a bare row
            int type = Count("insert into MT_type(typename,standardid,attributes) values(@id,'','');select @@identity", "型" + tag);
            string form = admin.GetText("admin/Pro/ProType_Modify.aspx?tid=" + type);
            // The type form takes a name and a note, the ids of the chosen specifications
            // (comma-terminated) and one attribute. The attribute's values end in "|", which the
            // MT_butes row must not keep.
            text = Text(admin.PostBack("admin/Pro/ProType_Modify.aspx?tid=" + type, form, "btncun", new Dictionary<string, string>
            {
                ["required"] = "装" + tag, ["requireds"] = "衣", ["valuelist"] = color + "," + size + ",",
                ["ckx_id"] = "款" + tag, ["valuscobx"] = "0,", ["hiddes"] = "长袖,短袖|",
            }));
            Assert.Contains("alert('修改商品类型成功！ ')", text);
            Assert.Contains("checked='checked'", admin.GetText("admin/Pro/ProType_Modify.aspx?tid=" + type));
            string types = admin.GetText("admin/Pro/Pro_Type.aspx");
            // Pro_Type lists the type as name(note), followed by its specification names joined by
            // commas.
            Assert.Contains($"装{tag}(衣)", types);
            Assert.Contains($"色{tag},码{tag}", types);
            Assert.Contains("款" + tag, types);
            Assert.Equal("长袖,短袖", site.Sql("select butesdes from MT_butes where typeid=@id", ("@id", type)).Rows[0][0]);
        }

        [Fact]
        public void CommentIsApprovedAndDeleted()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            // The comment starts unapproved (flag 0), and @@identity returns its id.
            int id = Count("insert into MT_ProCommen(proid,uid,Commendes,flag) values(0,0,@id,0);select @@identity", "评" + tag);
            string page = admin.GetText("admin/Pro/ProCommen.aspx");
            // The postback target of the comment's row is taken from the first __doPostBack after
            // its text cell.
            Match row = Regex.Match(page, "<td>评" + tag + "</td>.*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline);
            Assert.True(row.Success, page);
            string text = Text(admin.PostBack("admin/Pro/ProCommen.aspx", page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = row.Groups[1].Value }));
            // After the postback the same table row must show 已审核 before the row ends, and flag
            // must become 1.
            Assert.Matches("(?s)<td>评" + tag + "</td>(?:(?!</tr>).)*>已审核</a>", text);
            Assert.Equal(1, Count("select flag from MT_ProCommen where id=@id", id));

            Assert.Equal(HttpStatusCode.Redirect, WithReferrer(admin, "admin/Pro/ProCommen.aspx?delid=" + id + "&action=del").StatusCode);
            Assert.Equal(0, Count("select count(*) from MT_ProCommen where id=@id", id));
        }

        [Fact]
        public void ProductWithoutNameClassOrDescriptionIsRefused()
        {
            Browser admin = site.Admin();
            string tag = Site.Unique();
            int cls = NewClass(admin, "拒类" + tag, 0);
            string page = ChooseClass(admin, cls);
            var fields = new Dictionary<string, string> { ["kind"] = cls.ToString(), ["brandnameList"] = "0", ["dbStock"] = "1", ["types"] = "0", ["type"] = "", ["FCKeditor1"] = "说明" };
            // A blank name is stopped by RequiredFieldValidator2 before any save.
            Assert.Contains("<span id=\"RequiredFieldValidator2\" style=\"color:Red;\">请输入商品名称！", Text(admin.PostBack("admin/Pro/Pro_Add.aspx", page, "addBtn", fields)));
            fields["type"] = "拒" + tag;
            fields["FCKeditor1"] = "";
            Assert.Contains("对不起！请输入商品描述内容！", Text(admin.PostBack("admin/Pro/Pro_Add.aspx", page, "addBtn", fields)));
            string blank = admin.GetText("admin/Pro/Pro_Add.aspx");
            // A fresh page posted with kind 0 is refused for missing class, and none of the three
            // posts may leave a row.
            Assert.Contains("对不起！请选择商品的所属类别！", Text(admin.PostBack("admin/Pro/Pro_Add.aspx", blank, "addBtn",
                new Dictionary<string, string> { ["kind"] = "0", ["brandnameList"] = "0", ["dbStock"] = "1", ["type"] = "拒" + tag, ["FCKeditor1"] = "说明" })));
            Assert.Equal(0, Count("select count(*) from MT_Pro where pro_type=@id", "拒" + tag));
        }

        private static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        /// <summary>
        /// Returns the first cell of the first row as an int, whether a count or an id. It fails if
        /// the query returns no rows.
        /// </summary>
        private int Count(string sql, object id) => Convert.ToInt32(site.Sql(sql, ("@id", id)).Rows[0][0]);

        private int ClassId(string name) => Count("select Class_ID from MT_Proclass where Class_Name=@id", name);

        /// <summary>
        /// Joins flag, ishot, isRecomm and status in that order, e.g. "1,0,0,1".
        /// </summary>
        private string Flags(int id) => string.Join(",", site.Sql("select flag,ishot,isRecomm,status from MT_Pro where pro_id=@id", ("@id", id)).Rows[0].ItemArray);

        /// <summary>A product class (a class of the product channel 5), put under parent through dragClassUpdate.ashx, which lays out the tree.</summary>
        private int NewClass(Browser admin, string name, int parent)
        {
            // The row starts at the top level of channel 5 with depth 1, and the handler then
            // moves it under parent. Parent 0 leaves it at the top level.
            int id = Count("insert into Class(Class_Name,Class_Des,Parent_ID,Channel_ID,Class_Order,Class_Depth,Class_Path) values(@id,'',0,5,0,1,'');select @@identity", name);
            Assert.Equal("1", admin.GetText($"admin/dragClassUpdate.ashx?Class_ID={id}&Parent_ID={parent}&Channel_ID=5"));
            return id;
        }

        /// <summary>
        /// The leading '/' of site-root urls such as /UpFile/... is dropped, so they are requested
        /// like the relative Images/... paths.
        /// </summary>
        private static byte[] Bytes(Browser admin, string url) => admin.Get(url.TrimStart('/')).Content.ReadAsByteArrayAsync().Result;

        private int NewBrand(string name) => Count("insert into MT_band(bandName,picUrl,banddes) values(@id,'','');select @@identity", name);

        /// <summary>Pro_Add after choosing the class (its list posts back and shows the class's type).</summary>
        private static string ChooseClass(Browser admin, int cls)
        {
            string page = admin.GetText("admin/Pro/Pro_Add.aspx");
            // The class list is posted with __EVENTTARGET kind and no button, which only reloads
            // the form for that class.
            return Text(admin.PostBack("admin/Pro/Pro_Add.aspx", page, null, new Dictionary<string, string>
            {
                ["__EVENTTARGET"] = "kind", ["kind"] = cls.ToString(), ["brandnameList"] = "0", ["dbStock"] = "1",
            }));
        }

        private int AddProduct(Browser admin, string name, int cls, int brand)
        {
            // Posts the page returned by ChooseClass, so the form carries that class's state.
            // pinclass in the answer repeats the class and brand.
            string text = Text(admin.PostBack("admin/Pro/Pro_Add.aspx", ChooseClass(admin, cls), "addBtn", new Dictionary<string, string>
            {
                ["kind"] = cls.ToString(), ["brandnameList"] = brand.ToString(), ["dbStock"] = "1", ["types"] = "0", ["type"] = name,
                ["price"] = "120", ["vipprice"] = "100", ["sum"] = "5", ["FCKeditor1"] = "<p>说明</p>", ["checkstatus"] = "on",
            }));
            Assert.Contains($"alert('添加商品信息成功! ');location.href='Pro_Add.aspx?pinclass={cls},{brand}';", text);
            // The new id is found by the unique name, because the answer only scripts a redirect.
            return Count("select pro_id from MT_Pro where pro_type=@id", name);
        }

        private static string SaveProduct(Browser admin, int id, int cls, string page, string name, Dictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>
            {
                ["kind"] = cls.ToString(),
                ["brandnameList"] = Regex.Match(page, "name=\"brandnameList\".*?<option selected=\"selected\" value=\"(\\d+)\"", RegexOptions.Singleline).Groups[1].Value,
                ["dbStock"] = "1", ["type"] = name, ["FCKeditor1"] = "<p>说明</p>",
            };
            // Caller fields replace these defaults key by key.
            foreach (var field in fields)
            {
                form[field.Key] = field.Value;
            }
            return Text(admin.PostBack("admin/Pro/Pro_Modi.aspx?id=" + id + "&classid=" + cls, page, "addBtn", form));
        }

        private HttpResponseMessage WithReferrer(Browser admin, string path)
        {
            // This client shares the admin's cookies but follows no redirects, so the caller can
            // assert the redirect itself. The Referer is the requested url.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = admin.Cookies, AllowAutoRedirect = false }) { BaseAddress = site.BaseAddress };
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            request.Headers.Referrer = new Uri(site.BaseAddress, path);
            return client.SendAsync(request).Result;
        }

        /// <summary>Posts the page's form back as multipart/form-data with a file in the named file field.</summary>
        private string Upload(Browser admin, string path, string page, string button, string fileField, string fileName, byte[] file, Dictionary<string, string> fields = null)
        {
            var content = new MultipartFormDataContent();
            var form = new Dictionary<string, string>();
            // Copies hidden inputs such as the page state, decoding their HTML. The name and value
            // are read only from double-quoted attributes, and a missing one becomes empty.
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                form[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (var field in fields ?? new Dictionary<string, string>())
            {
                form[field.Key] = field.Value;
            }
            // Including the button's name in the post makes WebForms raise that button's click.
            form[button] = "x";
            foreach (var field in form)
            {
                content.Add(new StringContent(field.Value), field.Key);
            }
            // The file part goes last, under the file field's name with the given file name.
            content.Add(new ByteArrayContent(file), fileField, fileName);
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = admin.Cookies, AllowAutoRedirect = false }) { BaseAddress = site.BaseAddress };
            return client.PostAsync(path, content).Result.Content.ReadAsStringAsync().Result;
        }
    }
}
