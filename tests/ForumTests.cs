/*
 * Drives the forum pages end to end through the Web client and checks the results in the returned
 * HTML and cookies, and directly in the database through Db. Each test creates its own users,
 * boards and articles, so no test depends on another's data. Pages are walked in browser order:
 * Get a page first, then Submit or PostBack against the form it returned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Cymevio.Tests
{
	/// <summary>Forum: register, log in and out, boards, topics, posting, replying, editing, error pages.</summary>
	public class ForumTests
	{
		/// <summary>
		/// Logs in with "secret1", the password the Db-created users log in with throughout these
		/// tests. The cookie check makes a failed login stop the test here instead of surfacing
		/// later as a confusing page assertion.
		/// </summary>
		static Web LoggedIn(string user)
		{
			var web = new Web();
			web.Login(user, "secret1");
			Assert.Equal(user, web.Cookie("jusername"));
			return web;
		}

		/// <summary>
		/// Returns the aid of every matching topic link in page order, one entry per link. The
		/// counts that callers assert therefore hold only while each listed topic is linked exactly
		/// once.
		/// </summary>
		static string[] TopicIds(string html)
		{
			return Regex.Matches(html, "article_det\\.aspx\\?id=\\d+&aid=(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		}

		/// <summary>
		/// A new registration must store the email, mail the chosen password, set the jusername
		/// cookie, preselect the 男孩 gender option, and accept a fresh login with the new password.
		/// </summary>
		[Fact]
		public void RegisterAddsTheUserSendsTheMailAndLogsIn()
		{
			string name = Db.Unique("o'neil"), mail = Db.Unique("r") + "@localhost";
			var web = new Web();
			web.Get("WebSource/BBS/register.aspx");
			web.Submit("AddUser1$Button1", "AddUser1$username", name, "AddUser1$password", "pw123", "AddUser1$password1", "pw123",
				"AddUser1$useremail", mail, "AddUser1$useroicq", "12345");
			Assert.Contains("注册成功", web.Html);
			Assert.Equal(name, web.Cookie("jusername"));
			Assert.Equal(mail, Db.Scalar("select UserEmail from User_Infor where UserCount=@p0", name));
			Assert.Contains("密码：pw123", Db.Mail(mail));
			web.Get("WebSource/BBS/user_board2.aspx");
			// The alternation matches checked either before or after the value attribute, so the
			// assertion holds whichever order the radio input is rendered in.
			Assert.Matches("checked=\"checked\"[^>]*value=\"男孩\"|value=\"男孩\"[^>]*checked", web.Html);
			web = new Web();
			web.Login(name, "pw123");
			Assert.EndsWith("/logininfor.aspx", web.Url.AbsolutePath);
		}

		/// <summary>
		/// An empty OICQ field must not block registration, and the stored UserOicq must then be 0.
		/// </summary>
		[Fact]
		public void RegisterWithTheOicqLeftEmpty()
		{
			string name = Db.Unique("r");
			var web = new Web();
			web.Get("WebSource/BBS/register.aspx");
			web.Submit("AddUser1$Button1", "AddUser1$username", name, "AddUser1$password", "pw123", "AddUser1$password1", "pw123",
				"AddUser1$useremail", name + "@localhost", "AddUser1$useroicq", "");
			Assert.Contains("注册成功", web.Html);
			Assert.Equal(0, Db.Scalar("select UserOicq from User_Infor where UserCount=@p0", name));
		}

		/// <summary>
		/// Covers the header login via Web.Login and the login page's own button. The level-1 user
		/// must show up in the juserpower cookie, and a wrong password must land on logine.aspx
		/// with no jusername cookie set.
		/// </summary>
		[Fact]
		public void LoginByHeaderAndByPageAndAWrongPasswordLandsOnLogine()
		{
			string user = Db.AddUser(level: 1);
			var web = new Web();
			web.Login(user, "secret1");
			Assert.EndsWith("/WebSource/BBS/logininfor.aspx", web.Url.AbsolutePath);
			Assert.Equal("1", web.Cookie("juserpower"));

			web = new Web();
			web.Get("WebSource/BBS/login.aspx");
			web.Submit("UserLogin1$LoginHavier", "UserLogin1$username", user, "UserLogin1$password", "secret1", "UserLogin1$CookieDate", "30");
			Assert.EndsWith("/logininfor.aspx", web.Url.AbsolutePath);
			Assert.Equal(user, web.Cookie("jusername"));
			web.Get("WebSource/BBS/index.aspx");
			Assert.Contains(user, web.Html);

			web = new Web();
			web.Login(user, "wrong");
			Assert.EndsWith("/logine.aspx", web.Url.AbsolutePath);
			Assert.Null(web.Cookie("jusername"));
		}

		[Fact]
		public void LogoutForgetsTheUser()
		{
			var web = LoggedIn(Db.AddUser());
			web.Get("WebSource/BBS/logout.aspx");
			Assert.Null(web.Cookie("jusername"));
			Assert.EndsWith("/index.aspx", web.Url.AbsolutePath);
			Assert.Contains("Indexhead1$LoginHavier", web.Html);
		}

		/// <summary>
		/// One pinned topic plus eleven ordinary ones gives twelve topics. Page one must hold ten
		/// with the pinned topic first, and page two the other two. A union of twelve proves that
		/// no topic appears on both pages.
		/// </summary>
		[Fact]
		public void ABoardListsItsTopicsPinnedFirstTenAPage()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			int pinned = Db.AddArticle(board, user, "pinned", "text");
			for (int i = 0; i < 11; i++)
				Db.AddArticle(board, user, "topic" + i, "text");
			// Pinning is set straight in the table once all the topics exist.
			Db.Exec("update Article_List set ArticleState=2,ArticleStateTop=2 where ArticleId=@p0", pinned);
			var web = new Web();
			var first = TopicIds(web.Get("WebSource/BBS/maintable.aspx?id=" + board));
			Assert.Equal(10, first.Length);
			Assert.Equal(pinned.ToString(), first[0]);
			Assert.Contains("[置顶]", web.Html);
			// Page two is reached by an ASP.NET postback on the pager control with argument "2".
			var second = TopicIds(web.PostBack("ArticleList1$AspNetPager1", "2"));
			Assert.Equal(2, second.Length);
			Assert.Equal(12, first.Union(second).Count());
		}

		/// <summary>
		/// The body's UBB img and URL tags must render as HTML. With eleven replies, page one ends
		/// at reply no10, and page two holds no11 without repeating the body's image. The single
		/// GET must leave ArticleVisited at exactly 1.
		/// </summary>
		[Fact]
		public void ATopicShowsUbbAsHtmlPagedRepliesAndCountsAVisit()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, user, "hello", "see [img]pic.gif[/img] and [URL=http://example.com/]this[/URL]");
			for (int i = 1; i <= 11; i++)
				Db.AddArticle(board, user, "re", "reply no" + i + ".", topic);
			var web = new Web();
			web.Get("WebSource/BBS/article_det.aspx?id=" + board + "&aid=" + topic);
			Assert.Contains("<img src=\"pic.gif\" border=\"0\">", web.Html);
			Assert.Contains("<a href=\"http://example.com/\" target=\"_blank\">this</a>", web.Html);
			// The trailing period keeps "reply no1." from matching inside "reply no10." or "reply
			// no11.".
			Assert.Contains("reply no10.", web.Html);
			Assert.DoesNotContain("reply no11.", web.Html);
			Assert.Equal(1, Db.Scalar("select ArticleVisited from Article_List where ArticleId=@p0", topic));
			web.Get("WebSource/BBS/article_det.aspx?id=" + board + "&aid=" + topic + "&page=2");
			Assert.Contains("reply no11.", web.Html);
			Assert.DoesNotContain("<img src=\"pic.gif\"", web.Html);
		}

		/// <summary>
		/// Uploads a generated 40x30 GIF and then a two-byte text file through the Upload button,
		/// pressing Button2 between the uploads, and publishes with Button1.
		/// </summary>
		[Fact]
		public void PostATopicWithAnUploadedGifAndATextAttachment()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			var gif = new MemoryStream();
			using (var bmp = new Bitmap(40, 30))
				bmp.Save(gif, ImageFormat.Gif);
			var web = LoggedIn(user);
			web.Get("WebSource/BBS/add_article.aspx?id=" + board);
			web.SubmitFiles("Add_Article1$Upload", new[] { "Add_Article1$title", "with files" }, Web.File("Add_Article1$myFile", "a.gif", gif.ToArray()));
			Assert.Contains("文件上传成功", web.Html);
			web.Submit("Add_Article1$Button2");
			web.SubmitFiles("Add_Article1$Upload", new string[0], Web.File("Add_Article1$myFile", "notes.txt", new byte[] { 104, 105 }));
			web.Submit("Add_Article1$Button1");
			Assert.Contains("发表成功", web.Html);

			string month = DateTime.Now.ToString("yyyy-MM");
			// Ordering by UpfileId makes files[0] the GIF and files[1] the text file, in upload
			// order, which the later checks rely on.
			var files = Db.Query("select UpfileFilename from Site_Upfile where UpfileUsername=@p0 order by UpfileId", user).Rows;
			Assert.Equal(2, files.Count);
			foreach (System.Data.DataRow file in files)
			{
				// Each stored name must start with the current year-month folder followed by "9",
				// and the file must exist under the site root named by CYM_WWW.
				Assert.StartsWith(month + "/9", (string)file[0]);
				Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("CYM_WWW"), "WebSource/BBS/UploadFile", (string)file[0])));
			}
			// The bytes 104 and 105 sent above are ASCII "hi", so the served file must come back
			// unchanged.
			Assert.Equal("hi", System.Text.Encoding.ASCII.GetString(web.Bytes("WebSource/BBS/UploadFile/" + files[1][0])));
			string content = (string)Db.Scalar("select ArticleContent from Article_List where ArticleAuthor=@p0 and ArticleMotif=@p1", user, "with files");
			// The body must reference the image through an IMG tag and the text file through a URL
			// tag, both under ../BBS/UploadFile.
			Assert.Contains("[IMG]../BBS/UploadFile/" + files[0][0] + "[/IMG]", content);
			Assert.Contains("[URL=../BBS/UploadFile/" + files[1][0] + "]", content);
			Assert.Equal(102, Db.Scalar("select UserPost from User_Infor where UserCount=@p0", user));
		}

		/// <summary>
		/// The reply and edit pages share the Add_Article1 control names, so one loop drives both.
		/// A name with no extension must fail on each page and leave no Site_Upfile row.
		/// </summary>
		[Fact]
		public void AFileWithoutExtensionIsRefusedWhenReplyingOrEditing()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, user, "topic", "text");
			var web = LoggedIn(user);
			foreach (string page in new[] { "reply_article", "article_edit" })
			{
				web.Get("WebSource/BBS/" + page + ".aspx?id=" + board + "&aid=" + topic);
				web.SubmitFiles("Add_Article1$Upload", new string[0], Web.File("Add_Article1$myFile", "README", new byte[] { 104, 105 }));
				Assert.Contains("文件上传失败", web.Html);
			}
			Assert.Equal(0, Db.Scalar("select count(*) from Site_Upfile where UpfileUsername=@p0", user));
		}

		/// <summary>
		/// "&lt;br&gt;" is four characters, so Substring(4) is the unique part of the title. The
		/// title span must show the tag HTML-encoded rather than as markup.
		/// </summary>
		[Fact]
		public void ATopicTitleIsShownAsTyped()
		{
			string user = Db.AddUser(), title = "<br>" + Db.Unique("t");
			int board = Db.AddBoard();
			var web = LoggedIn(user);
			web.Get("WebSource/BBS/add_article.aspx?id=" + board);
			web.Submit("Add_Article1$Button1", "Add_Article1$title", title, "Add_Article1$Content", "long enough");
			object topic = Db.Scalar("select ArticleId from Article_List where ArticleAuthor=@p0", user);
			Assert.Contains("_title\">&lt;br&gt;" + title.Substring(4) + "</span>", web.Get("WebSource/BBS/article_det.aspx?id=" + board + "&aid=" + topic));
		}

		/// <summary>
		/// A second user's reply must raise ArticleReplyNum to 1, record that user in
		/// ArticleReplyName, and be stored as a row whose ArticleParent is the topic.
		/// </summary>
		[Fact]
		public void AReplyBumpsTheTopicsReplyCount()
		{
			string author = Db.AddUser(), user = Db.AddUser();
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, author, "topic", "text");
			var web = LoggedIn(user);
			web.Get("WebSource/BBS/reply_article.aspx?id=" + board + "&aid=" + topic);
			web.Submit("Add_Article1$Button1", "Add_Article1$Content", "my reply");
			Assert.Contains("回复成功", web.Html);
			var row = Db.Query("select ArticleReplyNum,ArticleReplyName from Article_List where ArticleId=@p0", topic).Rows[0];
			Assert.Equal(1, row[0]);
			Assert.Equal(user, row[1]);
			Assert.Equal("my reply", Db.Scalar("select ArticleContent from Article_List where ArticleParent=@p0", topic));
		}

		/// <summary>
		/// The edit page must be prefilled with the old text, and saving must replace the title and
		/// content on the same ArticleId.
		/// </summary>
		[Fact]
		public void EditChangesThePost()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, user, "old title", "old text");
			var web = LoggedIn(user);
			web.Get("WebSource/BBS/article_edit.aspx?id=" + board + "&aid=" + topic);
			Assert.Contains("old text", web.Html);
			web.Submit("Add_Article1$Button1", "Add_Article1$title", "new title", "Add_Article1$Content", "new text");
			Assert.Contains("修改成功", web.Html);
			var row = Db.Query("select ArticleMotif,ArticleContent from Article_List where ArticleId=@p0", topic).Rows[0];
			Assert.Equal("new title", row[0]);
			Assert.Equal("new text", row[1]);
		}

		/// <summary>
		/// A locked user still logs in, as LoggedIn asserts, but the new-topic page must redirect
		/// to error_infor.aspx with exactly errorid=2.
		/// </summary>
		[Fact]
		public void ALockedUserIsRefusedWithErrorTwo()
		{
			string user = Db.AddUser();
			Db.Exec("update User_Infor set UserLock=1 where UserCount=@p0", user);
			var web = LoggedIn(user);
			web.Get("WebSource/BBS/add_article.aspx?id=" + Db.AddBoard());
			Assert.EndsWith("/error_infor.aspx", web.Url.AbsolutePath);
			Assert.Equal("?errorid=2", web.Url.Query);
			Assert.Contains("帐号已被锁定", web.Html);
		}

		/// <summary>
		/// A one-character title must get a page that sends the browser back, and no article may be
		/// written.
		/// </summary>
		[Fact]
		public void ATooShortTitleIsRefused()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			var web = LoggedIn(user);
			web.Get("WebSource/BBS/add_article.aspx?id=" + board);
			web.Submit("Add_Article1$Button1", "Add_Article1$title", "x", "Add_Article1$Content", "long enough");
			Assert.Contains("history.back()", web.Html);
			Assert.Equal(0, Db.Scalar("select count(*) from Article_List where ArticleAuthor=@p0", user));
		}

		[Fact]
		public void TheHelpPageExplainsUbb()
		{
			Assert.Contains("[URL=地址]文字[/URL]", new Web().Get("WebSource/BBS/bbshelp.aspx"));
		}
	}
}
