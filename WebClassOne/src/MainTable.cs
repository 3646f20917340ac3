/*
 * Builds SQL text for a discussion board and its news and admin tables, then runs it through the
 * inherited DBclass helpers. Integer arguments go straight into the query text, and string
 * arguments pass through SqlText.Escape and are wrapped in single quotes. Reads return a DataSet
 * through ExecuteSqlDs, or through ExecuteSqlDsReapter when the caller supplies repeatestr1 and
 * repeatestr2. Counts come from ExecuteCount. Most writes collapse the value from ExecuteSql into
 * 1 or 0. Every instance writes its debug output to the current HTTP response, so instances only
 * work inside a request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using DBclass;
namespace WebClassOne
{
	/// <summary>
	/// Holds no fields of its own, so every call is independent and depends only on its arguments
	/// and the base class.
	/// </summary>
	public class MainTable: DBclass.DBclass
	{
		public MainTable()
		{
		
			// HttpContext.Current is null outside an ASP.NET request, so constructing this class
			// there throws before OpenDebug is reached.
			base.OpenDebug(HttpContext.Current.Response.Output);
		}
		public DataSet MainType(string tablename)
		{
			// The two correlated subqueries count, for each board row, its topics
			// (ArticleParent=0) and its replies (ArticleParent<>0), exposed as ArticleCountTitle
			// and ArticleCountReply. The tablename argument only goes on to ExecuteSqlDs.
			string myStr="Select  *,(Select Count(ArticleId)  from Article_List where Main_Type.MainId= Article_List.ArticleType and ArticleParent=0) as ArticleCountTitle,(Select Count(ArticleId)  from Article_List where Main_Type.MainId= Article_List.ArticleType and ArticleParent<>0) as ArticleCountReply  from  Main_Type order by MainOrder Asc";
		    return base.ExecuteSqlDs(myStr,tablename);
		}
		public DataSet ArticleRepeater(string tablename,int repeatestr1,int repeatestr2,int id)
		{
			// Lists only topics of board id. Because of the sort, rows with a higher
			// ArticleStateTop come first, and within equal values the newest ArticleDateOrder
			// leads.
			string myStr="Select ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType="+id+" order by ArticleStateTop desc,ArticleDateOrder desc";
		    // repeatestr1 and repeatestr2 are handed to the base helper unchanged; this method
		    // puts no limit on them.
		    return base.ExecuteSqlDsReapter(myStr,repeatestr1,repeatestr2,tablename);
		}
		public int ArticleCount(string tablename,int id)
		{
			// Uses the same filter as ArticleRepeater, so it gives the total number of topics that
			// listing can draw from.
			string myStr="Select Count(*) from Article_List where ArticleParent=0 and ArticleType="+id+"";
		    return base.ExecuteCount(myStr);
		}
		public DataSet ArticleDet(string tablename,int Aid)
		{
			// The inner join on ArticleAuthor=UserCount returns nothing when the author has no
			// User_Infor row, even if the article exists.
			string myStr="select ArticleMotif,ArticleContent,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleDate,ArticleType,ArticleId,ArticleParent,ArticleStateTop,UserSign,UserPost,UserLevel,UserRegtime from Article_List inner join User_Infor on Article_List.ArticleAuthor=User_Infor.UserCount where ArticleId="+Aid;
		    return base.ExecuteSqlDs(myStr,tablename);
		}
		public DataSet ArticleDetReply(string tablename,int repeatestr1,int repeatestr2,int Aid)
		{
			// Returns the direct children of Aid in ascending ArticleId order. The join again
			// drops replies whose author has no User_Infor row.
			string myStr="select ArticleId,ArticleMotif,ArticleContent,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleDate,ArticleType,UserSign,UserPost,UserLevel,UserRegtime from Article_List inner join User_Infor on Article_List.ArticleAuthor=User_Infor.UserCount where ArticleParent="+Aid+" order by ArticleId asc";
		    return base.ExecuteSqlDsReapter(myStr,repeatestr1,repeatestr2,tablename);
		}
		public int ArticleCountR(int Aid)
		{
			// Counts rows with ArticleParent=Aid without the User_Infor join, so it can be higher
			// than the number of rows ArticleDetReply returns.
			string myStr="select Count(ArticleId) from Article_List where ArticleParent="+Aid;
		    return base.ExecuteCount(myStr);
		}
		public DataSet MainBoardDet(string tablename,int id)
		{
			// Selects at most the board with MainId=id; an unknown id gives an empty table.
			string myStr="select MainId,MainTitle,MainManager from Main_Type where MainId="+id;
		    return base.ExecuteSqlDs(myStr,tablename);
		}
		public DataSet NewsClassListS(string tablename,int NewsClassTypeA)
		{
			string myStr="Select  NewsClassId,NewsClassTitle,NewsClassOrder,NewsClassContent,NewsClassType,JpgImages from News_Class where NewsClassType="+NewsClassTypeA+" order by NewsClassOrder Asc";
		    return base.ExecuteSqlDs(myStr,tablename);
		}
		public int AdminCountR(int MainAdminForumIdA,string MainAdminNameA)
		{
			// A nonzero result means the name appears in Main_Type_Admin for that board id.
			// Duplicate rows raise the count above 1.
			string myStr="select Count(MainAdminId) from Main_Type_Admin where MainAdminForumId="+MainAdminForumIdA+" and MainAdminName='"+SqlText.Escape(MainAdminNameA)+"'";
		    return base.ExecuteCount(myStr);
		}
		public int AddNewsList(string NewsTitleA,string NewsContentA,string NewsPubtimeA,int NewsSmallTypeA,int NewsBigTypeA,string NewsAuthorA)
		{
			int result = 0; 
			string myStr="Insert into News_List(NewsTitle,NewsContent,NewsPubtime,NewsSmallType,NewsBigType,NewsAuthor)";
			// NewsPubtimeA is stored as quoted text, so the database has to convert it to the
			// column's type.
			myStr=myStr+"values('"+SqlText.Escape(NewsTitleA)+"','"+SqlText.Escape(NewsContentA)+"','"+SqlText.Escape(NewsPubtimeA)+"',"+NewsSmallTypeA+","+NewsBigTypeA+",'"+SqlText.Escape(NewsAuthorA)+"')";
			result = base.ExecuteSql(myStr);
			// Only a return value of exactly 1 counts as success; 0, a negative value or anything
			// above 1 all give 0.
			if(result == 1)
				return 1;
			else
				return 0;
		}
		public int AddSiteLog(int LogAnnounceidA,int LogBoardidA,string LogToUserA,string LogAdminNameA,string LogContentA,string LogIpA)
		{
			int result = 0; 
			string myStr="Insert into Site_Log(LogAnnounceid,LogBoardid,LogToUser,LogAdminName,LogContent,LogIp)";
			// Both ids are numeric literals; the four text fields are escaped and quoted in column
			// order.
			myStr=myStr+"values("+LogAnnounceidA+","+LogBoardidA+",'"+SqlText.Escape(LogToUserA)+"','"+SqlText.Escape(LogAdminNameA)+"','"+SqlText.Escape(LogContentA)+"','"+SqlText.Escape(LogIpA)+"')";
			result = base.ExecuteSql(myStr);
			if(result == 1)
				return 1;
			else
				return 0;
		}
		public int EditState(int ArticleIdA)
		{
			int result = 0; 
			// Sets ArticleState to the fixed value 1 for one article and returns 1 only when
			// ExecuteSql reports 1.
			string myStr="update Article_List set ArticleState=1";
            myStr=myStr+" where  ArticleId="+ArticleIdA+"";
			result = base.ExecuteSql(myStr);
			if(result == 1)
				return 1;
			else
				return 0;
		}
		public int EditTop(int ArticleStateA,int ArticleIdA)
		{
			int result = 0; 
			// Writes the same value into both ArticleState and ArticleStateTop. A higher value
			// moves the topic up in ArticleRepeater, which sorts by ArticleStateTop descending.
			string myStr="update Article_List set ArticleState="+ArticleStateA+",ArticleStateTop="+ArticleStateA+"";
            myStr=myStr+" where  ArticleId="+ArticleIdA+"";
			result = base.ExecuteSql(myStr);
			if(result == 1)
				return 1;
			else
				return 0;
		}
		public int DelArticle(int ArticleIdA)
		{
			int result = 0; 
			// Removes the article and every row whose ArticleParent is that id, so one call
			// deletes a topic together with its direct replies.
			string myStr="Delete from Article_List where ArticleId="+ArticleIdA+" or ArticleParent="+ArticleIdA+"";
			result = base.ExecuteSql(myStr);
			// Accepts any value of 1 or more, unlike the other writers, because a topic with three
			// replies gives a result of 4 here.
			if(result >= 1)
				return 1;
			else
				return 0;
		}
		public int EditBBSUser(int UserLockA,string UserCountA)
		{
			int result = 0; 
			// The extra condition leaves one fixed account name untouched. For that name nothing
			// is updated and the method returns 0.
			string myStr="update User_Infor set UserLock="+UserLockA+"  where UserCount='"+SqlText.Escape(UserCountA)+"' and UserCount<>'超级站长' ";
			result = base.ExecuteSql(myStr);
			if(result == 1)
				return 1;
			else
				return 0;
		}
		public DataSet UserDet(string tablename,string UserCountA)
		{
			// Returns only UserLock; an unknown account gives an empty table rather than an error.
			string myStr="select UserLock from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"'";
		    return base.ExecuteSqlDs(myStr,tablename);
		}
		public int MessageUserCount(string UserCountA)
		{
			// Gives 0 when no account has that UserCount.
			string myStr="select Count(UserId) from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"'";
		    return base.ExecuteCount(myStr);
		}
		public int AddMessage(string MessageSenderA,string MessageTakerA,string MessageTitleA,string MessageContentA)
		{
			int result = 0; 
			string myStr="Insert into Site_Message(MessageSender,MessageTaker,MessageTitle,MessageContent)";
			// Sender and taker are stored as given, with no check that either account exists.
			myStr=myStr+"values('"+SqlText.Escape(MessageSenderA)+"','"+SqlText.Escape(MessageTakerA)+"','"+SqlText.Escape(MessageTitleA)+"','"+SqlText.Escape(MessageContentA)+"')";
			result = base.ExecuteSql(myStr);
			if(result == 1)
				return 1;
			else
				return 0;
		}
		/// <summary>
		/// Selects up to 300 topics from one of twelve query shapes. If title and author are both
		/// non-empty, the query filters on both. If only the title is set, it filters on the title
		/// alone. If the title is empty, it filters on the author alone, even when the author is
		/// empty too. typeA==0 matches titleA against ArticleMotif, and any other value matches it
		/// against ArticleContent. boardA==0 searches all boards. yeardateA=="0" skips the year
		/// filter.
		/// </summary>
		public DataSet ArticleSearchRepeater(string tablename,int repeatestr1,int repeatestr2,int boardA,int typeA,string titleA,string authorA,string yeardateA)
		{
			string myStr;
			// Escaping happens before the empty and "0" tests, so those tests see the escaped
			// values.
			titleA=SqlText.Escape(titleA);
			authorA=SqlText.Escape(authorA);
			yeardateA=SqlText.Escape(yeardateA);
			// The final else binds to this outer if, because every nested if already has its own
			// else. Example: titleA "abc", authorA "", boardA 3, typeA 0, yeardateA "0" gives
			// ArticleType=3 and ArticleMotif like '%abc%', newest first.
			if(titleA=="" || authorA=="")
				if(titleA!="" && authorA=="")
					if(boardA==0)
						if(typeA==0)
							if(yeardateA=="0")
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' order by ArticleDateOrder desc";
							else
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
						else
							if(yeardateA=="0")
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' order by ArticleDateOrder desc";
							else
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
					else
						if(typeA==0)
							if(yeardateA=="0")
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' order by ArticleDateOrder desc";
							else
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
						else
							if(yeardateA=="0")
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' order by ArticleDateOrder desc";
							else
								myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
				else 
					if(boardA==0)
						if(yeardateA=="0")
			myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleAuthor='"+authorA+"' order by ArticleDateOrder desc";
						else
			myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
					else
						if(yeardateA=="0")
			myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleAuthor='"+authorA+"' order by ArticleDateOrder desc";
						else
			myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
			else
				if(boardA==0)
					if(typeA==0)
						if(yeardateA=="0")
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' order by ArticleDateOrder desc";
						else
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
					else
						if(yeardateA=="0")
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' order by ArticleDateOrder desc";
						else
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
				else
					if(typeA==0)
						if(yeardateA=="0")
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' order by ArticleDateOrder desc";
						else
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
					else
						if(yeardateA=="0")
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' order by ArticleDateOrder desc";
						else
							myStr="Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' order by ArticleDateOrder desc";
		    // Every branch sets myStr, so the base helper always receives one of the twelve
		    // statements.
		    return base.ExecuteSqlDsReapter(myStr,repeatestr1,repeatestr2,tablename);
		}
		/// <summary>
		/// Uses the same branch tree as ArticleSearchRepeater, so the two agree on which rows
		/// match.
		/// </summary>
		public int ArticleSearchCount(int boardA,int typeA,string titleA,string authorA,string yeardateA)
		{
			string myStr;
			titleA=SqlText.Escape(titleA);
			authorA=SqlText.Escape(authorA);
			yeardateA=SqlText.Escape(yeardateA);
			// No top clause is used here, so the count can exceed the 300 rows the search returns;
			// for example, 450 matches count as 450.
			if(titleA=="" || authorA=="")
				if(titleA!="" && authorA=="")
					if(boardA==0)
						if(typeA==0)
							if(yeardateA=="0")
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' ";
							else
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' ";
						else
							if(yeardateA=="0")
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' ";
							else
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' ";
					else
						if(typeA==0)
							if(yeardateA=="0")
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' ";
							else
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' ";
						else
							if(yeardateA=="0")
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' ";
							else
								myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' and year(ArticleDateOrder)='"+yeardateA+"' ";
				else 
					if(boardA==0)
						if(yeardateA=="0")
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleAuthor='"+authorA+"'";
						else
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' ";
					else
						if(yeardateA=="0")
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleAuthor='"+authorA+"' ";
						else
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' ";
			else
				if(boardA==0)
					if(typeA==0)
						if(yeardateA=="0")
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' ";
						else
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' ";
					else
						if(yeardateA=="0")
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' ";
						else
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0 "+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' ";
				else
					if(typeA==0)
						if(yeardateA=="0")
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' ";
						else
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleMotif like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' ";
					else
						if(yeardateA=="0")
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' ";
						else
							myStr="Select Count(ArticleId) from Article_List where ArticleParent=0"+" and ArticleType="+boardA+" and ArticleContent like '%"+titleA+"%' and ArticleAuthor='"+authorA+"' and year(ArticleDateOrder)='"+yeardateA+"' ";
		    // No order by is needed because the statement only returns a count.
		    return base.ExecuteCount(myStr);
		}
		public int UserPostAdd(string username)
		{
			// Adds 5 to UserPost for the named account; an unknown name matches no row.
			string myStr="Update User_Infor set UserPost=UserPost+5 where UserCount='"+SqlText.Escape(username)+"'";
    		return base.ExecScalar(myStr);
		}
		public int UserPostDel(string username)
		{
			// Subtracts 6 with no lower bound, so a UserPost of 2 becomes -4.
			string myStr="Update User_Infor set UserPost=UserPost-6 where UserCount='"+SqlText.Escape(username)+"'";
    		return base.ExecScalar(myStr);
		}
		public int UserPostDelR(string username)
		{
			// Subtracts 3 with no lower bound and, like the other two, returns whatever ExecScalar
			// gives for the update statement.
			string myStr="Update User_Infor set UserPost=UserPost-3 where UserCount='"+SqlText.Escape(username)+"'";
    		return base.ExecScalar(myStr);
		}
	}
}
