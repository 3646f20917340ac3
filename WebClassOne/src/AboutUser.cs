/*
 * Builds SQL for the member pages (registration, password reset, profile edits, and paged lists of
 * a user's articles, messages and uploads) and runs it through the inherited DBclass helpers.
 * Every string argument goes through SqlText.Escape and is wrapped in single quotes, while int
 * arguments are concatenated as bare numbers. Each paged list method pairs with a Count method
 * that uses the same filter, so a page can show one slice and also the total. No state is kept
 * between calls apart from the debug writer bound in the constructor.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace WebClassOne
{
	public class AboutUser:DBclass.DBclass
	{
		public AboutUser()
		{
			// Reads HttpContext.Current, so an instance can only be built while an HTTP request is
			// in progress; outside one, Current is null and this line throws.
			OpenDebug(HttpContext.Current.Response.Output);
		}
		////insert
		/// <summary>
		/// 添加用户
		/// </summary>
		public int AddUser(string UserCountA, string UserPasswordA, string UserMaleA, string UserEmailA, int UserOicqA, string UserHomepageA, string UserSignA, string UserIpA)
		{
			int result = 0;
			string sql = "Insert into User_Infor(UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign,UserIp)";
			// UserOicqA is an int, so it goes in unquoted; each string has its quotes doubled
			// before it is wrapped, e.g. O'Neil becomes 'O''Neil'.
			sql += "values('" + SqlText.Escape(UserCountA) + "','" + SqlText.Escape(UserPasswordA) + "','" + SqlText.Escape(UserMaleA) + "','" + SqlText.Escape(UserEmailA) + "'," + UserOicqA + ",'" + SqlText.Escape(UserHomepageA) + "','" + SqlText.Escape(UserSignA) + "','" + SqlText.Escape(UserIpA) + "')";
			result = ExecuteSql(sql);
			// Turns the affected-row count into a flag: exactly one inserted row gives 1, and any
			// other count gives 0.
			if (result == 1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		////select
		/// <summary>
		/// 检查注册帐户是否已经存在
		/// </summary>
		public int AddUserExits(string UserCountA)
		{
			string sql = "Select UserId from User_Infor where UserCount='" + SqlText.Escape(UserCountA) + "'";
			// Passes the first UserId for the account to ExecScalar, so the int returned depends
			// on that helper; PassUserExits counts the matches instead.
			return ExecScalar(sql);
		}
		public int PassUserExits(string UserCountA)
		{
			string sql = "Select Count(UserId) from User_Infor where UserCount='" + SqlText.Escape(UserCountA) + "'";
			return ExecuteCount(sql);
		}
		////update
		/// <summary>
		/// 修改用户遗忘密码（以前是保存在UserPassword里面现在保存在UserPasswordBy里面）
		/// </summary>
		public int EditUserLastGet(string UserCountA, string UserPasswordByA)
		{
			int result = 0;
			// Writes the reset password to UserPasswordBy and leaves UserPassword as it is;
			// PassJudge and LoginClass.UsernameCount accept either column, so both passwords log
			// in until UserPassUpdate blanks UserPasswordBy.
			string sql = "update User_Infor set UserPasswordBy='" + SqlText.Escape(UserPasswordByA) + "' where UserCount='" + SqlText.Escape(UserCountA) + "' ";
			result = ExecuteSql(sql);
			// If more than one row shares the account name, the count is above 1 and the method
			// still reports 0.
			if (result == 1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		public DataSet UserDet(string UserCountA, string tablename)
		{
			// Selects only the e-mail column, into a DataSet table named by tablename.
			string sql = "Select UserEmail from User_Infor where UserCount='" + SqlText.Escape(UserCountA) + "' ";
			return ExecuteSqlDs(sql, tablename);
		}
		////select
		/// <summary>
		/// 显示用户发表的文章列表
		/// </summary>
		public DataSet ArticleRepeater(string tablename, int repeatestr1, int repeatestr2, string ArticleAuthorA)
		{
			string sql = "Select ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName";
			// ArticleParent=0 keeps top-level topics and leaves out replies; a higher
			// ArticleStateTop sorts first, then the newest ArticleDateOrder, which
			// AddArticle.AddArticleE refreshes on each reply.
			sql += ",ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleAuthor='" + SqlText.Escape(ArticleAuthorA) + "' order by ArticleStateTop desc,ArticleDateOrder desc";
			// repeatestr1 and repeatestr2 go straight to the paging helper; ArticleCount applies
			// the same filter to give the total.
			return ExecuteSqlDsReapter(sql, repeatestr1, repeatestr2, tablename);
		}
		////文章总数
		public int ArticleCount(string ArticleAuthorA)
		{
			string sql = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleAuthor='" + SqlText.Escape(ArticleAuthorA) + "'";
			return ExecuteCount(sql);
		}
		/// <summary>
		/// 修改前显示详细
		/// </summary>
		public DataSet UserDetUpdate(string UserCountA, string tablename)
		{
			// Loads the current profile, password included, to fill an edit form before
			// UserInforUpdate or UserPassUpdate.
			string sql = "Select UserId,UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign from User_Infor where UserCount='" + SqlText.Escape(UserCountA) + "' ";
			return ExecuteSqlDs(sql, tablename);
		}

		public int UserInforUpdate(string UserCountA, string UserMaleA, string UserEmailA, string UserOicqA, string UserHomepageA, string UserSignA, string UserIpA)
		{
			// Here UserOicq arrives as a string and is quoted, whereas AddUser writes it as a bare
			// int.
			string sql = "Update User_Infor set UserMale='" + SqlText.Escape(UserMaleA) + "',UserEmail='" + SqlText.Escape(UserEmailA) + "',UserOicq='" + SqlText.Escape(UserOicqA) + "',UserHomepage='" + SqlText.Escape(UserHomepageA) + "',UserSign='" + SqlText.Escape(UserSignA) + "',UserIp='" + SqlText.Escape(UserIpA) + "' where UserCount='" + SqlText.Escape(UserCountA) + "'";
			return ExecScalar(sql);
		}
		public int PassJudge(string UserCountA, string UserPasswordA)
		{
			// Matches when the password equals either the stored password or the reset one from
			// EditUserLastGet, so a count of 1 means the credentials are accepted.
			string sql = "Select Count(UserId) from User_Infor where UserCount='" + SqlText.Escape(UserCountA) + "' and (UserPassword='" + SqlText.Escape(UserPasswordA) + "' or  UserPasswordBy='" + SqlText.Escape(UserPasswordA) + "')";
			return ExecuteCount(sql);
		}
		public int UserPassUpdate(string UserCountA, string UserPasswordA)
		{
			// Setting a new password also blanks UserPasswordBy, so a reset password stops working
			// from this point.
			string sql = "Update User_Infor set UserPassword='" + SqlText.Escape(UserPasswordA) + "',UserPasswordBy='' where UserCount='" + SqlText.Escape(UserCountA) + "'";
			return ExecScalar(sql);
		}
		////select
		public DataSet MessageRepeater(string tablename, int repeatestr1, int repeatestr2, string MessageTakerA)
		{
			// Lists messages newest first by MessageId; MessageCount gives the matching total for
			// paging.
			string sql = "Select MessageId,MessageSender,MessageTaker,MessageTitle,MessageContent,MessageReadIf,MessageSendTime from Site_Message where MessageTaker='" + SqlText.Escape(MessageTakerA) + "' order by MessageId desc";
			return ExecuteSqlDsReapter(sql, repeatestr1, repeatestr2, tablename);
		}
		////消息总数
		public int MessageCount(string MessageTakerA)
		{
			string sql = "Select Count(MessageId) from Site_Message where  MessageTaker='" + SqlText.Escape(MessageTakerA) + "'";
			return ExecuteCount(sql);
		}
		////select
		public DataSet MessageDet(string tablename, int MessageIdA)
		{
			string sql = "Select MessageId,MessageSender,MessageTaker,MessageTitle,MessageContent,MessageReadIf,MessageSendTime from Site_Message where  MessageId=" + MessageIdA + " ";
			return ExecuteSqlDs(sql, tablename);
		}
		/// <summary>
		/// 增加消息阅读次数
		/// </summary>
		public int EditMessageDet(int MessageIdA)
		{
			int result = 0;
			// MessageReadIf is a counter, not a boolean: each view adds 1, and
			// LoginClass.MessageExits treats 0 as unread.
			string sql = "update Site_Message set MessageReadIf=MessageReadIf+1  where MessageId=" + MessageIdA + " ";
			result = ExecuteSql(sql);
			if (result == 1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		public int DelMessageDet(int MessageIdA)
		{
			int result = 0;
			// Returns 1 only when exactly one row is removed, so an unknown id gives 0.
			string sql = "Delete from  Site_Message where MessageId=" + MessageIdA + " ";
			result = ExecuteSql(sql);
			if (result == 1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		////附件管理
		public DataSet UpfileRepeater(string tablename, int repeatestr1, int repeatestr2, string UpfileUsernameA)
		{
			// Lists uploads newest first by UpfileId; UpfileCount uses the same filter to give the
			// total.
			string sql = "Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile where UpfileUsername='" + SqlText.Escape(UpfileUsernameA) + "' order by UpfileId desc";
			return ExecuteSqlDsReapter(sql, repeatestr1, repeatestr2, tablename);
		}
		////附件总数
		public int UpfileCount(string UpfileUsernameA)
		{
			string sql = "Select Count(UpfileId) from Site_Upfile where  UpfileUsername='" + SqlText.Escape(UpfileUsernameA) + "'";
			return ExecuteCount(sql);
		}
		////附件详细
		public DataSet UpfileDet(int UpfileIdA, string tablename)
		{
			string sql = "Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile where UpfileId=" + UpfileIdA + " ";
			return ExecuteSqlDs(sql, tablename);
		}
		////删除附件
		public int DelFileDet(int UpfileIdA)
		{
			int result = 0;
			// Removes only the Site_Upfile row; nothing in this method touches a stored file.
			string sql = "Delete from  Site_Upfile where UpfileId=" + UpfileIdA + " ";
			result = ExecuteSql(sql);
			if (result == 1)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	}
}
