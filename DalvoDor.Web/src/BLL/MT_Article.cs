/*
 * Adds, edits, reads, flags and deletes rows of MT_Article, taking every input as a string from
 * the pages. AddArticle and UpdateArticle share one parameter list built by Parameters. It
 * converts ids, hits, passed and stateNow with Util.GetStringToInt32, turns the two flags into 1
 * or 0, and parses dates through ToDate. UpdateArticle adds @articleID to that list.
 * GetSingleArticleInfo maps one row to Model.MT_Article, and GetCusColName reads a channel's
 * caption for a custom column from MT_InforChannel.
 */
using System;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 信息（MT_Article）
    /// </summary>
    public class MT_Article
    {
        /// <summary>
        /// 频道自定义列的名称：colName 为 CusCol1、CusCol2 或 CusCol3（MT_InforChannel 的同名列），否则为空
        /// </summary>
        public string GetCusColName(string channelId, string colName)
        {
            // The column name is placed in the SQL text, not passed as a parameter. So only these
            // three literal names reach the query, and any other value returns "" without a
            // database call.
            if (colName != "CusCol1" && colName != "CusCol2" && colName != "CusCol3")
            {
                return string.Empty;
            }
            // Convert.ToString returns "" both when no channel matches (null) and when the caption
            // is DBNull.
            return Convert.ToString(SqlHelper.ExecuteScalar("select " + colName + " from MT_InforChannel where MT_ID=@MT_ID",
                new SqlParameter("@MT_ID", Util.GetStringToInt32(channelId))));
        }

        /// <summary>
        /// 添加信息。isTop、isElite、passed、stateNow 为 "1" 或 "0"；日期与点击量为文本。返回受影响的行数（成功为 1）
        /// </summary>
        /// <param name="passed">审核状态</param>
        /// <param name="stateNow">是否显示</param>
        /// <param name="reserve">调用方总是传空串，不保存</param>
        public int AddArticle(string channelId, string classId, string title, string subTitle, string author, string copyFrom, string linkUrl,
            string inputer, string cusCol1, string keyWord, string hits, string articleInstr, string createTime, string updateTime,
            string isTop, string isElite, string content, string passed, string cusCol2, string cusCol3, string stateNow, string reserve)
        {
            // Parameters are matched by name, so their order in Parameters need not follow this
            // column list, but every @name here must be in it. The reserve argument isn't used.
            string sql = "insert into MT_Article(channelID,classID,title,subTitle,author,copyFrom,linkUrl,inputer,cusCol1,keyWord,hits,articleInstr,"
                + "createTime,updateTime,onTop,elite,content,passed,cusCol2,cusCol3,stateNow) values(@channelID,@classID,@title,@subTitle,@author,"
                + "@copyFrom,@linkUrl,@inputer,@cusCol1,@keyWord,@hits,@articleInstr,@createTime,@updateTime,@onTop,@elite,@content,@passed,"
                + "@cusCol2,@cusCol3,@stateNow)";
            // Returns the number of rows inserted, which is 1 on success.
            return SqlHelper.ExecuteNonQuery(sql, Parameters(channelId, classId, title, subTitle, author, copyFrom, linkUrl, inputer, cusCol1, keyWord, hits,
                articleInstr, createTime, updateTime, isTop, isElite, content, passed, cusCol2, cusCol3, stateNow));
        }

        /// <summary>
        /// 修改信息，参数同 AddArticle。返回受影响的行数（成功为 1）
        /// </summary>
        public int UpdateArticle(string articleId, string channelId, string classId, string title, string subTitle, string author, string copyFrom,
            string linkUrl, string inputer, string cusCol1, string keyWord, string hits, string articleInstr, string createTime, string updateTime,
            string isTop, string isElite, string content, string passed, string cusCol2, string cusCol3, string stateNow, string reserve)
        {
            string sql = "update MT_Article set channelID=@channelID,classID=@classID,title=@title,subTitle=@subTitle,author=@author,copyFrom=@copyFrom,"
                + "linkUrl=@linkUrl,inputer=@inputer,cusCol1=@cusCol1,keyWord=@keyWord,hits=@hits,articleInstr=@articleInstr,createTime=@createTime,"
                + "updateTime=@updateTime,onTop=@onTop,elite=@elite,content=@content,passed=@passed,cusCol2=@cusCol2,cusCol3=@cusCol3,"
                + "stateNow=@stateNow where articleID=@articleID";
            // This reuses the same builder as AddArticle, so a column added to Parameters reaches
            // both statements.
            SqlParameter[] parms = Parameters(channelId, classId, title, subTitle, author, copyFrom, linkUrl, inputer, cusCol1, keyWord, hits,
                articleInstr, createTime, updateTime, isTop, isElite, content, passed, cusCol2, cusCol3, stateNow);
            // The array is one slot longer so @articleID, which only the where clause needs, can
            // be added without changing the shared builder.
            SqlParameter[] all = new SqlParameter[parms.Length + 1];
            parms.CopyTo(all, 0);
            all[parms.Length] = new SqlParameter("@articleID", Util.GetStringToInt32(articleId));
            // A result of 0 means no article had that id and nothing was changed.
            return SqlHelper.ExecuteNonQuery(sql, all);
        }

        /// <summary>
        /// 读取一条信息；不存在时各项为默认值
        /// </summary>
        public Model.MT_Article GetSingleArticleInfo(string articleId)
        {
            // Created before the query, so an unknown id returns a model with default values, not
            // null.
            Model.MT_Article model = new Model.MT_Article();
            string sql = "select channelID,classID,title,subTitle,author,inputer,copyFrom,linkUrl,articleInstr,content,keyWord,hits,createTime,"
                + "updateTime,onTop,elite,stateNow,cusCol1,cusCol2,cusCol3 from MT_Article where articleID=@articleID";
            using (SqlDataReader dr = SqlHelper.ExecuteReader(sql, new SqlParameter("@articleID", Util.GetStringToInt32(articleId))))
            {
                if (dr.Read())
                {
                    model.channelID = Util.GetStringToInt32(Convert.ToString(dr["channelID"]));
                    model.classID = Util.GetStringToInt32(Convert.ToString(dr["classID"]));
                    model.title = Convert.ToString(dr["title"]);
                    model.subTitle = Convert.ToString(dr["subTitle"]);
                    model.author = Convert.ToString(dr["author"]);
                    model.inputer = Convert.ToString(dr["inputer"]);
                    model.copyFrom = Convert.ToString(dr["copyFrom"]);
                    model.linkUrl = Convert.ToString(dr["linkUrl"]);
                    model.articleInstr = Convert.ToString(dr["articleInstr"]);
                    model.content = Convert.ToString(dr["content"]);
                    model.keyWord = Convert.ToString(dr["keyWord"]);
                    model.hits = Util.GetStringToInt32(Convert.ToString(dr["hits"]));
                    // Convert.ToDateTime throws on DBNull, so both date columns must hold values.
                    // AddArticle always supplies them through ToDate.
                    model.createTime = Convert.ToDateTime(dr["createTime"]);
                    model.updateTime = Convert.ToDateTime(dr["updateTime"]);
                    // Convert.ToBoolean maps the stored 1 or 0 to true or false. Parameters and
                    // Action_Article only ever write 1 or 0 to onTop and elite. A DBNull value
                    // would throw here.
                    model.onTop = Convert.ToBoolean(dr["onTop"]);
                    model.elite = Convert.ToBoolean(dr["elite"]);
                    model.stateNow = Util.GetStringToInt32(Convert.ToString(dr["stateNow"]));
                    model.cusCol1 = Convert.ToString(dr["cusCol1"]);
                    model.cusCol2 = Convert.ToString(dr["cusCol2"]);
                    model.cusCol3 = Convert.ToString(dr["cusCol3"]);
                }
            }
            return model;
        }

        /// <summary>
        /// 设置信息的一个开关：typeId "1" 置顶（onTop），"2" 推荐（elite），"3" 审核/显示（stateNow）；action "1" 为是，其他为否
        /// </summary>
        public void Action_Article(string articleId, string action, string typeId)
        {
            // The switch picks the column from fixed names only, because the name goes into the
            // SQL text. Any other typeId returns before the database is touched.
            string column;
            switch (typeId)
            {
                case "1":
                    column = "onTop";
                    break;
                case "2":
                    column = "elite";
                    break;
                case "3":
                    column = "stateNow";
                    break;
                default:
                    return;
            }
            // Only the exact text "1" sets the flag. For example, "0", "true" or null all store 0.
            int value = action == "1" ? 1 : 0;
            // No result is returned, so the caller can't tell whether an article with that id
            // existed.
            SqlHelper.ExecuteNonQuery("update MT_Article set " + column + "=@value where articleID=@articleID",
                new SqlParameter("@value", value), new SqlParameter("@articleID", Util.GetStringToInt32(articleId)));
        }

        /// <summary>
        /// 删除一条信息，返回受影响的行数（成功为 1）
        /// </summary>
        public int Del_Article(string articleId)
        {
            // Deletes by key only. The result is 1 when the article existed and 0 otherwise.
            return SqlHelper.ExecuteNonQuery("delete from MT_Article where articleID=@articleID",
                new SqlParameter("@articleID", Util.GetStringToInt32(articleId)));
        }

        private static SqlParameter[] Parameters(string channelId, string classId, string title, string subTitle, string author, string copyFrom,
            string linkUrl, string inputer, string cusCol1, string keyWord, string hits, string articleInstr, string createTime, string updateTime,
            string isTop, string isElite, string content, string passed, string cusCol2, string cusCol3, string stateNow)
        {
            // This is built fresh on each call, so UpdateArticle can copy it into a longer array
            // without affecting later calls.
            return new SqlParameter[] {
                new SqlParameter("@channelID", Util.GetStringToInt32(channelId)),
                new SqlParameter("@classID", Util.GetStringToInt32(classId)),
                new SqlParameter("@title", title),
                new SqlParameter("@subTitle", subTitle),
                new SqlParameter("@author", author),
                new SqlParameter("@copyFrom", copyFrom),
                new SqlParameter("@linkUrl", linkUrl),
                new SqlParameter("@inputer", inputer),
                new SqlParameter("@cusCol1", cusCol1),
                new SqlParameter("@keyWord", keyWord),
                new SqlParameter("@hits", Util.GetStringToInt32(hits)),
                new SqlParameter("@articleInstr", articleInstr),
                new SqlParameter("@createTime", ToDate(createTime)),
                new SqlParameter("@updateTime", ToDate(updateTime)),
                new SqlParameter("@onTop", isTop == "1" ? 1 : 0),
                new SqlParameter("@elite", isElite == "1" ? 1 : 0),
                new SqlParameter("@content", content),
                new SqlParameter("@passed", Util.GetStringToInt32(passed)),
                new SqlParameter("@cusCol2", cusCol2),
                new SqlParameter("@cusCol3", cusCol3),
                new SqlParameter("@stateNow", Util.GetStringToInt32(stateNow)) };
        }

        /// <summary>日期文本，不是日期时为当前时间</summary>
        private static DateTime ToDate(string text)
        {
            DateTime value;
            // Text that doesn't parse as a date falls back to the time of the save. For example, a
            // blank date field on the form stores DateTime.Now.
            return DateTime.TryParse(text, out value) ? value : DateTime.Now;
        }
    }
}
