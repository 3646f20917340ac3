/*
 * Writes forum content: new topics and replies in Article_List, per-user post counters, reply
 * bookkeeping on a topic, visit counts, and upload records in Site_Upfile. AddArticleE complements
 * AddArticleR by raising the parent topic's reply count and setting its last replier and sort
 * time. UserPostAdd credits a user 2 posts and UserPostAddR credits 1. The inserts return only a
 * 0/1 flag, so ArticleDetRedirect is the only way in this class to read back the newest ArticleId.
 * Strings are escaped with SqlText.Escape, and numbers are concatenated directly.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace WebClassOne
{
	public class AddArticle:DBclass.DBclass
	{
		public AddArticle()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}
		////insert
		///<summary>
		///添加文章
		///</summary>
		public int AddArticleT(string ArticleMotifA,string ArticleContentA,string ArticleAuthorA,int ArticleTypeA)
		{
			int result=0;
			// ArticleParent is not listed, so it takes the table's default; AboutUser treats rows
			// with ArticleParent=0 as topics.
			string sql="Insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType) ";
			// ArticleTypeA is an int but is written inside quotes, e.g. 3 becomes '3'.
			sql+="values('"+SqlText.Escape(ArticleMotifA)+"','"+SqlText.Escape(ArticleContentA)+"','"+SqlText.Escape(ArticleAuthorA)+"','"+ArticleTypeA+"')";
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
        ///insert
        ///<summary>
        ///添加回复
        ///</summary>
        public int AddArticleR(string ArticleMotifA, string ArticleContentA, string ArticleAuthorA, int ArticleTypeA, int ArticleParentA)
        {
            int result = 0;
            string sql = "Insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType,ArticleParent) ";
            // ArticleParentA links the reply to its topic's ArticleId and goes in unquoted, e.g.
            // 42 ends the values list with ,42).
            sql += "values('" + SqlText.Escape(ArticleMotifA) + "','" + SqlText.Escape(ArticleContentA) + "','" + SqlText.Escape(ArticleAuthorA) + "','" + ArticleTypeA + "'," + ArticleParentA + ")";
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
        ///<summary>
        ///更新发帖数量（+2）
        ///</summary>
        public int UserPostAdd(string username)
        {
            // Adds 2 to UserPost; UserPostAddR below is the variant that adds 1.
            string sql = "Update User_Infor set UserPost=UserPost+2 where UserCount='" + SqlText.Escape(username) + "'";
            return ExecScalar(sql);
        }
        ///更新发帖数量（+1）
        public int UserPostAddR(string username)
        {
            string sql = "Update User_Infor set UserPost=UserPost+1 where UserCount='" + SqlText.Escape(username) + "'";
            return ExecScalar(sql);
        }
        ///afterAdd更新回复和回复人	
        ///<summary>
        ///更新回复数量、回复人和排序时间
        ///</summary>
        public int AddArticleE(string username, string ArticleDateOrderA, int ArticleIdA)
        {
            // Stores ArticleDateOrderA as a quoted string; AboutUser.ArticleRepeater sorts by this
            // column, so each reply moves its topic up that list.
            string sql = "Update Article_List set ArticleReplyNum=ArticleReplyNum+1,ArticleReplyName='" + SqlText.Escape(username) + "',ArticleDateOrder='" + SqlText.Escape(ArticleDateOrderA) + "' where ArticleId=" + ArticleIdA + "";
            return ExecScalar(sql);
        }
		///<summary>
		///增加文章访问次数
		///</summary>
		public int AddArticleNum(int ArticleIdA)
		{
			// Unlike the insert methods, this gives no 0/1 flag and returns ExecScalar's result as
			// it is.
			string sql="Update Article_List set ArticleVisited=ArticleVisited+1  where ArticleId="+ArticleIdA+"";
			return ExecScalar(sql);
		}
		///<summary>
		///用户是否被锁定
		///</summary>
		public DataSet UserLock(string tablename,string UserCountA)
		{
			// Fetches the lock flag, level and post count in one query so a caller can check all
			// three together.
			string sql="select UserLock,UserLevel,UserPost from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"'";		
			return ExecuteSqlDs(sql,tablename);
		}
		///文章跳转，取出最新的一条ID
		public DataSet ArticleDetRedirect(string tablename)
		{
			// Loads every ArticleId in descending order; the newest id is in the first row.
			string sql= "select ArticleId from  Article_List order by ArticleId desc";
			return ExecuteSqlDs(sql,tablename);
		}
		///以下部分是上传文件部分
		///<summary>
		///添加文件
		///</summary>
		public int AddFile(int UpfileBoardIDA,string UpfileUsernameA,string UpfileFilenameA,string UpfileFileTypeA,int UpfileFileSizeA)
		{
			int result=0;
			string sql="Insert into Site_Upfile(UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize) ";
			// Board id and file size are ints and go in unquoted.
			sql+="values("+UpfileBoardIDA+",'"+SqlText.Escape(UpfileUsernameA)+"','"+SqlText.Escape(UpfileFilenameA)+"','"+SqlText.Escape(UpfileFileTypeA)+"',"+UpfileFileSizeA+")";
			result=ExecuteSql(sql);
			if (result ==1)
			{
				return 1;
			}
			else
			{		
				return 0;
			}
		}
		///<summary>
		///文件大小统计
		///</summary>
		public DataSet AddFileBCount(string UpfileUsernameA,string tablename)
		{
			// Sums one user's upload sizes into the column FileCountAll; with no uploads SQL SUM
			// gives NULL, not 0, so the caller sees DBNull.
			string sql="select Sum(UpfileFileSize) as FileCountAll  from Site_Upfile where UpfileUsername='"+SqlText.Escape(UpfileUsernameA)+"' ";
			return ExecuteSqlDs(sql,tablename);
		}
		///文章管理的修改
		///<summary>
		///修改前显示详细
		///</summary>
		public DataSet ArticleDet(string tablename,int Aid)
		{
			// Fetches one row by id, whether topic or reply; ArticleParent tells which, with 0
			// marking a topic.
			string sql="select ArticleMotif,ArticleContent,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleDate,ArticleType,ArticleId,ArticleParent,ArticleStateTop from Article_List where ArticleId="+Aid+"";
			return ExecuteSqlDs(sql,tablename);
		}
		/// <summary>
		/// 修改文章
		/// </summary>
		public int EditArticle(int ArticleIdA,string ArticleMotifA,string ArticleContentA)
		{
			int result=0;
			// Changes only the title and content; author, type and counters stay as they are.
			string sql="update Article_List set ArticleMotif='"+SqlText.Escape(ArticleMotifA)+"',ArticleContent='"+SqlText.Escape(ArticleContentA)+"'";
			sql+=" where  ArticleId="+ArticleIdA+"";
			result=ExecuteSql(sql);				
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
