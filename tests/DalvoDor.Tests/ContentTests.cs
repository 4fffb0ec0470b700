/*
 * Drives the site's admin pages for channels, classes, articles, templates, about pages, notices,
 * links, ads and messages through HTTP sessions, then checks each outcome in both the returned
 * HTML and the database through site.Sql. Each test gets a logged-in Browser from site.Admin() and
 * uses Site.Unique names so its rows can be found again by name. It posts forms with Submit or
 * clicks row buttons with Click, then reads ids and row counts back with Count. Where no admin
 * page creates the data, such as slide pictures or member messages, rows are inserted directly by
 * SQL. The class sits in the xUnit collection "site", whose tests are not run in parallel with one
 * another.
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
    /// <summary>The admin screens for the site's content: channels, classes and articles, about pages, notices, links, ads and messages.</summary>
    [Collection("site")]
    public class ContentTests
    {
        /// <summary>The names of the controls of the pages that use admin/images/Admin.master.</summary>
        private const string M = "ctl00$ContentPlaceHolder1$";

        /// <summary>
        /// The shared Site, given by xUnit through the constructor. It supplies the sessions, the
        /// base address and the SQL access used by every test.
        /// </summary>
        private readonly Site site;

        public ContentTests(Site site) => this.site = site;

        /// <summary>Opens the page and posts its form back with the button's name (or __EVENTTARGET) and the fields.</summary>
        private static string Submit(Browser browser, string path, string button, params (string, string)[] fields)
        {
            // The page is fetched first and its text is handed to PostBack along with the fields,
            // so the post is built from the form as it is currently rendered.
            string page = browser.GetText(path);
            // ToDictionary throws on a repeated field name, so each field may be given only once.
            // A null value is allowed and is passed on as is; the ad test uses this to clear a
            // checkbox.
            return new HttpResponseMessageAndText(browser.PostBack(path, page, button, fields.ToDictionary(f => f.Item1, f => f.Item2))).Text;
        }

        /// <summary>Clicks the LinkButton whose id ends with button in the table row of the page that shows text.</summary>
        private static string Click(Browser browser, string path, string text, string button)
        {
            string page = browser.GetText(path);
            // Splitting on "<tr>" also keeps the text before the first row as one piece. Single
            // throws unless exactly one piece contains text, so text must be unique on the page.
            // For example, the slide test passes name + "two.jpg" so that the row for "one" is not
            // matched.
            string row = page.Split("<tr>").Single(r => r.Contains(text));
            // Matches the HTML-encoded __doPostBack('...') call and captures the full control name
            // ending in "$" + button, for example ...$ctl03$delBtn. [^&]* stops the capture at the
            // encoded closing quote.
            string target = Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + button + ")&#39;").Groups[1].Value;
            // No button is named. Instead __EVENTTARGET carries the captured control name, which
            // is the form a LinkButton postback takes.
            return new HttpResponseMessageAndText(browser.PostBack(path, page, null, new Dictionary<string, string> { ["__EVENTTARGET"] = target })).Text;
        }

        /// <summary>
        /// Returns the first column of the first row as an int. It is used both for count(*) and
        /// for reading back a single id. It throws if the query returns no rows, and also on a NULL
        /// value, such as max() gives over no rows.
        /// </summary>
        private int Count(string sql, params (string, object)[] parameters) => Convert.ToInt32(site.Sql(sql, parameters).Rows[0][0]);

        [Fact]
        public void ChannelIsCreatedShownInTheMenuAndDeletedWithItsFolder()
        {
            // The unique channel name and folder let this test's channel be found again, and
            // checked as gone, without clashing with earlier runs.
            Browser admin = site.Admin();
            string name = Site.Unique("频道"), folder = Site.Unique("ch");
            string added = Submit(admin, "admin/InforChannel/ChannelAnd.aspx", M + "submit",
                (M + "txtName", name), (M + "txtFolder", folder), (M + "bz", "文章"), (M + "rblType", "0"));
            // A successful add answers with an alert and a redirect script rather than a page.
            Assert.Contains("alert('添加频道成功');location.href='ChannelManage.aspx';", added);
            int id = Count("select MT_ID from MT_InforChannel where MT_Name=@n", ("@n", name));
            // The new channel is expected to get its own folder under the web project's Channel
            // directory, named after txtFolder.
            string channelDir = Path.Combine(Site.Root, "DalvoDor.Web/src/Dalvodor/Web/Channel", folder);
            Assert.True(File.Exists(Path.Combine(channelDir, "list.aspx")));

            string menu = admin.GetText("admin/ManageCenter.aspx");
            Assert.Contains(name, menu);
            // The closing quote is part of the expected text, so an id of 3 cannot pass by
            // matching the link for channel 30.
            Assert.Contains("Article/Add_Article.aspx?channelID=" + id + "'", menu);
            Assert.Contains("Class/Channel_Class_Add.aspx?channelID=" + id + "'", menu);

            // Deletes the channel through the delBtn link in the row that shows its unique name.
            // The checks below require the row, the folder and the menu entry all to be gone.
            string deleted = Click(admin, "admin/InforChannel/ChannelManage.aspx", name, "delBtn");
            Assert.Contains("alert('删除成功')", deleted);
            Assert.Equal(0, Count("select count(*) from MT_InforChannel where MT_ID=@id", ("@id", id)));
            Assert.False(Directory.Exists(channelDir));
            Assert.DoesNotContain(name, admin.GetText("admin/ManageCenter.aspx"));
        }

        [Fact]
        public void ChannelFolderMustBeNewAndInsideTheChannelFolder()
        {
            Browser admin = site.Admin();
            string name = Site.Unique("频道");
            // "news" is a channel folder that already exists; the article test requests
            // Channel/news/news1.ashx. Reusing it must be refused.
            Assert.Contains("alert('文件夹名称已经存在！');", Submit(admin, "admin/InforChannel/ChannelAnd.aspx", M + "submit",
                (M + "txtName", name), (M + "txtFolder", "news"), (M + "rblType", "0")));
            // A folder of "../" + name would sit outside the channel directory, so it must be
            // refused as an incorrect folder name.
            Assert.Contains("alert('文件夹名称不正确！');", Submit(admin, "admin/InforChannel/ChannelAnd.aspx", M + "submit",
                (M + "txtName", name), (M + "txtFolder", "../" + name), (M + "rblType", "0")));
            // Neither refused attempt may leave a channel row behind.
            Assert.Equal(0, Count("select count(*) from MT_InforChannel where MT_Name=@n", ("@n", name)));
        }

        [Fact]
        public void ArticleIsAddedToAClassListedChangedAndDeleted()
        {
            Browser admin = site.Admin();
            string className = Site.Unique("类别"), title = Site.Unique("新闻"), newTitle = Site.Unique("新闻");
            // ParentID_List 0 makes the class top-level within channel 3, the channel this test
            // adds articles to.
            Assert.Contains("alert('添加类别成功！');location.href='Channel_Class_Manage.aspx?channelID=3';",
                Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=3", "ClassAddBtn", ("ClassName_Text", className), ("ParentID_List", "0"), ("ClassDes_Text", "")));
            // The id is kept as a string because it is used only in form fields and URLs.
            string classId = Count("select Class_ID from Class where Class_Name=@n and Channel_ID=3", ("@n", className)).ToString();
            Assert.Contains(className, admin.GetText("admin/Class/Channel_Class_Manage.aspx?channelID=3"));

            // stateNow_lable is posted as "on", the value a checked checkbox sends.
            Assert.Contains("alert('恭喜！ 添加新闻信息成功!转到新闻列表');location.href='Article_Manage.aspx?channelID=3';",
                Submit(admin, "admin/Article/Add_Article.aspx?channelID=3", "addArtBtn", ("channelId_droplist", "3"), ("classId_droplist", classId),
                    ("title_text", title), ("artDes_text", "简介"), ("FCKeditor1", "<p>内容</p>"), ("stateNow_lable", "on")));
            int id = Count("select articleID from MT_Article where title=@t and classID=@c", ("@t", title), ("@c", classId));
            Assert.Contains(title, admin.GetText("admin/Article/Article_Manage.aspx?channelID=3&Class_ID=" + classId));
            // the search of the list of all channels goes to the list with the keyword
            var search = new HttpResponseMessageAndText(admin.PostBack("admin/Article/Article_Manage.aspx", admin.GetText("admin/Article/Article_Manage.aspx"), "searchBtn",
                new Dictionary<string, string> { ["keyword"] = title }));
            // The search answers with a redirect. Its Location is resolved against the
            // Article_Manage URL, as a browser would resolve it, and then opened to find the
            // title.
            Assert.Contains(title, admin.GetText(new Uri(new Uri(site.BaseAddress, "admin/Article/Article_Manage.aspx"), search.Location).ToString()));

            Assert.Contains("alert('修改信息成功！');", Submit(admin, $"admin/Article/Article_Modify.aspx?articleId={id}&channelID=3", "modiArtBtn",
                ("channelId_droplist", "3"), ("classId_droplist", classId), ("title_text", newTitle), ("artKeyword_text", "关键字"), ("artDes_text", "简介"), ("FCKeditor1", "<p>新内容</p>")));
            // This request sets the article's onTop flag; the row check below expects it to be
            // true.
            admin.GetText($"admin/Article/Article_Manage.aspx?channelID=3&articleId={id}&action=1&typeId=1");
            // Requests the front news handler once for this article before its row is read. The
            // check below expects hits to be 2 at that point.
            admin.GetText("Channel/news/news1.ashx?id=" + id);
            var row = site.Sql("select title,content,onTop,hits from MT_Article where articleID=@id", ("@id", id)).Rows[0];
            // Compares title, content, onTop and hits in one tuple, so a mismatch in any of the
            // four fails the check.
            Assert.Equal((newTitle, "<p>新内容</p>", true, 2), ((string)row[0], (string)row[1], (bool)row[2], Convert.ToInt32(row[3])));
            Assert.Contains(newTitle, admin.GetText("admin/Article/Article_Manage.aspx?channelID=3"));

            Assert.DoesNotContain(newTitle, admin.GetText($"admin/Article/Article_Manage.aspx?channelID=3&articleId={id}&actionDel=del"));
            Assert.Equal(0, Count("select count(*) from MT_Article where articleID=@id", ("@id", id)));
            // Once the article is deleted, its modify page must report that it cannot read the
            // record.
            Assert.Contains("alert('出现异常！读取信息失败！');", admin.GetText($"admin/Article/Article_Modify.aspx?articleId={id}&channelID=3"));

            // Renames the class before deleting it. The delete check at the next step still works
            // because the new name starts with className.
            Assert.Contains("alert('修改成功!');location.href='Channel_Class_Manage.aspx?channelID=3';",
                Submit(admin, "admin/Class/Channel_Class_Modify.aspx?Class_ID=" + classId, "modiBtn", ("Class_Name", className + "改"), ("Class_Des", "")));
            // className is a prefix of the renamed name, so DoesNotContain also proves the renamed
            // class is gone from the list.
            Assert.DoesNotContain(className, admin.GetText($"admin/Class/Channel_Class_Manage.aspx?Class_ID={classId}&action=del&channelID=3"));
            Assert.Equal(0, Count("select count(*) from Class where Class_ID=@id", ("@id", classId)));
        }

        [Fact]
        public void ArticleSearchKeepsItsKeywordOnTheNextPage()
        {
            Browser admin = site.Admin();
            string keyword = Site.Unique("搜索");
            // The i.ToString("00") format gives 21 titles, keyword00 through keyword20, which is
            // one more than needs a second page here.
            for (int i = 0; i < 21; i++)
            {
                site.Sql("insert into MT_Article(channelID,classID,title,content) values(3,0,@t,'')", ("@t", keyword + i.ToString("00")));
            }
            // One extra article without the keyword is added, so the second page counts 21 records
            // only if the keyword filter is still applied; without it the count would be 22.
            site.Sql("insert into MT_Article(channelID,classID,title,content) values(3,0,@t,'')", ("@t", Site.Unique("其他")));
            string first = admin.GetText("admin/Article/Article_Manage.aspx?channelID=3&keyword=" + Uri.EscapeDataString(keyword));
            // The href of the 下一页 link is HTML-encoded in the page, so it is decoded, turning
            // &amp; into &, before being requested.
            string next = WebUtility.HtmlDecode(Regex.Match(first, "<a href=\"([^\"]*)\">下一页</a>").Groups[1].Value);
            string second = admin.GetText("admin/Article/" + next);
            // A count of 21 proves that the keyword was carried into the next-page link.
            Assert.Contains("共 21 条记录", second);
            Assert.Contains(keyword + "00", second);
        }

        [Fact]
        public void ArticlePicturesPageWritesItsNamesAsText()
        {
            Browser admin = site.Admin();
            // The folder name holds an apostrophe and a space, so the page has to escape it where
            // it writes it into script.
            string pictures = admin.GetText("admin/Article/Article_Pic.aspx?_pathFront=" + Uri.EscapeDataString("a'b c"));
            Assert.Contains("deltrue('a\\u0027b c')", pictures);
            Assert.DoesNotContain("a'b c", pictures);
            // The file name carries "<", which must show HTML-encoded in the error message.
            Assert.Contains("删除a&lt;b.jpg文件时出错", admin.GetText("admin/Article/Article_Pic.aspx?_pathFront=news&id=" + Uri.EscapeDataString("a<b.jpg")));
        }

        [Fact]
        public void ChannelTemplateIsAddedListedAndChanged()
        {
            Browser admin = site.Admin();
            string content = Site.Unique("<p>模板") + "</p>";
            Assert.Contains("alert('添加频道模板成功');location.href='ChannelTemplates.aspx?id=3';", Submit(admin, "admin/InforChannel/CTAdd.aspx?channelID=3", M + "submit",
                (M + "ddlChannelName", "3"), (M + "ddlType", "1"), (M + "txtContent", content)));
            // max(MT_ID) picks the newest template of channel 3, which is the one just added,
            // since tests in this collection do not run in parallel.
            int id = Count("select max(MT_ID) from MT_ChannelTemplates where ChannelID=3");
            string list = admin.GetText("admin/InforChannel/ChannelTemplates.aspx?id=3");
            // Matches the exact markup of the row, including the newline and the indentation
            // between cells; the third cell shows the type posted, 1.
            Assert.Contains($"<tr><td>{id}</td><td>3</td>\n          <td>1</td>", list);
            Assert.Contains($"<a href=\"CTAdd.aspx?id={id}&amp;channelID=3\">", list);

            // The same CTAdd page given an id edits that template instead of adding one, changing
            // its type to 2.
            Assert.Contains("alert('修改频道模板成功');location.href='ChannelTemplates.aspx?id=3';", Submit(admin, $"admin/InforChannel/CTAdd.aspx?id={id}&channelID=3", M + "submit",
                (M + "ddlChannelName", "3"), (M + "ddlType", "2"), (M + "txtContent", content)));
            Assert.Contains($"<tr><td>{id}</td><td>3</td>\n          <td>2</td>", admin.GetText("admin/InforChannel/ChannelTemplates.aspx?id=3"));
        }

        [Fact]
        public void ClassWithSubclassesIsKeptAndIsNotOfferedItsOwnSubclassToMoveUnder()
        {
            Browser admin = site.Admin();
            string parent = Site.Unique("父类"), child = Site.Unique("子类");
            // The parent is created top-level in channel 4, and the child is then created under
            // it.
            Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=4", "ClassAddBtn", ("ClassName_Text", parent), ("ParentID_List", "0"), ("ClassDes_Text", ""));
            string parentId = Count("select Class_ID from Class where Class_Name=@n", ("@n", parent)).ToString();
            Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=4", "ClassAddBtn", ("ClassName_Text", child), ("ParentID_List", parentId), ("ClassDes_Text", ""));
            // The child is looked up by both its name and its parent, so it is only found if it
            // was stored under that parent.
            string childId = Count("select Class_ID from Class where Class_Name=@n and Parent_ID=@p", ("@n", child), ("@p", parentId)).ToString();

            // Deleting a class that has subclasses must be refused and must leave its row in
            // place.
            Assert.Contains("alert('对不起！不能删除，删除失败！');", admin.GetText($"admin/Class/Channel_Class_Manage.aspx?Class_ID={parentId}&action=del&channelID=4"));
            Assert.Equal(1, Count("select count(*) from Class where Class_ID=@id", ("@id", parentId)));
            // The move page must offer the top level (value 0) but not the class's own child,
            // since moving a class under its own child is not allowed.
            string change = admin.GetText($"admin/Class/Channel_Class_Change.aspx?Class_ID={parentId}&channelID=4");
            Assert.Contains("<option value=\"0\">", change);
            Assert.DoesNotContain($"<option value=\"{childId}\">", change);

            // a product class (channel 5) with a subclass is kept, and so are its products
            Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=5", "ClassAddBtn", ("ClassName_Text", parent + "品"), ("ParentID_List", "0"), ("ClassDes_Text", ""));
            // In channel 5 a product is then added under the parent class, so the refused delete
            // is also checked to keep that product.
            int proParent = Count("select Class_ID from Class where Class_Name=@n", ("@n", parent + "品"));
            Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=5", "ClassAddBtn", ("ClassName_Text", child + "品"), ("ParentID_List", proParent.ToString()), ("ClassDes_Text", ""));
            int product = site.AddProduct(Site.Unique("品"), proParent, proParent);
            Assert.Contains("alert('对不起！不能删除，删除失败！');", admin.GetText($"admin/Class/Channel_Class_Manage.aspx?Class_ID={proParent}&action=del&channelID=5"));
            Assert.Equal(1, Count("select count(*) from Class where Class_ID=@id", ("@id", proParent)));
            Assert.Equal(1, Count("select count(*) from MT_Pro where pro_id=@id", ("@id", product)));
        }

        [Fact]
        public void AboutClassAndPageAreAdded()
        {
            Browser admin = site.Admin();
            string className = Site.Unique("关于"), page = Site.Unique("页面");
            // Adds a class through the about area, which redirects to the list for channel 6.
            Assert.Contains("alert('添加类别成功！');location.href='aboutclasslist.aspx?channelID=6';",
                Submit(admin, "admin/about/aboutclass.aspx", "ClassAddBtn", ("ClassName_Text", className), ("ParentID_List", "0"), ("ClassDes_Text", "")));
            Assert.Contains(className, admin.GetText("admin/about/aboutclasslist.aspx?channelID=6"));
            string classId = Count("select Class_ID from Class where Class_Name=@n and Channel_ID=6", ("@n", className)).ToString();

            // DBlist carries the class the page is filed under; the list for that class must then
            // show both the page and the class name.
            Assert.Contains("alert('添加成功！');", Submit(admin, "admin/about/addabout.aspx", "actionbtn", ("title", page), ("DBlist", classId), ("content", "<p>我们</p>")));
            string list = admin.GetText("admin/about/abouts.aspx?Class_ID=" + classId);
            Assert.Contains(page, list);
            Assert.Contains(className, list);

            // the class list keeps a product class (channel 5) that has a subclass, and its products
            string proParent = Site.Unique("关于品");
            Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=5", "ClassAddBtn", ("ClassName_Text", proParent), ("ParentID_List", "0"), ("ClassDes_Text", ""));
            int proParentId = Count("select Class_ID from Class where Class_Name=@n", ("@n", proParent));
            Submit(admin, "admin/Class/Channel_Class_Add.aspx?channelID=5", "ClassAddBtn", ("ClassName_Text", proParent + "子"), ("ParentID_List", proParentId.ToString()), ("ClassDes_Text", ""));
            int product = site.AddProduct(Site.Unique("品"), proParentId, proParentId);
            // The about class list refuses the delete with its own message, which differs from the
            // one Channel_Class_Manage gives.
            Assert.Contains("alert('对不起！该分类下有子分类，不能删除，删除失败！');", admin.GetText($"admin/about/aboutclasslist.aspx?Class_ID={proParentId}&action=del&channelID=5"));
            Assert.Equal(1, Count("select count(*) from Class where Class_ID=@id", ("@id", proParentId)));
            Assert.Equal(1, Count("select count(*) from MT_Pro where pro_id=@id", ("@id", product)));
        }

        [Fact]
        public void NoticeIsAddedChangedAndDeleted()
        {
            Browser admin = site.Admin();
            string title = Site.Unique("公告"), newTitle = Site.Unique("公告");
            // Adds a notice, reads its id back by its unique title, then changes it and deletes
            // it.
            Assert.Contains("alert('添加成功！');location.href='Notice_Manage.aspx';", Submit(admin, "admin/Notice/Notice_Add.aspx", "addBtn", ("title", title), ("FCKeditor1", "内容")));
            int id = Count("select MT_ID from MT_Notice where MT_Title=@t", ("@t", title));
            Assert.Contains(title, admin.GetText("admin/Notice/Notice_Manage.aspx"));

            Assert.Contains("alert('修改成功！');", Submit(admin, "admin/Notice/Notice_Modi.aspx?noticId=" + id, "addBtn", ("title", newTitle), ("FCKeditor1", "新内容")));
            Assert.Contains(newTitle, admin.GetText("admin/Notice/Notice_Manage.aspx"));

            // Deleting the notice returns the list page, which must no longer show the title; the
            // row count confirms it.
            Assert.DoesNotContain(newTitle, admin.GetText($"admin/Notice/Notice_Manage.aspx?noticeId={id}&action=del"));
            Assert.Equal(0, Count("select count(*) from MT_Notice where MT_ID=@id", ("@id", id)));
        }

        [Fact]
        public void FriendLinkIsAddedListedAndDeleted()
        {
            Browser admin = site.Admin();
            string name = Site.Unique("友站");
            Assert.Contains("alert('添加成功！');location.href='Link.aspx';",
                Submit(admin, "admin/FriendLink/Link_Add.aspx", "add_btn", ("webname_text", name), ("url_text", "http://friend.example/"), ("order_text", "3")));
            // The id is found only if the name, the URL and the order (posted as "3") were all
            // stored as given.
            int id = Count("select MT_LinkID from MT_Link where MT_WebName=@n and MT_Http='http://friend.example/' and MT_Order=3", ("@n", name));
            Assert.Contains(name, admin.GetText("admin/FriendLink/Link.aspx"));

            // Deleting the link returns the list without it, and the row is checked to be gone.
            Assert.DoesNotContain(name, admin.GetText($"admin/FriendLink/Link.aspx?delid={id}&action=del"));
            Assert.Equal(0, Count("select count(*) from MT_Link where MT_LinkID=@id", ("@id", id)));
        }

        [Fact]
        public void PictureAndTextAdsShowThroughAdShowAndAreChangedAndDeleted()
        {
            Browser admin = site.Admin();
            string text = Site.Unique("文字"), picture = Site.Unique("图片");
            Assert.Contains("alert('添加广告成功！');location.href='ad_Manage.aspx';", Submit(admin, "admin/Ad/Ad_Add.aspx", "AdAddBtn",
                ("ad_name", text), ("ad_content", text + "来买"), ("ad_url", "http://text.example/"), ("ad_isuse", "on")));
            // The picture ad sets isPic together with a path and a size, and these come back in
            // the img tag that Ad_Show writes.
            Submit(admin, "admin/Ad/Ad_Add.aspx", "AdAddBtn", ("ad_name", picture), ("ad_content", picture), ("ad_url", "http://pic.example/"),
                ("isPic", "on"), ("picPath", "AdPic/" + picture + ".jpg"), ("ad_width", "300"), ("ad_height", "80"), ("ad_isuse", "on"));
            int textId = Count("select ad_ID from MT_Ad where ad_Name=@n", ("@n", text)), pictureId = Count("select ad_ID from MT_Ad where ad_Name=@n", ("@n", picture));
            string list = admin.GetText("admin/Ad/ad_Manage.aspx");
            Assert.Contains(text, list);
            Assert.Contains(picture, list);

            // A new browser, separate from the admin session, reads the ads as a visitor would.
            Browser visitor = site.NewBrowser();
            // The expected output is exact, including the three spaces before target.
            Assert.Equal("document.write(\"<a href=http://text.example/   target=_blank>" + text + "来买</a>\")", visitor.GetText("Ad_Show.ashx?Ad=" + textId));
            // The picture path stored without a leading slash is shown with one.
            Assert.Contains("<img src=/AdPic/" + picture + ".jpg width=300 height=80", visitor.GetText("Ad_Show.ashx?Ad=" + pictureId));

            // the enabled ad stays enabled when only its text changes, and is disabled when 启用 is unchecked
            Assert.Contains("alert('修改广告成功！');", Submit(admin, "admin/Ad/Ad_Modify.aspx?id=" + textId, "AdModiBtn", ("ad_content", text + "快来")));
            Assert.Contains(text + "快来</a>", visitor.GetText("Ad_Show.ashx?Ad=" + textId));
            // ad_isuse is given null rather than "on", so the checkbox is posted cleared; Ad_Show
            // then returns an empty body for this ad.
            Assert.Contains("alert('修改广告成功！');", Submit(admin, "admin/Ad/Ad_Modify.aspx?id=" + textId, "AdModiBtn", ("ad_isuse", null)));
            Assert.Equal("", visitor.GetText("Ad_Show.ashx?Ad=" + textId));

            // Once the picture ad is deleted, it is gone from the list, and Ad_Show returns
            // nothing for its id.
            Assert.DoesNotContain(picture, admin.GetText($"admin/Ad/ad_Manage.aspx?delid={pictureId}&action=del"));
            Assert.Equal("", visitor.GetText("Ad_Show.ashx?Ad=" + pictureId));
        }

        [Fact]
        public void SlideAdPicturesShowThroughSlideAdAndGoWithTheirAd()
        {
            Browser admin = site.Admin();
            string name = Site.Unique("轮播");
            // Adds a slide ad, which answers with an alert.
            Assert.Contains("alert('提示：添加成功！');", Submit(admin, "admin/Ad/addads_scroll.aspx", "actionbtn", ("scrollname", name), ("orderno", "2")));
            int id = Count("select id from MT_webscrolladlist where scrollname=@n", ("@n", name));
            // The same page given an id edits the ad instead of adding one, and reports 编辑成功！
            Assert.Contains("编辑成功！", Submit(admin, "admin/Ad/addads_scroll.aspx?id=" + id, "actionbtn", ("scrollname", name + "改")));
            Assert.Contains(name + "改", admin.GetText("admin/Ad/ads_scroll.aspx"));
            // no page of the shop adds the pictures of a slide ad: they are put in here
            foreach (string picture in new[] { "one", "two" })
            {
                // Each picture's path is also used as its title, and both pictures get order 1.
                site.Sql("insert into MT_webadvscroll(adid,adpicpath,adtitle,adurl,adorder) values(@a,@p,@p,'http://slide.example/',1)", ("@a", id), ("@p", "AdPic/" + name + picture + ".jpg"));
            }

            Browser visitor = site.NewBrowser();
            // Expects the pictures as img tags concatenated with no separator, one then two.
            Assert.Equal($"<img src='/AdPic/{name}one.jpg' border='0' /><img src='/AdPic/{name}two.jpg' border='0' />", visitor.GetText("Ad/SlideAd.ashx?adid=" + id));
            // Clicks the delete link in the picture row named by its file, so only that picture
            // goes and the other still shows.
            Assert.DoesNotContain(name + "two", Click(admin, "admin/Ad/ads_index_scroll.aspx?adid=" + id, name + "two.jpg", "deloptionbtn"));
            Assert.Equal($"<img src='/AdPic/{name}one.jpg' border='0' />", visitor.GetText("Ad/SlideAd.ashx?adid=" + id));

            // Deleting the ad itself from the list must also take its remaining picture rows with
            // it, as the count below checks.
            Assert.DoesNotContain(name, Click(admin, "admin/Ad/ads_scroll.aspx", name, "deloptionbtn"));
            Assert.Equal("", visitor.GetText("Ad/SlideAd.ashx?adid=" + id));
            Assert.Equal(0, Count("select count(*) from MT_webadvscroll where adid=@a", ("@a", id)));
        }

        [Fact]
        public void MembersMessageIsMarkedAndDeleted()
        {
            Browser admin = site.Admin();
            string title = Site.Unique("留言");
            // the member's side (User/Msg) is another area's: the message is put in here
            site.Sql("insert into MT_Msg(uid,msg_Title,msg_Name,msg_Content,msg_type,msg_BackDes) values(1,@t,'member','问题',3,'')", ("@t", title));
            int id = Count("select msg_ID from MT_Msg where msg_Title=@t", ("@t", title));
            // The inserted message must show in both the type=3 and the type=4 lists.
            Assert.Contains(title, admin.GetText("admin/Msg/Msg_Manage.aspx?type=3"));
            Assert.Contains(title, admin.GetText("admin/Msg/Msg_Manage.aspx?type=4"));

            // flag=1 with action=1 marks the message. The list it returns must then offer the undo
            // link, action=0 (取消审核).
            string list = admin.GetText($"admin/Msg/Msg_Manage.aspx?type=0&flag=1&id={id}&action=1");
            Assert.Equal(1, Count("select msg_Flag from MT_Msg where msg_ID=@id", ("@id", id)));
            Assert.Contains($"id={id}&amp;action=0\">取消审核", list);

            // Deleting the message returns the list without it, and the row is checked to be gone.
            Assert.DoesNotContain(title, admin.GetText($"admin/Msg/Msg_Manage.aspx?type=0&delid={id}&action=del"));
            Assert.Equal(0, Count("select count(*) from MT_Msg where msg_ID=@id", ("@id", id)));
        }

        [Fact]
        public void EmptyTitlesAreRefusedWithThePagesMessage()
        {
            Browser admin = site.Admin();
            string content = Site.Unique("内容");
            // Each add form is posted with an empty title or name and must answer with its own
            // message.
            Assert.Contains("请输入公告标题", Submit(admin, "admin/Notice/Notice_Add.aspx", "addBtn", ("title", ""), ("FCKeditor1", content)));
            Assert.Contains("请输入广告名称", Submit(admin, "admin/Ad/Ad_Add.aspx", "AdAddBtn", ("ad_name", ""), ("ad_content", content), ("ad_url", "http://x.example/")));
            Assert.Contains("请输入网站名称", Submit(admin, "admin/FriendLink/Link_Add.aspx", "add_btn", ("webname_text", ""), ("url_text", content)));
            Assert.Contains("alert('暂不能添加信息。');", Submit(admin, "admin/about/addabout.aspx", "actionbtn", ("title", ""), ("content", content)));
            Assert.Contains("请输入完整信息后再提交！", Submit(admin, "admin/Ad/addads_scroll.aspx", "actionbtn", ("scrollname", "")));
            // Each of the four refused adds would store the unique content in a different table,
            // so a summed count of zero proves none of them saved a row. The slide ad form has no
            // content field and is not counted here.
            Assert.Equal(0, Count("select count(*) from MT_Notice where MT_Content=@c", ("@c", content)) + Count("select count(*) from MT_Ad where ad_Text=@c", ("@c", content))
                + Count("select count(*) from MT_Link where MT_Http=@c", ("@c", content)) + Count("select count(*) from MT_about where aboutdes=@c", ("@c", content)));

            // The article is added to channel 4 without a class so that its edit can be tried with
            // empty content.
            Submit(admin, "admin/Article/Add_Article.aspx?channelID=4", "addArtBtn", ("channelId_droplist", "4"), ("title_text", content), ("artDes_text", "简介"), ("FCKeditor1", "<p>x</p>"));
            int id = Count("select articleID from MT_Article where title=@t", ("@t", content));
            // The edit posts an empty FCKeditor and must be refused.
            Assert.Contains("alert('请输入信息内容！');", Submit(admin, $"admin/Article/Article_Modify.aspx?articleId={id}&channelID=4", "modiArtBtn",
                ("channelId_droplist", "4"), ("title_text", content + "改"), ("artKeyword_text", "k"), ("artDes_text", "简介"), ("FCKeditor1", "")));
            // The title is still the old one, so the refused edit wrote nothing, not even the new
            // title.
            Assert.Equal(content, (string)site.Sql("select title from MT_Article where articleID=@id", ("@id", id)).Rows[0][0]);
        }
    }
}
