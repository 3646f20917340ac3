/*
 * Calls the site's library classes directly against the test database, with the same inputs the
 * pages would use. It covers procedures for listing and deleting an author's articles, deletes
 * that remove many rows, channel add, edit, list and delete, the password update, and the UBB and
 * encoding text rules.
 */
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using WebClassOne;
using Xunit;

namespace Cymevio.Tests
{
	/// <summary>Library calls no page makes and the text rules posts rest on, called as the site's code would.</summary>
	public class LibraryTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test starts with the library's
		/// static connection and a bare HttpContext in place. The library code needs both before it
		/// is called.
		/// </summary>
		public LibraryTests()
		{
			DBclass.DBclass.myConn = new SqlConnection(Db.ConnectionString);
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
		}

		[Fact]
		public void ProcedureSiteListsAndDeletesAnAuthorsArticlesThroughTheProcedures()
		{
			string author = Db.AddUser();
			int board = Db.AddBoard();
			int first = Db.AddArticle(board, author, "first", "one");
			int second = Db.AddArticle(board, author, "second", "two");
			var site = new ProcedureSite();

			var rows = site.Article_List("Article_List", author).Tables["Article_List"].Rows.Cast<DataRow>();
			// The author's articles are listed newest first.
			Assert.Equal(new[] { second, first }, rows.Select(r => (int)r["ArticleId"]));

			Assert.Equal(1, site.Article_List_Del(first));
			// Deleting an id that is already gone returns 0, not an error.
			Assert.Equal(0, site.Article_List_Del(first));
			Assert.Single(site.Article_List("Article_List", author).Tables["Article_List"].Rows);

			// two requests at once each get their own connection
			Parallel.For(0, 8, i => Assert.Single(new ProcedureSite().Article_List("Article_List", author).Tables["Article_List"].Rows));
		}

		[Fact]
		public void DeletesThatRemoveSeveralRowsReportSuccess()
		{
			string author = Db.AddUser();
			int board = Db.AddBoard();
			int topic = Db.AddArticle(board, author, "topic", "t");
			Db.AddArticle(board, author, "reply", "r", topic);
			// Deleting a topic that has a reply still returns 1, although more than one row is
			// removed.
			Assert.Equal(1, new MainTable().DelArticle(topic));

			Db.AddArticle(board, author, "one", "1");
			Db.AddArticle(board, author, "two", "2");
			var bbs = new AboutBBS();
			Assert.Equal(1, bbs.DelBBSUserArticle(author));
			Db.AddArticle(board, author, "three", "3");
			Db.AddArticle(board, author, "four", "4");
			Assert.Equal(1, bbs.DelBBSArticle(board));
			// After both deletes, no article of the board remains.
			Assert.Equal(0, (int)Db.Scalar("select count(*) from Article_List where ArticleType=@p0", board));
		}

		[Fact]
		public void AboutChannelAddsEditsListsAndDeletesChannelsWithTheirChildren()
		{
			var channels = new AboutChannel();
			string title = Db.Unique("ch");
			// Returns 0 for a title not yet used and 1 once the channel exists.
			Assert.Equal(0, channels.AddChannelExits(title));
			Assert.Equal(1, channels.AddChannel(title, 90, "T90"));
			Assert.Equal(1, channels.AddChannelExits(title));
			int id = (int)Db.Scalar("select ChannelId from Admin_Channel where ChannelTitle=@p0", title);
			Assert.Contains(channels.MainChannel("c").Tables["c"].Rows.Cast<DataRow>(), r => (int)r["ChannelId"] == id);

			// Adds a child channel whose parent is the channel just created.
			Assert.Equal(1, channels.AddChannelS(title + "s", 1, "T91", "x.aspx", id));
			Assert.Equal(1, channels.EditChannel(title, 91, id, "T92"));
			Assert.Equal("T92", channels.MainChannelDetail(id, "c").Tables["c"].Rows[0]["ChannelCode"]);
			var children = channels.MainSChannel(id, "c").Tables["c"];
			Assert.Equal("x.aspx", children.Rows[0]["ChannelLink"]);
			Assert.Equal(1, channels.EditChannelS(title + "s", 2, "T93", "y.aspx", (int)children.Rows[0]["ChannelId"]));

			var manage = new AboutManage();
			var both = manage.ChannelRepeater("p", "c");
			Assert.Contains(both.Tables["p"].Rows.Cast<DataRow>(), r => (int)r["ChannelId"] == id);
			Assert.Contains(both.Tables["c"].Rows.Cast<DataRow>(), r => (string)r["ChannelLink"] == "y.aspx");
			Assert.Contains(manage.ChannelRepeaterP("p").Tables["p"].Rows.Cast<DataRow>(), r => (int)r["ChannelId"] == id);
			Assert.Contains(manage.ChannelRepeaterC("c").Tables["c"].Rows.Cast<DataRow>(), r => (string)r["ChannelCode"] == "T93");
			// The child list holds only children, so the parent channel is absent from it.
			Assert.DoesNotContain(manage.ChannelRepeaterC("c").Tables["c"].Rows.Cast<DataRow>(), r => (int)r["ChannelId"] == id);

			Assert.Equal(1, channels.DelChannel(id));
			// Deleting the parent also removes its children.
			Assert.Equal(0, (int)Db.Scalar("select count(*) from Admin_Channel where ChannelId=@p0 or ChannelParent=@p0", id));
		}

		[Fact]
		public void EditUserpassSetsThePassword()
		{
			string pass = Db.Unique("p");
			Assert.Equal(1, new LoginClass().EditUserpass(pass));
			// Scalar reads the first row of userinfo.
			Assert.Equal(pass, Db.Scalar("select userpass from userinfo"));
		}

		[Fact]
		public void UbbReplaceTurnsTheTagsIntoHtmlInAnyCase()
		{
			var ubb = new UbbReplaceA();
			Assert.Equal("<img src=\"../BBS/UploadFile/a.jpg\" border=\"0\">", ubb.UbbReplace("[IMG]../BBS/UploadFile/a.jpg[/IMG]"));
			// Tag names match in any letter case, even when the opening and closing tags differ in
			// case.
			Assert.Equal("<img src=\"x.gif\" border=\"0\">", ubb.UbbReplace("[img]x.gif[/Img]"));
			Assert.Equal("<a href=\"f.txt\" target=\"_blank\">9f.txt</a>", ubb.UbbReplace("[URL=f.txt]9f.txt[/URL]"));
			Assert.Equal("<a href=\"http://x/\" target=\"_blank\">http://x/</a>", ubb.UbbReplace("[url]http://x/[/url]"));
			// Both "\r\n" and a bare "\n" become <br>.
			Assert.Equal("a<br>b<br>c", ubb.UbbReplace("a\r\nb\nc"));
			// An opening tag with no closing tag is left as it was.
			Assert.Equal("[IMG]unclosed", ubb.UbbReplace("[IMG]unclosed"));
		}

		[Fact]
		public void StrEncodeKeepsHtmlFromRenderingAndStrDecodeGivesTheTextBack()
		{
			var ubb = new UbbReplaceA();
			string text = "<script>alert('x')</script> & \"引号\"";
			string stored = ubb.StrEncode(text);
			Assert.DoesNotContain("<", stored);
			Assert.DoesNotContain("\"", stored);
			Assert.Equal(text, ubb.StrDecode(stored));
			// Encoding before UbbReplace keeps the user's markup escaped while UBB tags and line
			// breaks still turn into HTML.
			Assert.Equal("&lt;b&gt;<br><img src=\"a.gif\" border=\"0\">", ubb.UbbReplace(ubb.StrEncode("<b>\n[IMG]a.gif[/IMG]")));
		}
	}
}
