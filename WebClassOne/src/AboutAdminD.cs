/*
 * Data access for administrator accounts in Admin_Infor: the login check, listing, adding,
 * editing, deleting and password reset. Each method builds one SQL string and runs it through the
 * DBclass helpers it inherits. The list, load and delete queries skip the account named '超级站长', so
 * that row never reaches these pages and cannot be deleted here. Write methods return 1 only when
 * the helper's result is exactly 1, and 0 otherwise.
 */
using System;
using System.Web;
using System.Data;
using DBclass;

namespace WebClassOne
{
	public class AboutAdminD:DBclass.DBclass
	{

		public AboutAdminD()
		{
			// Needs a live ASP.NET request: HttpContext.Current is null outside one, so
			// constructing this class there throws.
			OpenDebug(HttpContext.Current.Response.Output);
		}

		#region 管理员检查 AdminCheckv  系统设置  修改完毕
		public int SelectUsernameA(string username,string userpass)
		{
			string strsql;
			// A login matches on either the stored AdminWord or the AdminWordBy value that
			// AboutManage.EditAdminLastGet writes during password recovery. Unlike the
			// SqlText.Escape literals elsewhere, no quotes are written around the str results
			// here.
			strsql="Select AdminCount from Admin_Infor where AdminCount="+str(username)+" and (AdminWord="+str(userpass)+" or AdminWordBy="+str(userpass)+")";
			return ExecScalar(strsql);
		}
		#endregion


#region 管理员设置 AdminSet  修改完毕
		//管理员表
		public DataSet AdminList(string tablename)
		{
			string strsql="Select  AdminId,AdminCount,AdminWord,AdminEmail,AdminManage,AdminLastLogin,AdminLastLoginIp,AdminPower from Admin_Infor where AdminCount<>'超级站长' order by AdminId Asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		//修改获取
		public DataSet AdminEdit(int AdminIdA,string tablename)
		{
			string strsql="Select  AdminId,AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage,AdminLastLogin,AdminLastLoginIp from Admin_Infor where AdminCount<>'超级站长' and AdminId="+AdminIdA+" ";
			return ExecuteSqlDs(strsql,tablename);
		}
		//修改获取
		//频道表
		public DataSet AdminChannelList(string tablename)
		{
			// Returns only child channels (ChannelParent not 0), grouped by parent.
			string strsql="Select ChannelId,ChannelTitle,ChannelCode  from Admin_channel where ChannelParent<>0 order by ChannelParent Asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		//频道表

		//增加 验证
		public int AddAdminExits(string AdminCountA)
		{
			string strsql="Select AdminCount from Admin_Infor where AdminCount='"+SqlText.Escape(AdminCountA)+"'";
			return ExecScalar(strsql);
		}
		//增加 验证
		//增加添加
		public int AddAdmin(string AdminCountA,string AdminWordA,
			string AdminEmailA,int AdminPowerA,
			string AdminManageA)
		{
			int n=0;
			string strsql="Insert into Admin_Infor(AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage)";
			strsql+="values('"+SqlText.Escape(AdminCountA)+"','"+SqlText.Escape(AdminWordA)+"','"+SqlText.Escape(AdminEmailA)+"',"+AdminPowerA+",'"+SqlText.Escape(AdminManageA)+"')";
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
		//增加添加
		//修改
		public int EditAdmin(string AdminWordA,
			string AdminEmailA,int AdminPowerA,			
			string AdminManageA,
			int AdminIdA)
		{
			int n=0;
			string strsql="update Admin_Infor set AdminWord='"+SqlText.Escape(AdminWordA)+"',";
			strsql+="AdminEmail='"+SqlText.Escape(AdminEmailA)+"',AdminPower="+AdminPowerA+",AdminManage='"+SqlText.Escape(AdminManageA)+"'";
			// The account name is not in the SET list, so an edit never renames an admin.
			strsql+=" where AdminId="+AdminIdA+"";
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
		//修改
		//删除获取
		public int DelAdminCount(string tablename)
		{
			// Counts admins whose AdminPower is 2, the same value that AboutCheck lets past its
			// channel check.
			string strsql="Select Count(AdminId) from Admin_Infor where AdminPower=2";
			return ExecuteCount(strsql);
		}
		//删除获取
		public DataSet DelAdminDetail(int AdminIdA,string tablename)
		{
			string strsql="Select AdminPower from Admin_Infor where AdminCount<>'超级站长' and AdminId="+AdminIdA+" ";
			return ExecuteSqlDs (strsql,tablename);
		}
		//删除
		public int DelAdmin(int AdminIdA)
		{
			int n=0;
			// Because the WHERE clause also filters on the name, a call with the reserved
			// account's id matches no row and returns 0.
			string strsql="Delete from Admin_Infor where AdminId="+AdminIdA+" and AdminCount<>'超级站长' ";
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
		//删除
#endregion

		
		//找回密码	
		public int EditPass(string AdminCountA,string AdminWordA)
		{
			int n=0;
			// Finishes a reset by storing the new AdminWord and emptying AdminWordBy. After this,
			// the recovery value set by AboutManage.EditAdminLastGet is no longer accepted by
			// SelectUsernameA.
			string strsql="update Admin_Infor set AdminWord='"+SqlText.Escape(AdminWordA)+"',AdminWordBy='' where AdminCount='"+SqlText.Escape(AdminCountA)+"' ";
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
		//找回密码	
	}
}
