/*
 * Deletes one moderator record as soon as the page loads, then brings the board's stored moderator
 * list and the user's record into line. The id query value names the moderator row, type names the
 * board and name names the user. After a successful delete it rebuilds the comma-separated list
 * from the remaining rows, or stores an empty string when none remain, and shows a link back to
 * the board's moderator page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using Wuqi.Webdiyer;

//导入本功能程序包
using WebClassOne;

namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	/// BBS版主删除页面cs文件 
	/// </summary>
	public class admin_bbs_main_managerdel : System.Web.UI.Page 
	{
		protected HyperLink HyperLink2;
		protected HyperLink HyperLink1;
		//实例化插入类(AboutBBS)对象
		public WebClassOne.AboutBBS recordlist = new WebClassOne.AboutBBS();
		public string mainagerlist;
		//页面代码
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"]!=null) 
			{
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else 
			{
				Response.Redirect("../logine.aspx");
			}
			// The back link uses type, the board, not id, which is the deleted moderator row.
			HyperLink1.NavigateUrl="admin_bbs_main_manager.aspx?id=" + Request.QueryString["type"];
			int i=recordlist.DelBBSAdminL(Convert.ToInt32(Request.QueryString["id"]));
			if(i==1)
			{
				int c=recordlist.AddBBSManagerCount(Convert.ToInt32(Request.QueryString["type"]));
				// The guard matters because trimming the final comma needs at least one name. With
				// no moderators left, the else branch stores an empty list.
				if(c>0)
				{
					DataSet mymanagerinfor = recordlist.BBSManagerList("Main_Type_Admin",Convert.ToInt32(Request.QueryString["type"]));
					for(int j=0;j<c;j++)
					{
						mainagerlist=mainagerlist + mymanagerinfor.Tables["Main_Type_Admin"].Rows[j][2].ToString() +",";
					}
					int n=mainagerlist.Length;
					mainagerlist=mainagerlist.Substring(0,n-1);
				}
				else
					mainagerlist="";
				//fh返回0则失败,1为成功
				recordlist.EditBBSManagerMain(mainagerlist,Convert.ToInt32(Request.QueryString["type"]));
				// EditBBSManageUserBack runs only when EditBBSManageUserBackC returns 0 for this
				// user name.
				int j1=recordlist.EditBBSManageUserBackC(Request.QueryString["name"].ToString());
				if(j1==0)
				{
					recordlist.EditBBSManageUserBack(Request.QueryString["name"].ToString());
				}
				HyperLink2.Text="记录删除成功,请返回..";
				HyperLink2.NavigateUrl="admin_bbs_main_manager.aspx?id=" + Request.QueryString["type"];
			}
			else 
			{
				// Any delete result other than 1 sends the request to the login page and skips the
				// list update.
				Response.Redirect("../logine.aspx");
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


	}
}
