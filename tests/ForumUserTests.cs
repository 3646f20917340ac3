/*
 * Exercises the signed-in features: moderation, search, private messages, profile and password
 * pages, password recovery and personal uploads. Each test builds its own data through Db and
 * drives pages through Web in browser order, getting the form before submitting it. Results are
 * verified both in the HTML and by querying tables directly. As supplies a logged-in client, and
 * Col reads a single count or id as an int.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Cymevio.Tests
{
	public class ForumUserTests
	{
		/// <summary>
		/// Asserting the jusername cookie makes a failed login stop the test at once. The default
		/// password is the one the Db-created users log in with.
		/// </summary>
		static Web As(string user, string pass = "secret1")
		{
			var web = new Web();
			web.Login(user, pass);
			Assert.Equal(user, web.Cookie("jusername"));
			return web;
		}

		/// <summary>
		/// Converting to int lets assertions compare the scalar with int literals whatever numeric
		/// type the provider returns.
		/// </summary>
		static int Col(string sql, params object[] args)
		{
			return Convert.ToInt32(Db.Scalar(sql, args));
		}

		/// <summary>
		/// The moderator runs archive (article1), pin (article2), lock-author (article4) and
		/// finally delete (article3). Delete comes last because it removes the topic the other
		/// pages act on. Each action must leave one Site_Log row naming the moderator and the
		/// author, in LogId order matching the action order.
		/// </summary>
		[Fact]
		public void AModeratorArchivesPinsLocksAndDeletesEachLogged()
		{
			string mod = Db.AddUser(level: 2), author = Db.AddUser();
			int board = Db.AddBoard(mod);
			// The moderator is named both in AddBoard and in Main_Type_Admin for this board.
			Db.Exec("insert into Main_Type_Admin(MainAdminForumId,MainAdminName) values(@p0,@p1)", board, mod);
			string title = Db.Unique("t");
			int topic = Db.AddArticle(board, author, title, "body");
			int reply = Db.AddArticle(board, author, "re", "r", topic);
			var web = As(mod);
			string q = "?id=" + board + "&aid=" + topic;

			web.Get("WebSource/BBS/article1.aspx" + q);
			// The archive class is looked up from News_Class instead of being hard-coded.
			// Archiving must copy the title into News_List under that class and set ArticleState
			// to 1.
			string cls = Col("select NewsClassId from News_Class where NewsClassType=46").ToString();
			web.Submit("Article11$Button1", "Article11$smalltype", cls, "Article11$reason", "good one");
			Assert.Contains("maintable.aspx?id=" + board, web.Html);
			Assert.Equal(1, Col("select count(*) from News_List where NewsTitle=@p0 and NewsSmallType=@p1", title, cls));
			Assert.Equal(1, Col("select ArticleState from Article_List where ArticleId=@p0", topic));

			web.Get("WebSource/BBS/article2.aspx" + q);
			web.Submit("Article21$Button1", "Article21$iftop", "2", "Article21$reason", "pin it");
			Assert.Equal(2, Col("select ArticleStateTop from Article_List where ArticleId=@p0", topic));

			web.Get("WebSource/BBS/article4.aspx" + q);
			web.Submit("Article41$Button1", "Article41$iflock", "1", "Article41$reason", "spam");
			Assert.Equal(1, Col("select UserLock from User_Infor where UserCount=@p0", author));

			web.Get("WebSource/BBS/article3.aspx" + q);
			web.Submit("Article31$Button1", "Article31$reason", "gone");
			// Deleting the topic must also remove its reply.
			Assert.Equal(0, Col("select count(*) from Article_List where ArticleId in (@p0,@p1)", topic, reply));

			var log = Db.Query("select LogContent,LogAdminName,LogToUser from Site_Log where LogAnnounceid=@p0 and LogBoardid=@p1 order by LogId", topic, board);
			var rows = log.Rows.Cast<System.Data.DataRow>();
			Assert.Equal(new[] { "[文章存档管理]good one", "[文章置顶管理]pin it", "[用户屏蔽]spam", "[文章删除]gone" }, rows.Select(r => (string)r[0]));
			Assert.All(rows, r => Assert.Equal(mod + "/" + author, r[1] + "/" + r[2]));
		}

		/// <summary>
		/// Neither the author nor a level-2 user who moderates a different board may open any of
		/// the four pages. Each attempt must redirect to errorid=1 and leave the topic in place,
		/// while the built-in administrator account can still delete it.
		/// </summary>
		[Fact]
		public void OnlyTheBoardsModeratorMayModerate()
		{
			string author = Db.AddUser(), other = Db.AddUser(level: 2);
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, author, "t", "body");
			Db.Exec("insert into Main_Type_Admin(MainAdminForumId,MainAdminName) values(@p0,@p1)", Db.AddBoard(), other);
			foreach (string user in new[] { author, other })
				foreach (int n in new[] { 1, 2, 3, 4 })
				{
					var web = As(user);
					web.Get("WebSource/BBS/article" + n + ".aspx?id=" + board + "&aid=" + topic);
					Assert.EndsWith("error_infor.aspx?errorid=1", web.Url.ToString());
				}
			Assert.Equal(1, Col("select count(*) from Article_List where ArticleId=@p0", topic));

			var admin = As("超级站长", "cymevio888");
			admin.Get("WebSource/BBS/article3.aspx?id=" + board + "&aid=" + topic);
			admin.Submit("Article31$Button1", "Article31$reason", "gone");
			Assert.Equal(0, Col("select count(*) from Article_List where ArticleId=@p0", topic));
		}

		/// <summary>
		/// Twelve titles by the author and one by another user share the word. A title search must
		/// therefore find 13, shown ten on page one and three on page two, and an author search
		/// must find 12.
		/// </summary>
		[Fact]
		public void SearchFindsTopicsByTitleAndByAuthorPaged()
		{
			string author = Db.AddUser(), word = Db.Unique("w");
			int board = Db.AddBoard();
			for (int i = 0; i < 12; i++)
				Db.AddArticle(board, author, "about " + word + " " + i, "text");
			Db.AddArticle(board, Db.AddUser(), "other " + word + " 已编辑", "text");
			var web = As(author);

			web.Get("WebSource/BBS/bbs_search.aspx");
			web.Submit("Bbs_search1$Button1", "Bbs_search1$title", word);
			Assert.Contains("记录总数：<b>13</b>", web.Html);
			// The "'>" prefix anchors each match to link text, so every title is counted once.
			Assert.Equal(10, Regex.Matches(web.Html, "'>(about|other) " + word).Count);
			web.PostBack("Bbs_search_result1$AspNetPager1", "2");
			Assert.Equal(3, Regex.Matches(web.Html, "'>(about|other) " + word).Count);
			Assert.Contains("article_det.aspx?id=" + board + "&aid=", web.Html);

			web.Get("WebSource/BBS/bbs_search.aspx");
			web.Submit("Bbs_search1$Button1", "Bbs_search1$author", author);
			Assert.Contains("记录总数：<b>12</b>", web.Html);

			// The result page's own search box must ignore the padding spaces and match only the
			// other user's title.
			web.Submit("Filedel1$ButtonSearch", "Filedel1$searchfield", " " + word + " 已编辑 ");
			Assert.Contains("记录总数：<b>1</b>", web.Html);
			Assert.Contains("'>other " + word + " 已编辑", web.Html);
			Assert.DoesNotContain("'>about " + word, web.Html);
		}

		/// <summary>
		/// The titles differ only by " C++", " C#" and " C", and each term must match exactly one
		/// of them. If "+" or "#" were dropped, the term would shrink to text that all three titles
		/// contain.
		/// </summary>
		[Fact]
		public void SearchKeepsPlusAndHashInTheTerm()
		{
			string word = Db.Unique("w");
			int board = Db.AddBoard();
			foreach (string lang in new[] { " C++", " C#", " C" })
				Db.AddArticle(board, Db.AddUser(), word + lang + " tips", "text");
			var web = As(Db.AddUser());
			foreach (string term in new[] { word + " C++", word + " C#" })
			{
				web.Get("WebSource/BBS/bbs_search.aspx");
				web.Submit("Bbs_search1$Button1", "Bbs_search1$title", term);
				Assert.Contains("记录总数：<b>1</b>", web.Html);
			}
		}

		/// <summary>
		/// Sending to an unknown name must redirect to errorid=3. Reading the message must clear
		/// the new-message notice, and only the recipient may delete it; the sender gets errorid=4.
		/// </summary>
		[Fact]
		public void AMessageIsSentReadAndDeleted()
		{
			string from = Db.AddUser(), to = Db.AddUser(), title = Db.Unique("m");
			var sender = As(from);
			// Adding the unique title to "nobody" builds a recipient name that no created user
			// has.
			sender.Get("WebSource/BBS/message_send.aspx?name=nobody" + title);
			sender.Submit("Messagesend1$Button1", "Messagesend1$title", title, "Messagesend1$content", "lost");
			Assert.EndsWith("error_infor.aspx?errorid=3", sender.Url.ToString());
			sender.Get("WebSource/BBS/message_send.aspx?name=" + to);
			sender.Submit("Messagesend1$Button1", "Messagesend1$title", title, "Messagesend1$content", "hello there");
			Assert.Contains("短消息已发送", sender.Html);
			int id = Col("select MessageId from Site_Message where MessageTitle=@p0 and MessageTaker=@p1", title, to);

			var web = As(to);
			Assert.Contains("[您有<B>1</B>条新的短消息]", web.Get("WebSource/BBS/index.aspx"));
			Assert.Contains("<a href='message_det.aspx?id=" + id + "'>" + title + "</a>", web.Get("WebSource/BBS/user_board4.aspx"));
			Assert.Contains("hello there", web.Get("WebSource/BBS/message_det.aspx?id=" + id));
			Assert.Contains(from, web.Html);
			Assert.DoesNotContain("条新的短消息", web.Get("WebSource/BBS/index.aspx"));

			sender.Get("WebSource/BBS/message_del.aspx?id=" + id);
			Assert.EndsWith("error_infor.aspx?errorid=4", sender.Url.ToString());
			Assert.Contains("删除", web.Get("WebSource/BBS/message_del.aspx?id=" + id));
			Assert.Equal(0, Col("select count(*) from Site_Message where MessageId=@p0", id));
		}

		/// <summary>
		/// Substring(4) drops the four-character "&lt;br&gt;". The title in the inbox and on the
		/// detail page, and the body's "&lt;", must all come back HTML-encoded.
		/// </summary>
		[Fact]
		public void AMessageTitleIsShownAsTyped()
		{
			string to = Db.AddUser(), title = "<br>" + Db.Unique("m");
			var sender = As(Db.AddUser());
			sender.Get("WebSource/BBS/message_send.aspx?name=" + to);
			sender.Submit("Messagesend1$Button1", "Messagesend1$title", title, "Messagesend1$content", "a<b and c");
			int id = Col("select MessageId from Site_Message where MessageTitle=@p0 and MessageTaker=@p1", title, to);
			var web = As(to);
			Assert.Contains(">&lt;br&gt;" + title.Substring(4) + "</a>", web.Get("WebSource/BBS/user_board4.aspx"));
			web.Get("WebSource/BBS/message_det.aspx?id=" + id);
			Assert.Contains("&lt;br&gt;" + title.Substring(4), web.Html);
			Assert.Contains("a&lt;b and c", web.Html);
		}

		/// <summary>
		/// Mismatched new passwords must not report success, and the closing As(me) proves the
		/// original password still logs in.
		/// </summary>
		[Fact]
		public void DifferingNewPasswordsLeaveThePasswordAsItWas()
		{
			string me = Db.AddUser();
			var web = As(me);
			web.Get("WebSource/BBS/user_board3.aspx");
			web.Submit("Userboard_passup1$ButtonPass", "Userboard_passup1$oldpass", "secret1", "Userboard_passup1$newpass", "next22", "Userboard_passup1$newpass1", "next33");
			Assert.DoesNotContain("密码修改成功", web.Html);
			As(me);
		}

		/// <summary>
		/// The user's own reply carries the other topic's title inside its own.
		/// DoesNotContain(theirs) therefore rules out both that topic and the reply, leaving only
		/// topics the user started.
		/// </summary>
		[Fact]
		public void MyTopicsListsOnlyMine()
		{
			string me = Db.AddUser(), mine = Db.Unique("mine"), theirs = Db.Unique("theirs");
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, me, mine, "x");
			Db.AddArticle(board, me, "re " + theirs, "x", Db.AddArticle(board, Db.AddUser(), theirs, "x"));
			string html = As(me).Get("WebSource/BBS/user_board1.aspx");
			Assert.Contains("<a href='article_det.aspx?id=" + board + "&aid=" + topic + "'>" + mine + "</a>", html);
			Assert.DoesNotContain(theirs, html);
		}

		/// <summary>
		/// Values saved on the profile page must still be shown after a fresh login.
		/// </summary>
		[Fact]
		public void AProfileChangeIsKeptForTheNextLogin()
		{
			string me = Db.AddUser();
			var web = As(me);
			web.Get("WebSource/BBS/user_board2.aspx");
			web.Submit("Userboard_inforup1$Button1", "Userboard_inforup1$useremail", "new@example.org",
				"Userboard_inforup1$usersign", "my sign", "Userboard_inforup1$usermale", "女孩", "Userboard_inforup1$useroicq", "12345");
			Assert.Contains("资料修改成功", web.Html);
			web = As(me);
			web.Get("WebSource/BBS/user_board2.aspx");
			Assert.Contains("value=\"new@example.org\"", web.Html);
			Assert.Contains("my sign", web.Html);
			Assert.Matches("checked=\"checked\"[^>]*value=\"女孩\"|value=\"女孩\"[^>]*checked", web.Html);
		}

		/// <summary>
		/// A wrong old password must be refused first. The correct change must then let the new
		/// password in and keep the old one out.
		/// </summary>
		[Fact]
		public void APasswordChangeTakesEffectAtTheNextLogin()
		{
			string me = Db.AddUser();
			var web = As(me);
			web.Get("WebSource/BBS/user_board3.aspx");
			web.Submit("Userboard_passup1$ButtonPass", "Userboard_passup1$oldpass", "wrong", "Userboard_passup1$newpass", "next22", "Userboard_passup1$newpass1", "next22");
			Assert.Contains("旧密码输入错误", web.Html);
			web.Get("WebSource/BBS/user_board3.aspx");
			web.Submit("Userboard_passup1$ButtonPass", "Userboard_passup1$oldpass", "secret1", "Userboard_passup1$newpass", "next22", "Userboard_passup1$newpass1", "next22");
			Assert.Contains("密码修改成功", web.Html);
			As(me, "next22");
			var old = new Web();
			old.Login(me, "secret1");
			Assert.Null(old.Cookie("jusername"));
		}

		/// <summary>
		/// The six-character code is read from the mail sent to the user's localhost address. The
		/// test expects both that code and the original password to log in afterwards.
		/// </summary>
		[Fact]
		public void TheMailedTemporaryPasswordLogsIn()
		{
			string me = Db.AddUser();
			var web = new Web();
			web.Get("WebSource/BBS/forgetpass.aspx");
			web.Submit("Passget1$Button1", "Passget1$username", me);
			Assert.Contains("密码取回成功", web.Html);
			string pass = Regex.Match(Db.Mail(me + "@localhost"), "临时密码：([0-9A-Z]{6})").Groups[1].Value;
			As(me, pass);
			As(me);
		}

		/// <summary>
		/// A 512-byte .txt record is inserted directly, with its file written under CYM_WWW. 512
		/// bytes of a 10 K quota (10240 bytes) gives 5.00%, and the listing drops the 8-character
		/// "2020-01/" prefix. Another user's delete must get errorid=4 and leave the file, while
		/// the owner's delete removes both the file and the row.
		/// </summary>
		[Fact]
		public void MyUploadsAreListedShownAndDeleted()
		{
			string me = Db.AddUser(post: 2), name = "2020-01/9" + Db.Unique("f") + ".txt";
			string path = Path.Combine(Environment.GetEnvironmentVariable("CYM_WWW"), "WebSource/BBS/UploadFile", name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, "file body");
			Db.Exec("insert into Site_Upfile(UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize) values(1,@p0,@p1,'.txt',512)", me, name);
			int id = Col("select UpfileId from Site_Upfile where UpfileFilename=@p0", name);

			var web = As(me);
			web.Get("WebSource/BBS/user_board5.aspx");
			Assert.Contains("总 10 K 已使用 5.00%", web.Html);
			Assert.Contains("<a href='file_det.aspx?id=" + id + "'>" + name.Substring(8) + "</a>", web.Html);
			web.Get("WebSource/BBS/file_det.aspx?id=" + id);
			Assert.Contains("<a href=UploadFile/" + name + " target=_blank>", web.Html);
			Assert.Equal("file body", System.Text.Encoding.UTF8.GetString(web.Bytes("WebSource/BBS/UploadFile/" + name)));

			var other = As(Db.AddUser());
			other.Get("WebSource/BBS/file_del.aspx?id=" + id);
			Assert.EndsWith("error_infor.aspx?errorid=4", other.Url.ToString());
			Assert.True(File.Exists(path));
			web.Get("WebSource/BBS/file_del.aspx?id=" + id);
			Assert.False(File.Exists(path));
			Assert.Equal(0, Col("select count(*) from Site_Upfile where UpfileId=@p0", id));
		}
	}
}
