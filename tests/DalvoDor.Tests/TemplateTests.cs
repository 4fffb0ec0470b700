/*
 * Exercises the template admin pages through an admin Browser. A test posts a form, reads the new
 * row's id back by a regex over a list page or a drop-down, and uses it to open the modify, view
 * or delete page, checking the HTML and, where it matters, the database. The generation tests tick
 * boxes on mainpage.aspx, follow its redirect, then fetch the written files to check that
 * {@MT_...} labels were replaced. Post fetches the page right before posting it back, so each
 * postback carries that page's current form state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvoDor.Tests
{
    /// <summary>The template engine and its admin pages (admin/Templates): programmes, templates, styles, labels, dynamic pages, generation.</summary>
    [Collection("site")]
    public class TemplateTests
    {
        /// <summary>
        /// Prefix for every admin template page requested here.
        /// </summary>
        private const string T = "admin/Templates/";
        private readonly Site site;

        public TemplateTests(Site site) => this.site = site;

        private static string Post(Browser browser, string path, string button, Dictionary<string, string> fields)
        {
            // Loads path fresh and posts it back with button and fields, returning the body of
            // whatever response comes back, redirect included.
            var response = browser.PostBack(path, browser.GetText(path), button, fields);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The option value of the programme named name in a TP_List drop-down.</summary>
        private static string ProgrammeId(string page, string name) =>
            Regex.Match(page, "<option[^>]*value=\"(\\d+)\">" + name + "</option>").Groups[1].Value;

        [Fact]
        public void ProgrammeIsAddedAndRenamed()
        {
            Browser admin = site.Admin();
            string name = "P" + Site.Unique();
            string added = Post(admin, T + "Mo_Add.aspx", "addBtn", new Dictionary<string, string> { ["ProgrammeName"] = name, ["ProgrammeDes"] = "first" });
            Assert.Contains("alert('恭喜你！添加模板方案成功！');location.href='Mo_Manage.aspx';", added);
            // The add reply only alerts, so the new programme's id is read from the TP_List
            // drop-down on the template-add page.
            string id = ProgrammeId(admin.GetText(T + "Mo_TemplateContent_Add.aspx"), name);
            Assert.NotEqual("", id);
            string list = admin.GetText(T + "Mo_Manage.aspx");
            Assert.Contains($"<tr><td>{id}</td><td>{name}</td><td>first</td><td>否</td>", list);
            Assert.Contains($"<a href=\"Mo_TemplateContent_Manage.aspx?TP_ID={id}\">", list);

            string modi = T + "Mo_ModiNameDes.aspx?TPID=" + id;
            Assert.Contains($"<a href=\"Mo_ModiNameDes.aspx?TPID={id}\">", list);
            Assert.Contains("value=\"" + name + "\"", admin.GetText(modi));
            string changed = Post(admin, modi, "ModiBtn", new Dictionary<string, string> { ["ProgrammeName"] = name + "x", ["ProgrammeDes"] = "second" });
            Assert.Contains("操作提示：修改成功！", changed);
            // Renaming keeps the same id in the drop-down.
            Assert.Equal(id, ProgrammeId(admin.GetText(T + "Mo_TemplateContent_Add.aspx"), name + "x"));
            Assert.Contains($"<tr><td>{id}</td><td>{name}x</td><td>second</td>", admin.GetText(T + "Mo_Manage.aspx"));
        }

        [Fact]
        public void TemplateIsAddedAndChanged()
        {
            Browser admin = site.Admin();
            string name = "T" + Site.Unique(), type = "tpl" + Site.Unique();
            // TP_List 1 puts the template under programme 1, whose list is read next.
            string added = Post(admin, T + "Mo_TemplateContent_Add.aspx", "AddBtn", new Dictionary<string, string>
            {
                ["MO_Name"] = name, ["TP_List"] = "1", ["channel"] = "0", ["type"] = type, ["templateContent"] = "<p>{@MT_Foot}</p>",
            });
            Assert.Contains("alert('温馨提示：添加模板" + name + "成功！')", added);
            string list = admin.GetText(T + "Mo_TemplateContent_Manage.aspx?TP_ID=1");
            // The new template's id is taken from the first cell of its row in programme 1's list.
            string id = Regex.Match(list, "<tr><td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;
            Assert.NotEqual("", id);

            string modi = T + "Mo_TemplateContent_Modi.aspx?Mo_ID=" + id;
            // The modify page shows the type given at creation.
            Assert.Contains(type, admin.GetText(modi));
            string changed = Post(admin, modi, "ModiBtn", new Dictionary<string, string>
            {
                ["MO_Name"] = name + "x", ["TP_List"] = "1", ["templateContent"] = "<p>changed</p>",
            });
            Assert.Contains("alert('温馨提示：修改模板" + name + "x成功！')", changed);
            Assert.Contains("<tr><td>" + id + "</td><td>" + name + "x</td>", admin.GetText(T + "Mo_TemplateContent_Manage.aspx?TP_ID=1"));
            // The editor shows the content HTML-encoded.
            Assert.Contains("&lt;p&gt;changed&lt;/p&gt;", admin.GetText(modi));
        }

        [Fact]
        public void CssStyleIsAddedServedAndDeleted_ATakenFileNameIsRefused()
        {
            Browser admin = site.Admin();
            string file = "c" + Site.Unique();
            // The colour is six characters of the unique file name, so the served CSS can be tied
            // to this style.
            var fields = new Dictionary<string, string> { ["cssName"] = "Style " + file, ["cssFileName"] = file, ["TP_List"] = "1", ["cssContent"] = "body{color:#" + file.Substring(1, 6) + "}" };
            Assert.Contains("添加css样式成功！", Post(admin, T + "Mo_Style_Add.aspx", "addBtn", fields));
            // Adding writes the content to Skins/Css/<cssFileName>.css.
            Assert.Contains("body{color:#" + file.Substring(1, 6) + "}", admin.GetText("Skins/Css/" + file + ".css"));
            // The same fields again are refused because that file name is taken.
            Assert.Contains("该css的文件名称" + file + "的文件已经存在", Post(admin, T + "Mo_Style_Add.aspx", "addBtn", fields));

            string list = admin.GetText(T + "Mo_Style_Manage.aspx");
            // The delete link carries the id, name and action=del; entities are decoded before it
            // is requested.
            string delete = WebUtility.HtmlDecode(Regex.Match(list, "href=\"(Mo_Style_Manage.aspx\\?Css_ID=\\d+&amp;cssName=" + file + "&amp;action=del)\"").Groups[1].Value);
            Assert.NotEqual("", delete);
            Assert.DoesNotContain(">" + file + ".css</a>", admin.GetText(T + delete));
            // Get is used and its body read whatever the status, so a missing file passes as well
            // as an emptied one.
            Assert.DoesNotContain("body{", admin.Get("Skins/Css/" + file + ".css").Content.ReadAsStringAsync().Result);
        }

        /// <summary>Adds the custom label {@MT_name} through Mo_CustomLabel_Add and gives back the page shown.</summary>
        private static string AddLabel(Browser admin, string name, string content) =>
            Post(admin, T + "Mo_CustomLabel_Add.aspx", "addBtn", new Dictionary<string, string>
            {
                ["CusLabelName"] = name, ["CusLabelKind"] = "1", ["CusLabelDes"] = "test", ["CusLabelContent"] = content,
            });

        [Fact]
        public void CustomLabelIsAddedAndViewedAnalysed()
        {
            Browser admin = site.Admin();
            string name = "L" + Site.Unique();
            // The label content embeds {@MT_Foot}, which the view page must expand.
            Assert.Contains("alert('操作提示：添加{@MT_" + name + "}用户自定义标签成功！')", AddLabel(admin, name, "<b>" + name + "</b>{@MT_Foot}"));

            string list = admin.GetText(T + "Mo_CusLabelManage.aspx");
            // The view link is found by the label name inside its LabelName query and decoded.
            string view = WebUtility.HtmlDecode(Regex.Match(list, "href=\"(Mo_ViewCusLabel.aspx\\?LabelID=\\d+&amp;LabelName=[^\"]*" + name + "[^\"]*)\"").Groups[1].Value);
            Assert.NotEqual("", view);
            string shown = admin.GetText(T + view);
            // The bold text comes right before the expanded footer block, and no raw label
            // remains.
            Assert.Contains("<b>" + name + "</b><div id=\"foot\">", shown);
            Assert.Contains("Copyright Shop", shown);
            Assert.DoesNotContain("{@MT_Foot}", shown);
        }

        [Fact]
        public void ALabelNameThatExistsIsRefused()
        {
            Browser admin = site.Admin();
            string name = "L" + Site.Unique();
            AddLabel(admin, name, "first");
            string again = AddLabel(admin, name, "second");
            Assert.Contains("用户自定义标签名称已经存在，请另换一个！", again);
            // The stored name is wrapped as {@MT_name}, and only the first add made a row.
            Assert.Equal(1, (int)site.Sql("select count(*) from MT_CusLabels where CusLabel_Name=@n", ("@n", "{@MT_" + name + "}")).Rows[0][0]);
        }

        [Fact]
        public void DynamicPageIsAddedChangedAndDeleted()
        {
            Browser admin = site.Admin();
            string name = "D" + Site.Unique();
            string added = Post(admin, T + "Mo_Dynamic.aspx", "addBtn", new Dictionary<string, string>
            {
                ["DynamicPageName"] = name, ["txtDyname"] = "title", ["txtkey"] = "key", ["kindid"] = "0", ["DynamicPageText"] = "text", ["TemplateContent"] = "<p>one</p>",
            });
            Assert.Contains("alert('恭喜你！添加频道页面成功！')", added);
            string id = Regex.Match(admin.GetText(T + "Mo_Dynamic_Manage.aspx"), "<tr><td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;
            Assert.NotEqual("", id);

            string modi = T + "Mo_Dynamic_Modi.aspx?dyID=" + id;
            Assert.Contains("value=\"" + name + "\"", admin.GetText(modi));
            // The modify page's save button is also named addBtn.
            string changed = Post(admin, modi, "addBtn", new Dictionary<string, string> { ["DynamicPageName"] = name + "x", ["kindid"] = "0", ["TemplateContent"] = "<p>two</p>" });
            Assert.Contains("alert('修改成功！')", changed);
            Assert.Contains("<tr><td>" + id + "</td><td>" + name + "x</td>", admin.GetText(T + "Mo_Dynamic_Manage.aspx"));

            // Deleting is a GET with the id and delaction=del; the list returned no longer shows
            // the page.
            string afterDelete = admin.GetText(T + "Mo_Dynamic_Manage.aspx?dyID=" + id + "&delaction=del");
            Assert.DoesNotContain(name, afterDelete);
            Assert.Equal(0, (int)site.Sql("select count(*) from MT_DynamicPage where DynamicPage_ID=@id", ("@id", int.Parse(id))).Rows[0][0]);
        }

        [Fact]
        public void MainpageWritesTheSitesPagesWithTheirLabelsReplaced()
        {
            Browser admin = site.Admin();
            string label = "L" + Site.Unique();
            AddLabel(admin, label, "<i>" + label + "</i>");
            // A dynamic page whose template holds only the new custom label.
            Post(admin, T + "Mo_Dynamic.aspx", "addBtn", new Dictionary<string, string> { ["DynamicPageName"] = label, ["kindid"] = "0", ["TemplateContent"] = "<p>{@MT_" + label + "}</p>" });
            // Its id and date make up the file name the generator writes.
            var row = site.Sql("select DynamicPage_ID,DynamicPage_Date from MT_DynamicPage where DynamicPage_Name=@n", ("@n", label)).Rows[0];

            string page = admin.GetText(T + "mainpage.aspx");
            // Collects every indexpagelist or pagelist checkbox with its value and posts all of
            // them, so every page is ticked.
            var ticked = Regex.Matches(page, "name=\"((?:indexpagelist|pagelist)\\$\\d+)\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            Assert.Contains("index", ticked.Values);
            var go = admin.PostBack(T + "mainpage.aspx", page, "actionbtn", ticked);
            Assert.Equal(HttpStatusCode.Redirect, go.StatusCode);
            // The redirect target's script forwards on to mainpage.aspx with an action query.
            string done = admin.GetText(go.Headers.Location.ToString().TrimStart('/'));
            Assert.Contains("location.href='mainpage.aspx?action=", done);

            string index = admin.GetText("index.html");
            Assert.Contains("<a href=\"/Product/Pro.aspx\">商品列表</a>", index);
            Assert.Contains("<form action=\"/Product/Pro.aspx\" method=\"get\">", index);
            Assert.Contains("Copyright Shop", index);
            Assert.Contains("Powered By", index);
            Assert.DoesNotContain("{@MT_", index);
            Assert.Contains("action=\"/User/Login.ashx\"", admin.GetText("Login/Login.html"));
            Assert.Contains("action=\"/User/Reg_Action.ashx\"", admin.GetText("Login/Reg.html"));
            foreach (string other in new[] { "integral.html", "brand.html", "Channel/news/news.html", "Channel/news/newsinfo.html" })
            {
                Assert.DoesNotContain("{@MT_", admin.GetText(other));
            }
            // File name is the date as yyyyMMddmm (mm is minutes, not month) followed by the id,
            // so id 7 saved at minute 05 ends in 057.html.
            string dynamic = "Dynamic/" + Convert.ToDateTime(row[1]).ToString("yyyyMMddmm") + row[0] + ".html";
            Assert.Contains("<p><i>" + label + "</i></p>", admin.GetText(dynamic));
        }

        [Fact]
        public void MainpageWritesTheDynamicPageTickedAloneAndKeepsTheOthers()
        {
            Browser admin = site.Admin();
            string first = "D" + Site.Unique(), second = "D" + Site.Unique();
            foreach (string name in new[] { first, second })
            {
                Post(admin, T + "Mo_Dynamic.aspx", "addBtn", new Dictionary<string, string> { ["DynamicPageName"] = name, ["kindid"] = "0", ["TemplateContent"] = "<p>" + name + "</p>" });
            }
            (string File, string Id) Dynamic(string name)
            {
                var row = site.Sql("select DynamicPage_ID,DynamicPage_Date from MT_DynamicPage where DynamicPage_Name=@n", ("@n", name)).Rows[0];
                return ("Dynamic/" + Convert.ToDateTime(row[1]).ToString("yyyyMMddmm") + row[0] + ".html", row[0].ToString());
            }
            // ticks only the dynamic page of this id on mainpage and generates
            void Generate(string id)
            {
                string page = admin.GetText(T + "mainpage.aspx");
                // Finds the checkbox of this dynamic page by its value, the page id.
                string box = Regex.Match(page, "name=\"(pagelist\\$\\d+)\" value=\"" + id + "\"").Groups[1].Value;
                Assert.NotEqual("", box);
                // Posts only that one box, so only this page is generated.
                var go = admin.PostBack(T + "mainpage.aspx", page, "actionbtn", new Dictionary<string, string> { [box] = id });
                Assert.Equal(HttpStatusCode.Redirect, go.StatusCode);
                admin.GetText(go.Headers.Location.ToString().TrimStart('/'));
            }
            var (firstFile, firstId) = Dynamic(first);
            var (secondFile, secondId) = Dynamic(second);

            Generate(firstId);
            Assert.Contains("<p>" + first + "</p>", admin.GetText(firstFile));

            Generate(secondId);
            Assert.Contains("<p>" + second + "</p>", admin.GetText(secondFile));
            // Generating the second page alone leaves the first page's file as it was.
            Assert.Contains("<p>" + first + "</p>", admin.GetText(firstFile));
        }

        [Fact]
        public void MainpageWithNothingTickedAsksForAChoice()
        {
            Browser admin = site.Admin();
            // Posting with no box ticked.
            var response = admin.PostBack(T + "mainpage.aspx", admin.GetText(T + "mainpage.aspx"), "actionbtn", new Dictionary<string, string>());
            // No redirect here: the page comes back with an alert asking for a choice.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("alert('请选择生成项！')", response.Content.ReadAsStringAsync().Result);
        }
    }
}
