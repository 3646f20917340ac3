/*
 * Lists the forum log from "Site_Log" one page at a time. Page_Load checks the session, sets the
 * pager's record count from SiteLogCount and binds the current page through DataBindChannel. The
 * PageChanged handler moves the pager to the requested page and binds again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	///admin_bbs_log 的摘要说明。
	/// </summary>
	public class admin_bbs_log : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGridAdmin;
		public WebClassOne.AboutBBS recordlist=new WebClassOne.AboutBBS();

		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"] !=null)
			{
				// The AboutCheck instance is discarded straight away, so any effect it has comes
				// from its constructor.
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else{ 
				Response.Redirect( "../logine.aspx");
			}
			// The count is set before binding, because the page count shown in the info text
			// depends on it.
			AspNetPager1.RecordCount=recordlist.SiteLogCount("Site_Log");
			DataBindChannel();

		}

		public void DataBindChannel()
		{
			// This is a 1-based page turned into a row offset. With a PageSize of 10, page 1 gives
			// offset 0 and page 4 gives offset 30.
			int limitStart=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int limitCount=AspNetPager1.PageSize;
			DataSet ds=recordlist.SiteLog("Site_Log",limitStart, limitCount);
			DataGridAdmin.DataSource=ds.Tables["Site_Log"];
			DataGridAdmin.DataBind();
			// The info text is rebuilt from scratch on each bind rather than appended to the
			// previous text.
			AspNetPager1.CustomInfoText="记录总数：<b>"+AspNetPager1.RecordCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText=AspNetPager1.CustomInfoText +" 总页数：<b>"+AspNetPager1.PageCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText=AspNetPager1.CustomInfoText +" 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";
		}


		#region Web Form 设计器生成的代码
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
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// Page_Load has already bound the old page during this postback, so the handler binds
			// again with the new index.
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			DataBindChannel();
		}
	}
}
