/*
 * Drives the forum back office end to end through the web pages. Each test seeds rows with Db,
 * signs in through Admin() as the super administrator and walks pages by following the links they
 * render and submitting their forms. It then checks the status text on the page together with the
 * rows in the database and the files under the CYM_WWW site root. Rows are found again by values
 * from Db.Unique and the ids looked up from them. Page turns a count of rows into the pager's page
 * number, so a test can open the list page that shows its fresh row.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using Xunit;

namespace Cymevio.Tests
{
	/// <summary>Back office: boards, moderators, users, uploads, log, record images and attachments.</summary>
	public class AdminForumTests
	{
		/// <summary>
		/// Site root on disk, read from CYM_WWW; Upload and the file-existence checks build paths
		/// under it, and when it is unset Path.Combine throws on the null root.
		/// </summary>
		static readonly string Www = Environment.GetEnvironmentVariable("CYM_WWW");

		/// <summary>
		/// Each call gives a new client; the login only counts as done when it lands on
		/// mainboard.aspx, so a failed login fails here rather than at a later step.
		/// </summary>
		static Web Admin()
		{
			var web = new Web();
			web.AdminLogin("超级站长", "cymevio888");
			Assert.EndsWith("/AboutAdmin/mainboard.aspx", web.Url.AbsolutePath);
			return web;
		}

		/// <summary>Follows the first link of the current page whose address starts with the given text (and no digit next).</summary>
		static string Follow(Web web, string start)
		{
			// The (?!\d) keeps "id=12" from matching a link to "id=123", and the address is taken
			// up to the next quote, space or '>'. HtmlDecode turns an encoded &amp; back into &,
			// and "./" resolves the link against the current page.
			var m = Regex.Match(web.Html, "href=['\"]?(" + Regex.Escape(start) + "(?!\\d)[^'\" >]*)");
			Assert.True(m.Success, start + " not linked");
			return web.Get("./" + HttpUtility.HtmlDecode(m.Groups[1].Value));
		}

		/// <summary>The list page (10 a page, newest first) that holds a row, as its pager links it.</summary>
		static string Page(string countNewer, int id)
		{
			// The query counts rows from this one to the newest, this one included, so the count
			// is its 1-based place in the list; for example, a count of 11 gives (11 - 1) / 10 + 1
			// = 2, the second page, and counts 1 to 10 give page 1.
			return "?page=" + ((Convert.ToInt32(Db.Scalar(countNewer, id)) - 1) / 10 + 1);
		}

		static int Int(string sql, params object[] args)
		{
			return Convert.ToInt32(Db.Scalar(sql, args));
		}

		static string Upload(string name, string content)
		{
			// The name may hold a subfolder such as 2000-01, so that folder is created first.
			string path = Path.Combine(Www, "WebSource/BBS/UploadFile", name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, content);
			return path;
		}

		[Fact]
		public void AddEditAndDeleteABoard()
		{
			var web = Admin();
			string title = Db.Unique("board");
			web.Get("AboutAdmin/AdminBBS/admin_bbs_main.aspx");
			web.Submit("Button1", "title", title, "content", "about it", "order", "3");
			Assert.Contains("版块添加成功", web.Html);
			int id = Int("select MainId from Main_Type where MainTitle=@p0", title);
			Assert.Contains(">" + title + "</a>", web.Get("WebSource/BBS/index.aspx"));

			web.Get("AboutAdmin/AdminBBS/admin_bbs_main.aspx");
			Follow(web, "admin_bbs_main_edit.aspx?id=" + id);
			web.Submit("Button1", "title", title + "x");
			Assert.Contains("版块修改成功", web.Html);
			Assert.Contains(">" + title + "x</a>", web.Get("WebSource/BBS/index.aspx"));

			string user = Db.AddUser();
			Db.AddArticle(id, user, "topic", "text");
			// A moderator row and a log row tied to the board are added so that the delete has to
			// remove them too.
			Db.Exec("insert into Main_Type_Admin(MainAdminForumId,MainAdminName) values(@p0,@p1)", id, user);
			Db.Exec("insert into Site_Log(LogBoardid,LogToUser) values(@p0,@p1)", id, user);
			web.Get("AboutAdmin/AdminBBS/admin_bbs_main.aspx");
			Follow(web, "admin_bbs_main_del.aspx?id=" + id);
			web.Submit("Button1");
			Assert.Contains("记录删除成功", web.Html);
			Assert.DoesNotContain(title, web.Get("WebSource/BBS/index.aspx"));
			// The three counts are summed, so a leftover row in any table makes the total
			// non-zero.
			Assert.Equal(0, Int("select count(*) from Article_List where ArticleType=@p0", id)
				+ Int("select count(*) from Main_Type_Admin where MainAdminForumId=@p0", id)
				+ Int("select count(*) from Site_Log where LogBoardid=@p0", id));
		}

		[Fact]
		public void AModeratorAddedMayModerateUntilRemoved()
		{
			string user = Db.AddUser();
			int board = Db.AddBoard();
			// The topic is written by another user, and its title carries the moderator's name so
			// the moderation page can be recognised by it.
			int topic = Db.AddArticle(board, Db.AddUser(), "topic" + user, "text");
			string moderate = "WebSource/BBS/article3.aspx?id=" + board + "&aid=" + topic;
			var web = Admin();
			web.Get("AboutAdmin/AdminBBS/admin_bbs_main_manager.aspx?id=" + board);
			// A name that has no account must be refused before the real one is added.
			web.Submit("Button1", "name", Db.Unique("nobody"));
			Assert.Contains("该用户名不存在", web.Html);
			web.Get("AboutAdmin/AdminBBS/admin_bbs_main_manager.aspx?id=" + board);
			web.Submit("Button1", "name", user);
			Assert.Contains("版主添加成功", web.Html);
			Assert.Contains("message_send.aspx?name=" + user, web.Get("WebSource/BBS/index.aspx"));
			// A separate client, so the forum session is not mixed with the admin session in web.
			var forum = new Web();
			forum.Login(user, "secret1");
			Assert.Contains("topic" + user, forum.Get(moderate));

			web.Get("AboutAdmin/AdminBBS/admin_bbs_main_manager.aspx?id=" + board);
			Follow(web, "admin_bbs_main_managerdel.aspx?");
			Assert.Contains("记录删除成功", web.Html);
			// Removing the moderator leaves MainManager as an empty string, not null.
			Assert.Equal("", Db.Scalar("select MainManager from Main_Type where MainId=@p0", board));
			forum = new Web();
			forum.Login(user, "secret1");
			forum.Get(moderate);
			// Once the right is gone, the moderation page sends the user to error_infor.aspx.
			Assert.EndsWith("/error_infor.aspx", forum.Url.AbsolutePath);
		}

		[Fact]
		public void ListSearchShowAndDeleteAUserWithWhatIsTheirs()
		{
			string user = Db.AddUser();
			int id = Int("select UserId from User_Infor where UserCount=@p0", user);
			int board = Db.AddBoard();
			Db.AddArticle(board, user, "topic", "text");
			// One row of each kind owned by the user, plus the uploaded file on disk, so deleting
			// the user is checked against all of them.
			Db.Exec("insert into Site_Message(MessageSender,MessageTaker) values('x',@p0)", user);
			Db.Exec("insert into Site_Upfile(UpfileUsername,UpfileFilename) values(@p0,@p1)", user, "2000-01/" + user + ".txt");
			string file = Upload("2000-01/" + user + ".txt", "data");
			// The '<' and '&' in the signature let the detail page be checked for HTML escaping
			// further down.
			Db.Exec("update User_Infor set UserSign='a<b & c' where UserId=@p0", id);
			Db.Exec("insert into Site_Log(LogBoardid,LogToUser) values(@p0,@p1)", board, user);
			var web = Admin();
			// The count skips the 超级站长 row, as the test takes the user list to page without that
			// account.
			string list = "AboutAdmin/AdminBBS/admin_bbs_user.aspx" + Page("select count(*) from User_Infor where UserId>=@p0 and UserCount<>'超级站长'", id);
			web.Get(list);
			Assert.Contains(">" + user + "</a>", web.Html);

			web.Submit("usersearch", "username", Db.Unique("nobody"));
			Assert.Contains("该用户名不存在", web.Html);
			// The list page is loaded again so the second search starts from a fresh form rather
			// than the error page.
			web.Get(list);
			web.Submit("usersearch", "username", user);
			Assert.EndsWith("/admin_bbs_user_det.aspx", web.Url.AbsolutePath);
			Assert.Contains(user + "@localhost", web.Html);
			Assert.Contains("a&lt;b &amp; c", web.Html);

			web.Get(list);
			Follow(web, "admin_bbs_user_del.aspx?id=" + id);
			web.Submit("Button1");
			Assert.Contains("记录删除成功", web.Html);
			Assert.Equal(0, Int("select count(*) from User_Infor where UserCount=@p0", user)
				+ Int("select count(*) from Article_List where ArticleAuthor=@p0", user)
				+ Int("select count(*) from Site_Message where MessageTaker=@p0", user)
				+ Int("select count(*) from Site_Upfile where UpfileUsername=@p0", user)
				+ Int("select count(*) from Site_Log where LogToUser=@p0", user));
			Assert.False(File.Exists(file));
		}

		[Fact]
		public void ListShowAndDeleteAnUpload()
		{
			string name = Db.Unique("f") + ".txt";
			string file = Upload("2000-01/" + name, "upload body");
			// The row and the file are set up directly; 11 is the length of "upload body".
			Db.Exec("insert into Site_Upfile(UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize) values('x',@p0,'.txt',11)", "2000-01/" + name);
			int id = Int("select UpfileId from Site_Upfile where UpfileFilename=@p0", "2000-01/" + name);
			var web = Admin();
			web.Get("AboutAdmin/AdminBBS/admin_bbs_file.aspx" + Page("select count(*) from Site_Upfile where UpfileId>=@p0", id));
			Assert.Contains("上传文件总大小", web.Html);
			Assert.Contains(name, web.Html);
			Follow(web, "admin_bbs_file_detail.aspx?id=" + id);
			Assert.Contains("文件集", web.Html);
			Assert.Equal("upload body", Encoding.UTF8.GetString(web.Bytes("websource/bbs/UploadFile/2000-01/" + name)));

			Follow(web, "admin_bbs_file_del.aspx?id=" + id);
			web.Submit("Button1");
			Assert.Contains("文件删除成功", web.Html);
			Assert.Equal(0, Int("select count(*) from Site_Upfile where UpfileId=@p0", id));
			Assert.False(File.Exists(file));
		}

		[Fact]
		public void TheLogListsAModeration()
		{
			string content = Db.Unique("pinned ");
			// The content is unique, so the log row can be found by it; board 1 and the names are
			// fixed.
			Db.Exec("insert into Site_Log(LogBoardid,LogToUser,LogAdminName,LogContent) values(1,'u','m',@p0)", content);
			int id = Int("select LogId from Site_Log where LogContent=@p0", content);
			var web = Admin();
			web.Get("AboutAdmin/AdminBBS/admin_bbs_log.aspx" + Page("select count(*) from Site_Log where LogId>=@p0", id));
			Assert.Contains("<td>" + content + "</td>", web.Html);
		}

		[Fact]
		public void AddReplaceAndDeleteABoardImageShownOnTheIndex()
		{
			int board = Db.AddBoard();
			// The image the index is expected to show for this board once an image is uploaded.
			string img = "DratavikImages/BBSMainType/" + board + "_1.jpg";
			var web = Admin();
			web.Get("AboutAdmin/AdminBBS/admin_bbs_main.aspx");
			Follow(web, "../AdminImage/admin_news_images.aspx?id=" + board);
			Assert.Contains("暂无图片", web.Html);
			Follow(web, "admin_news_imagesup.aspx");
			// A .png must be refused; the .jpg bytes {1, 2} and the later {3} differ, so the
			// checks can tell the replacement from the first upload.
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "a.png", new byte[] { 1 }));
			Assert.Contains("上传支持格式：JPG", web.Html);
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "a.jpg", new byte[] { 1, 2 }));
			Assert.Contains("图片上传成功", web.Html);
			Assert.Contains(img, web.Get("WebSource/BBS/index.aspx"));
			Assert.Equal(new byte[] { 1, 2 }, web.Bytes(img));

			// aboutype=5 is the value the board image pages are opened with here, while the
			// attachment tests use aboutype=1.
			web.Get("AboutAdmin/AdminImage/admin_news_images.aspx?id=" + board + "&aboutype=5");
			Follow(web, "admin_news_imagesedit.aspx");
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "b.jpg", new byte[] { 3 }));
			Assert.Contains("图片上传成功", web.Html);
			Assert.Equal(new byte[] { 3 }, web.Bytes(img));

			web.Get("AboutAdmin/AdminImage/admin_news_images.aspx?id=" + board + "&aboutype=5");
			Follow(web, "admin_news_imagesdel.aspx");
			web.Submit("Button1");
			Assert.Contains("图片删除成功", web.Html);
			Assert.DoesNotContain(img, web.Get("WebSource/BBS/index.aspx"));
			Assert.False(File.Exists(Path.Combine(Www, img)));
		}

		[Fact]
		public void UploadReplaceAndDeleteAnAttachment()
		{
			string title = Db.Unique("news");
			Db.Exec("insert into News_List(NewsTitle) values(@p0)", title);
			int id = Int("select NewsId from News_List where NewsTitle=@p0", title);
			var web = Admin();
			web.Get("AboutAdmin/AdminImage/admin_news_file.aspx?id=" + id + "&aboutype=1");
			Assert.Contains("暂无附件", web.Html);
			Follow(web, "admin_news_fileup.aspx");
			// A refused .exe must leave AboutFile empty.
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "setup.exe", new byte[] { 1 }));
			Assert.Contains("上传支持格式", web.Html);
			Assert.Equal("", Db.Scalar("select AboutFile from News_List where NewsId=@p0", id));
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "a.txt", Encoding.UTF8.GetBytes("first")));
			Assert.Contains("文件上传成功", web.Html);
			string first = (string)Db.Scalar("select AboutFile from News_List where NewsId=@p0", id);
			// The stored name is digits plus the extension, not the uploaded name.
			Assert.Matches("^\\d+\\.txt$", first);
			web.Get("AboutAdmin/AdminImage/admin_news_file.aspx?id=" + id + "&aboutype=1");
			Assert.Contains("../../JianImages/AboutNewsFile/" + first, web.Html);
			Assert.Equal("first", Encoding.UTF8.GetString(web.Bytes("JianImages/AboutNewsFile/" + first)));

			Follow(web, "admin_news_fileedit.aspx");
			// A refused file on the edit page must keep the earlier attachment.
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "setup.exe", new byte[] { 1 }));
			Assert.Contains("上传支持格式", web.Html);
			Assert.Equal(first, Db.Scalar("select AboutFile from News_List where NewsId=@p0", id));
			web.SubmitFiles("Upload", new string[0], Web.File("myFile", "b.txt", Encoding.UTF8.GetBytes("second")));
			Assert.Contains("文件编辑成功", web.Html);
			string second = (string)Db.Scalar("select AboutFile from News_List where NewsId=@p0", id);
			Assert.Equal("second", Encoding.UTF8.GetString(web.Bytes("JianImages/AboutNewsFile/" + second)));
			// Replacing the attachment must delete the first file from disk.
			Assert.False(File.Exists(Path.Combine(Www, "JianImages/AboutNewsFile", first)));

			web.Get("AboutAdmin/AdminImage/admin_news_file.aspx?id=" + id + "&aboutype=1");
			Follow(web, "admin_news_filedel.aspx");
			web.Submit("Button1");
			Assert.Contains("文件删除成功", web.Html);
			Assert.Equal("", Db.Scalar("select AboutFile from News_List where NewsId=@p0", id));
			Assert.False(File.Exists(Path.Combine(Www, "JianImages/AboutNewsFile", second)));
		}

		[Fact]
		public void AttachmentPagesWithoutLoginGoToLogin()
		{
			string title = Db.Unique("news");
			Db.Exec("insert into News_List(NewsTitle,AboutFile) values(@p0,'x.txt')", title);
			int id = Int("select NewsId from News_List where NewsTitle=@p0", title);
			foreach (var page in new[] { "admin_news_fileup.aspx", "admin_news_fileedit.aspx", "admin_news_filedel.aspx" })
			{
				// A new client on each pass, so no session exists and each page must redirect to
				// the login page.
				var web = new Web();
				web.Get("AboutAdmin/AdminImage/" + page + "?id=" + id + "&aboutype=1&filename=x.txt");
				Assert.EndsWith("/AboutAdmin/login.aspx", web.Url.AbsolutePath);
			}
		}

		[Fact]
		public void AnAdminWithoutTheForumChannelIsRefused()
		{
			// Only "XYZASP,D10" holds D10, so only that admin may open the board page; the other
			// must end on login.aspx.
			foreach (var channels in new[] { "XYZASP", "XYZASP,D10" })
			{
				string name = Db.Unique("a");
				// AdminWord holds the MD5 form of "pw" from HashPasswordForStoringInConfigFile,
				// and AdminLogin below signs in with "pw".
				Db.Exec("insert into Admin_Infor(AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage) values(@p0,@p1,'a@localhost',0,@p2)",
					name, FormsAuthentication.HashPasswordForStoringInConfigFile("pw", "MD5"), channels);
				var web = new Web();
				web.AdminLogin(name, "pw");
				web.Get("AboutAdmin/AdminBBS/admin_bbs_main.aspx");
				Assert.Equal(channels.Contains("D10") ? "/AboutAdmin/AdminBBS/admin_bbs_main.aspx" : "/AboutAdmin/login.aspx", web.Url.AbsolutePath);
			}
		}
	}
}
