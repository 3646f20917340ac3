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
			string row = html.Substring(html.IndexOf(title));
			row = row.Substring(0, row.IndexOf("</tr>"));
			Assert.Matches("<td>1</td>\\s*<td>2</td>", row);
			Assert.Contains("<a href=\"message_send.aspx?name=" + author + "\" target=\"_blank\">" + author + "</a>", row);
		}
	}
}
