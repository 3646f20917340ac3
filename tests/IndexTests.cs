/*
 * Checks the forum's board index and message_send links against boards, articles and users seeded
 * through Db. The first test expects a board with one topic and two replies to show 1 and 2 in its
 * row, next to a link for the moderator. The second test uses names containing "&", follows each
 * link and expects the whole name back in the form.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Cymevio.Tests
{
	public class IndexTests
	{
		[Fact]
		public void TheBoardIndexShowsEachBoardWithItsCountsAndModerators()
		{
			string author = Db.AddUser();
			int board = Db.AddBoard(author);
			int topic = Db.AddArticle(board, author, "topic", "text");
			Db.AddArticle(board, author, "re", "reply", topic);
			Db.AddArticle(board, author, "re", "reply", topic);
			string title = (string)Db.Scalar("select MainTitle from Main_Type where MainId=@p0", board);

			string html = new Web().Get("WebSource/BBS/index.aspx");

			Assert.Contains("<a href='maintable.aspx?id=" + board + "'>" + title + "</a>", html);
			// Cuts the page from the board's title to the next </tr>, so the counts and link are
			// checked inside this board's row only.
			string row = html.Substring(html.IndexOf(title));
			row = row.Substring(0, row.IndexOf("</tr>"));
			Assert.Matches("<td>1</td>\\s*<td>2</td>", row);
			Assert.Contains("<a href=\"message_send.aspx?name=" + author + "\" target=\"_blank\">" + author + "</a>", row);
		}

		[Fact]
		public void ANameWithAnAmpersandLinksToTheWholeName()
		{
			string me = Db.AddUser(), moderator = Db.Unique("R&"), replier = Db.Unique("R&");
			int board = Db.AddBoard(moderator);
			Db.Exec("update Article_List set ArticleReplyName=@p0 where ArticleId=@p1", replier, Db.AddArticle(board, me, "topic", "text"));
			var web = new Web();
			web.Login(me, "secret1");
			foreach (string[] link in new[] { new[] { "index.aspx", moderator }, new[] { "maintable.aspx?id=" + board, replier }, new[] { "maintable.aspx?id=" + board, moderator }, new[] { "user_board1.aspx", replier } })
			{
				// Matches the href by the name's unique suffix after "R&". This finds the link
				// whether the ampersand is written raw or as "&amp;". The href is then
				// HTML-decoded before it is followed.
				string href = Regex.Match(web.Get("WebSource/BBS/" + link[0]), "href=[\"'](message_send\\.aspx\\?name=[^\"']*" + link[1].Substring(2) + ")").Groups[1].Value;
				web.Get("WebSource/BBS/" + System.Web.HttpUtility.HtmlDecode(href));
				Assert.Contains("value=\"" + System.Web.HttpUtility.HtmlEncode(link[1]) + "\"", web.Html);
			}
		}
	}
}
