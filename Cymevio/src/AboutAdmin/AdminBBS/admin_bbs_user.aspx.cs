/*
 * Shows the forum users one page at a time through an AspNetPager and a DataGrid, and forwards
 * name searches to the search page. Every request, postbacks included, checks the session, sets
 * the total record count and binds the current page. A page change then sets the new index and
 * binds again with it.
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
	/// admin_bbs_user 的摘要说明。
	/// </summary>
	public class admin_bbs_user : System.Web.UI.Page
	{
		protected DataGrid DataGridAdmin;
		protected AspNetPager AspNetPager1;
		protected TextBox username;
		protected Button usersearch;
		//实例化插入类(AboutBBS)对象
        public WebClassOne.AboutBBS recordlist = new WebClassOne.AboutBBS();
		
		//判断用户权限
		public string GetPower(string power)
		{
			// Only the exact string "0" counts as an ordinary user; any other value, empty
			// included, returns red moderator markup. It is public so the page's data-binding
			// expressions can call it.
			string returnstr;
            if(power=="0")
				returnstr="普通";
			else
				returnstr="<font color=red>版主</font>";
			return returnstr;
		}

		//判断用户锁定状态
		public string GetLock(string power)
		{
			// Same rule as GetPower, applied to the lock flag: only "0" reads as unlocked.
			string returnstr;
            if(power=="0")
				returnstr="未锁定";
			else
				returnstr="<font color=red>用户锁定</font>";
			return returnstr;
		}

		//页面代码
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			else
			{
				//得到内容授权判断
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}

			//获得返回的记录数
			AspNetPager1.RecordCount=recordlist.UserListCount("User_Infor");

			//调用函数
			DataBindChannel();
		}

		//传递函数参数
		public void DataBindChannel()
		{
			// Turns the 1-based page index into a row offset. With PageSize 20 and
			// CurrentPageIndex 3, rows start at 40 and 20 are requested.
			int limitStart = AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1);
			int limitCount = AspNetPager1.PageSize;
			//处理需要返回的参数
			DataSet myuserinfor = recordlist.UserList("User_Infor",limitStart,limitCount);
			DataGridAdmin.DataSource=myuserinfor.Tables["User_Infor"];
			DataGridAdmin.DataBind();
			//绑定分页控件参数
			AspNetPager1.CustomInfoText = "记录总数：<b>" + AspNetPager1.RecordCount + "</b>";
			AspNetPager1.CustomInfoText += " 总页数：<b>"+AspNetPager1.PageCount+"</b>";
			AspNetPager1.CustomInfoText += " 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex+"</b></font>";                                     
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
			this.AspNetPager1.PageChanged += new PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.usersearch.Click += new System.EventHandler(this.usersearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//分页控件
		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			// Page_Load has already bound the old page when this handler runs, so the grid is
			// bound a second time with the new index.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			DataBindChannel();
		}


		/// <summary>
		/// UrlEncode keeps spaces, ampersands and non-ASCII characters in the name intact in the
		/// query string. The search page does the lookup.
		/// </summary>
		private void usersearch_Click(object sender, System.EventArgs e)
		{
			//返回字段判断
			Response.Redirect("admin_bbs_user_search.aspx?name="+Server.UrlEncode(username.Text));
		}

	}
}
