/*
 * Admin-side data access for the forum: boards in Main_Type, their moderators in Main_Type_Admin,
 * member accounts, the moderation log and uploaded files. Each method runs one SQL statement
 * through the inherited DBclass helpers. Multi-step jobs take one call per table, and nothing here
 * ties those calls into a transaction. Examples are removing a board with its moderators, articles
 * and log rows, or removing a member with their articles, messages, uploads and log rows. Paged
 * lists pair an ExecuteSqlDsReapter query with a count method that uses the same filter.
 */
using System;
using System.Web;
using System.Data;
using DBclass;

namespace WebClassOne
{
	public class AboutBBS:DBclass.DBclass
	{

		public AboutBBS()
		{
			// HttpContext.Current must be set, so this class can only be built during a web
			// request.
			OpenDebug(HttpContext.Current.Response.Output);
		}

#region 版块设置/BBSSet
	#region 论坛设置
		//论坛列表
		public DataSet BBSList(string tablename)
		{
			string strsql="Select MainId,MainTitle,MainContent,MainManager,MainOrder,JpgImages from Main_Type  order by MainOrder Asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		 //编辑论坛
		 public DataSet BBSListE(int MainIdA,string tablename)
		{
			string strsql="Select MainId,MainTitle,MainContent,MainManager,MainOrder,JpgImages from Main_Type  where MainId="+MainIdA+"";
			return ExecuteSqlDs(strsql,tablename);
		}
		 //增加  论坛
		 public int AddBBS(string MainTitleA,string MainContentA,int MainOrderA)
		{
			int n=0;
			string strsql="Insert into Main_Type(MainTitle,MainContent,MainOrder)";
			// MainManager and JpgImages are not inserted, so a new board starts with the table's
			// defaults for them.
			strsql+="values('"+SqlText.Escape(MainTitleA)+"','"+SqlText.Escape(MainContentA)+"',"+MainOrderA+")";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		 //修改 论坛
		 public int EditBBS(string MainTitleA,string MainContentA,int MainOrderA,int MainIdA)
		{
			int n=0;
			string strsql="update  Main_Type set MainTitle='"+SqlText.Escape(MainTitleA)+"',MainContent='"+SqlText.Escape(MainContentA)+"',MainOrder="+MainOrderA+" where MainId="+MainIdA+" ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//删除论坛
		 public int DelBBS(int MainIdA)
		{
			int n=0;
			// Removes only the board row. Its moderators, articles and log entries are removed by
			// DelBBSAdmin, DelBBSArticle and DelBBSLog(int), each of which matches a board id in
			// its own table.
			string strsql="Delete from  Main_Type where MainId="+MainIdA+" ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//删除论坛的版主
		 public int DelBBSAdmin(int MainAdminForumIdA)
		{
			int n=0;
			string strsql="Delete from  Main_Type_Admin where MainAdminForumId="+MainAdminForumIdA+" ";
			n=ExecuteSql(strsql);
			// Uses >= 1 rather than == 1 because the filter can match many rows; the other bulk
			// deletes below follow the same rule.
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//删除论坛的article
		 public int DelBBSArticle(int MainAdminForumIdA)
		{
			int n=0;
			// Articles are tied to a board through ArticleType, which is compared with the board
			// id here.
			string strsql="Delete from  Article_List where ArticleType="+MainAdminForumIdA+" ";
			n=ExecuteSql(strsql);
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//删除论坛的log
		 public int DelBBSLog(int LogBoardidA)
		{
			int n=0;
			string strsql="Delete from Site_Log where LogBoardid="+LogBoardidA+" ";
			n=ExecuteSql(strsql);
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
	#endregion
	#region 版主设置
		//版主列表
		 public DataSet BBSManagerList(string tablename,int MainAdminForumIdA)
		{
			string strsql="Select MainAdminId,MainAdminForumName,MainAdminName from Main_Type_Admin where MainAdminForumId="+MainAdminForumIdA+" order by MainAdminId Asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		//版主增加
		 public int AddBBSManagerExits(string MainAdminNameA,int MainAdminForumIdA)
		{
			// Counts how often this name already appears as a moderator of this board. Together
			// with AddBBSUserExits, this lets a caller refuse a duplicate or unknown member before
			// AddBBSManager inserts.
			string strsql="Select Count(MainAdminForumId) from Main_Type_Admin where MainAdminName='"+SqlText.Escape(MainAdminNameA)+"' and MainAdminForumId="+MainAdminForumIdA+"";
			return ExecuteCount(strsql);
		}
		//版主增加
		 public int AddBBSUserExits(string UserCountA)
		{
			string strsql="Select Count(UserId) from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"' ";
			return ExecuteCount(strsql);
		}
		//版主增加
		 public int AddBBSManagerCount(int MainAdminForumIdA)
		{
			// Counts every moderator row of this board, whatever the name.
			string strsql="Select Count(MainAdminForumId) from Main_Type_Admin where  MainAdminForumId="+MainAdminForumIdA+"";
			return ExecuteCount(strsql);
		}
		//版主增加
		 public int AddBBSManager(int MainAdminForumIdA,
			 string MainAdminForumNameA,string MainAdminNameA)
		{
			int n=0;
			string strsql="Insert into Main_Type_Admin(MainAdminForumId,MainAdminForumName,MainAdminName)";
			// The board name is copied into the moderator row at insert time. Renaming a board
			// through EditBBS therefore leaves existing rows holding the old name.
			strsql+="values("+MainAdminForumIdA+",'"+SqlText.Escape(MainAdminForumNameA)+"','"+SqlText.Escape(MainAdminNameA)+"')";			
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//版主增加
		 public int EditBBSManagerMain(string MainManagerA,int MainIdA)
		{
			int n=0;
			// Overwrites the board's MainManager text in full. This text is a separate copy from
			// the Main_Type_Admin rows and is not kept in step with them by this code.
			string strsql="update  Main_Type set MainManager='"+SqlText.Escape(MainManagerA)+"' where MainId="+MainIdA+" ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//版主增加
		 public int EditBBSManageUser(string UserCountA)
		{
			int n=0;
			// Raises the member to UserLevel 2. The reserved account is excluded by the WHERE
			// clause, so for that name the call matches no row and returns 0.
			string strsql="update User_Infor set UserLevel=2  where UserCount='"+SqlText.Escape(UserCountA)+"' and UserCount<>'超级站长' ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		 //版主取消
		 public int EditBBSManageUserBackC(string UserCountA)
		{
			// Counts moderator rows for this name across all boards. A result above 0 after a
			// removal means the member still moderates at least one board.
			string strsql="Select Count(MainAdminId) from Main_Type_Admin where MainAdminName='"+SqlText.Escape(UserCountA)+"' ";
			return ExecuteCount(strsql);
		}
		 public int EditBBSManageUserBack(string UserCountA)
		{
			int n=0;
			// Sets the member back to UserLevel 0, the reverse of EditBBSManageUser.
			string strsql="update User_Infor set UserLevel=0  where UserCount='"+SqlText.Escape(UserCountA)+"' and UserCount<>'超级站长' ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//删除版主
		 public int DelBBSAdminL(int MainAdminIdA)
		{
			int n=0;
			// Deletes one moderator row by its own MainAdminId, not by board. The member's
			// UserLevel is left unchanged.
			string strsql="Delete from  Main_Type_Admin where MainAdminId="+MainAdminIdA+" ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//删除版主

#endregion
		//用户管理
	#region 用户管理
		//repeater控件开始
		public DataSet UserList(string tablename,int repeatestr1,int repeatestr2)
		{
			// Uses the same filter as UserListCount, so the total from that method describes the
			// same set of rows.
			string strsql="Select UserId,UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign,UserIp,UserPost,UserLevel,UserLock,UserRegtime from User_Infor where UserCount<>'超级站长' order by UserId desc";
			return ExecuteSqlDsReapter(strsql,repeatestr1,repeatestr2,tablename);
		}
		public int UserListCount(string tablename)
		{
			string strsql="Select Count(UserId) from User_Infor where UserCount<>'超级站长'";
			return ExecuteCount(strsql);
		}
		//repeater控件结束
		public DataSet UserListDet(int UserIdA,string tablename)
		{
			string strsql="Select UserId,UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign,UserIp,UserPost,UserLevel,UserLock,UserRegtime from User_Infor where UserId="+UserIdA+" and UserCount<>'超级站长' order by UserId desc";
			return ExecuteSqlDs(strsql,tablename);
		}
		 public int DelBBSUser(int UserIdA)
		{
			int n=0;
			string strsql="Delete from  User_Infor where UserId="+UserIdA+" ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		public int DelBBSUserArticle(string ArticleAuthorA)
		{
			int n=0;
			// Articles are tied to members by name through ArticleAuthor, not by UserId, so the
			// caller passes the account name.
			string strsql="Delete from Article_List where ArticleAuthor='"+SqlText.Escape(ArticleAuthorA)+"' ";
			n=ExecuteSql(strsql);
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}

		public int DelBBSUserMessage(string MessageTakerA)
		{
			int n=0;
			// Matches only MessageTaker; rows where the name appears in other columns are kept.
			string strsql="Delete from Site_Message where MessageTaker='"+SqlText.Escape(MessageTakerA)+"' ";
			n=ExecuteSql(strsql);
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		public DataSet BBSUserUpfile(string UpfileUsernameA,string tablename)
		{
			// Returns only UpfileFilename for each of the member's uploads. These names are lost
			// once DelBBSUserUpfile removes the rows, so they must be read first.
			string strsql="Select UpfileFilename from Site_Upfile where UpfileUsername='"+SqlText.Escape(UpfileUsernameA)+"'";
			return ExecuteSqlDs(strsql,tablename);
		}
		public int BBSUserUpfileCount(string UpfileUsernameA)
		{
			string strsql="Select Count(UpfileID) from Site_Upfile where UpfileUsername='"+SqlText.Escape(UpfileUsernameA)+"'";
			return ExecuteCount(strsql);
		}
		public int DelBBSUserUpfile(string UpfileUsernameA)
		{
			int n=0;
			string strsql="Delete from Site_Upfile where UpfileUsername='"+SqlText.Escape(UpfileUsernameA)+"' ";
			n=ExecuteSql(strsql);
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}

		/// <summary>
		/// This string overload matches LogToUser, while the int version matches LogBoardid. The
		/// argument's type picks which column is filtered.
		/// </summary>
		public int DelBBSLog(string LogToUserA)
		{
			int n=0;
			string strsql="Delete from Site_Log where LogToUser='"+SqlText.Escape(LogToUserA)+"' ";
			n=ExecuteSql(strsql);
			if(n>=1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		//用户查找
		public DataSet UserListSearch(string UserCountA,string tablename)
		{
			string strsql="Select UserId from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"' and UserCount<>'超级站长' ";
			return ExecuteSqlDs(strsql,tablename);
		}
		#endregion

		//site log
		#region 管理日志
		//repeater控件开始
		public DataSet SiteLog(string tablename,int repeatestr1,int repeatestr2)
		{
			// Returns the newest entries first, ordered by LogId descending.
			string strsql="Select LogId,LogAnnounceid,LogBoardid,LogToUser,LogAdminName,LogContent,LogTime,LogIp from Site_Log order by LogId desc";
			return ExecuteSqlDsReapter(strsql,repeatestr1,repeatestr2,tablename);
		}
		public int SiteLogCount(string tablename)
		{
			string strsql="Select Count(LogId) from Site_Log ";
			return ExecuteCount(strsql);
		}
		//repeater控件结束
		#endregion


		//site file
		#region 文件管理器
		//repeater控件开始
		public DataSet SiteUpfile(string tablename,int repeatestr1,int repeatestr2)
		{
			string strsql="Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile order by UpfileId desc";
			return ExecuteSqlDsReapter(strsql,repeatestr1,repeatestr2,tablename);
		}
		public int SiteUpfileCount(string tablename)
		{
			string strsql="Select Count(UpfileId) from Site_Upfile ";
			return ExecuteCount(strsql);
		}
		//repeater控件结束
		public DataSet UpfileDet(int UpfileIdA,string tablename)
		{
			string strsql="Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile where UpfileId="+UpfileIdA+" ";
			return ExecuteSqlDs(strsql,tablename);
		}
		public int DelFileDet(int UpfileIdA)
		{
			int n=0;
			// Removes only the database row; this code does not touch the file named in
			// UpfileFilename.
			string strsql="Delete from  Site_Upfile where UpfileId="+UpfileIdA+" ";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		public DataSet AddFileBCount(string tablename)
		{
			// SUM over an empty table gives NULL in SQL, so with no uploads FileCountAll holds
			// DBNull rather than 0.
			string strsql="select Sum(UpfileFileSize) as FileCountAll  from Site_Upfile";
			return ExecuteSqlDs(strsql,tablename);
		}
		#endregion

		#endregion


	}

}
