/*
 * Supports the admin shell: channel lists, loading an admin's record by name, the login check with
 * last-login stamping, and the first half of password recovery. In recovery, EditAdminLastGet
 * stores a value in AdminWordBy, and SelectUsernameA then accepts it as a password.
 * AboutAdminD.EditPass later replaces AdminWord and empties AdminWordBy.
 */
using System;
using System.Web;
using System.Data;
using DBclass;

namespace WebClassOne
{
	public class AboutManage:DBclass.DBclass
	{

		public AboutManage()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}

		//repeater开始
		public DataSet ChannelRepeater(string tablename1,string tablename2)
		{
			string strsql="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel where ChannelParent=0 order by ChannelOrder asc";
			string strsql1="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel order by ChannelOrder asc";
			// Passes both the top-level query and the full channel query to
			// ExecuteSqlChannelReapter, with one table name for each.
			return ExecuteSqlChannelReapter(strsql,strsql1,tablename1,tablename2);
		}
		//repeater结束
		//repeater开始
		public DataSet ChannelRepeaterP(string tablename)
		{
			string strsql="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel where ChannelParent=0 order by ChannelOrder asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		public DataSet ChannelRepeaterC(string tablename)
		{
			string strsql="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel where ChannelParent<>0 order by ChannelOrder asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		//repeater结束
		//管理员数据
		#region 管理员获取
		public DataSet AdminDet(string AdminCountA,string tablename)
		{
			string strsql="Select  AdminId,AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage,AdminLastLogin,AdminLastLoginIp from Admin_Infor where AdminCount='"+SqlText.Escape(AdminCountA)+"' ";
			return ExecuteSqlDs(strsql,tablename);
		}
		//管理员
		#endregion


		//管理员检查

		#region 管理员验证
		public int SelectUsernameA(string username,string userpass)
		{
			string strsql;
			// Performs the same check as AboutAdminD.SelectUsernameA.
			strsql="Select AdminCount from Admin_Infor where AdminCount="+str(username)+" and (AdminWord="+str(userpass)+" or AdminWordBy="+str(userpass)+")";
			return ExecScalar(strsql);
		}
		public int EditAdminLast(string AdminCountA,string AdminLastLoginA,string AdminLastLoginIpA)
		{
			int n=0;
			// Both values are stored as text exactly as given, so the caller chooses the time
			// format.
			string strsql="update Admin_Infor set AdminLastLogin='"+SqlText.Escape(AdminLastLoginA)+"',AdminLastLoginIp='"+SqlText.Escape(AdminLastLoginIpA)+"' where AdminCount='"+SqlText.Escape(AdminCountA)+"' ";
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
		public int PassGetS(string username)
		{
			// Looks the account up by name alone, with no password.
			string strsql="Select AdminCount from Admin_Infor where AdminCount="+str(username)+"";
			return ExecScalar(strsql);
		}
		public int EditAdminLastGet(string AdminCountA,string userpassbyA)
		{
			int n=0;
			// Writes the recovery value without touching AdminWord, so both values work at login
			// until EditPass runs.
			string strsql="update Admin_Infor set AdminWordBy='"+SqlText.Escape(userpassbyA)+"' where AdminCount='"+SqlText.Escape(AdminCountA)+"' ";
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
		#endregion

	}
}
