/*
 * Reads and edits the channel tree in Admin_Channel. A row with ChannelParent 0 is a top-level
 * channel; any other value is the ChannelId of its parent. Lookups return either the top level or
 * the children of one parent, each ordered by ChannelOrder. Top-level and child channels have
 * separate add and edit methods, because only the child versions write ChannelLink and
 * ChannelParent.
 */
using System;
using System.Web;
using System.Data;
using DBclass;

namespace WebClassOne
{
	public class AboutChannel:DBclass.DBclass
	{

		public AboutChannel()
		{
			// Throws when built outside a web request, since HttpContext.Current is then null.
			OpenDebug(HttpContext.Current.Response.Output);
		}

		#region 频道获取
		//版块获取
		public DataSet MainChannel(string tablename)
		{
			string strsql="Select  * from Admin_Channel where ChannelParent=0 order by ChannelOrder Asc";
			return ExecuteSqlDs(strsql,tablename);
		}
		public DataSet MainSChannel(int ChannelParentA,string tablename)
		{
			string strsql="Select  * from Admin_Channel where ChannelParent="+ChannelParentA+" order by ChannelOrder asc ";
			return ExecuteSqlDs(strsql,tablename);
		}
		//版块验证
		public int AddChannelExits(string ChannelTitleA)
		{
			string strsql="Select ChannelTitle from Admin_Channel where ChannelTitle='"+SqlText.Escape(ChannelTitleA)+"'";
			// Looks the title up across every level of the tree, not only among siblings.
			return ExecScalar(strsql);
		}
		//版块获取
		public DataSet MainChannelDetail(int ChannelIdA,string tablename)
		{
			string strsql="Select  ChannelId,ChannelTitle,ChannelOrder,ChannelCode,ChannelLink from Admin_Channel where ChannelId="+ChannelIdA+" ";
			return ExecuteSqlDs(strsql,tablename);
		}
		//版块增加
		public int AddChannel(string ChannelTitleA,int ChannelOrderA,string ChannelCodeA)
		{
			int n=0;
			string strsql="Insert into Admin_Channel(ChannelTitle,ChannelOrder,ChannelCode)";
			// ChannelParent is not written, so the new row takes the column's default. MainChannel
			// shows the row only if that default is 0.
			strsql+="values('"+SqlText.Escape(ChannelTitleA)+"',"+ChannelOrderA+",'"+SqlText.Escape(ChannelCodeA)+"')";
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
		//版块增加
		public int AddChannelS(string ChannelTitleA,int ChannelOrderA,string ChannelCodeA,
			string ChannelLinkA,int ChannelParentA)
		{
			int n=0;
			string strsql="Insert into Admin_Channel(ChannelTitle,ChannelOrder,ChannelCode,ChannelLink,ChannelParent)";
			strsql+="values('"+SqlText.Escape(ChannelTitleA)+"',"+ChannelOrderA+",'"+SqlText.Escape(ChannelCodeA)+"','"+SqlText.Escape(ChannelLinkA)+"',"+ChannelParentA+")";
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
		public int EditChannel(string ChannelTitleA,int ChannelOrderA,int ChannelIdA,string ChannelCodeA)
		{
			int n=0;
			// Neither edit method changes ChannelParent, so a channel cannot be moved to another
			// parent through them.
			string strsql="update Admin_Channel set ChannelTitle='"+SqlText.Escape(ChannelTitleA)+"',ChannelOrder="+ChannelOrderA;
			strsql+=",ChannelCode='"+SqlText.Escape(ChannelCodeA)+"' where ChannelId="+ChannelIdA+" ";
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
		public int EditChannelS(string ChannelTitleA,int ChannelOrderA,string ChannelCodeA,
			string ChannelLinkA,int ChannelIdA)
		{
			int n=0;
			string strsql="update Admin_Channel set ChannelTitle='"+SqlText.Escape(ChannelTitleA)+"',ChannelOrder="+ChannelOrderA;
			strsql+=",ChannelCode='"+SqlText.Escape(ChannelCodeA)+"',ChannelLink='"+SqlText.Escape(ChannelLinkA)+"' where ChannelId="+ChannelIdA+" ";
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
		//删除时将子节点一块删除
		public int DelChannel(int ChannelIdA)
		{
			int n=0;
			// Removes the channel and its direct children only. For example, deleting 3, whose
			// child 8 has a child 12, removes 3 and 8 and leaves 12. Any result of at least 1
			// counts as success, since several rows can be removed.
			string strsql="Delete from Admin_Channel where ChannelId="+ChannelIdA+" or ChannelParent="+ChannelIdA+"";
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

	}
}
