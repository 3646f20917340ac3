/*
 * Shows forum search results in a paged grid. The criteria come from the query string written by
 * bbs_search: borderid, type, title, author and dateyear. Page_Load checks the login cookie and
 * sets the pager's RecordCount from MainTable.ArticleSearchCount, then calls DataBindA to fetch
 * one page through ArticleSearchRepeater. PageChanged stores the new index and rebinds. The count
 * and the page query receive the same criteria values.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;
	using Wuqi.Webdiyer;

	public class bbs_search_result : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Repeater parent;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		protected System.Web.UI.WebControls.Label Label6;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

		private MainTable Article=new MainTable();
		public int tid;
		private DataSet dsReapter = new DataSet();

		public string FormatString(string data1,string data2)
		{
			return "article_det.aspx?id="+data1+"&aid="+data2+"";
		}
		public string GetReply(Object o)
		{
			// DBNull or empty gives the "not yet replied" text; otherwise an encoded link to
			// message_send.aspx.
			if(Convert.IsDBNull(o) || (string)o=="")
				return "尚未回复";
			else
				return "<a href='message_send.aspx?name="+HttpUtility.UrlEncode((string)o)+"' target='_blank'>"+HttpUtility.HtmlEncode((string)o)+"</a>";
		}
		public string GetPower(string power)
		{
			// Codes other than "0", "1" and "2" get the "pending" tag.
			if(power=="0")
				return "[普通]";
			else if(power=="1")
				return "<font color=red>[</font>存档<font color=red>]</font>";
			else if(power=="2")
				return "<font color=red>[置顶]</font>";
			else
				return "[待定]";
		}
		private void Page_Load(object sender, System.EventArgs e)
		{		
			//判断合法用户
			if(Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");

			// borderid and type go through Convert.ToInt32, so a missing key becomes 0. title,
			// author and dateyear are read with ToString, so all three keys must be present in the
			// query string.
			AspNetPager1.RecordCount=Article.ArticleSearchCount(Convert.ToInt32(Request.QueryString["borderid"]),Convert.ToInt32(Request.QueryString["type"]),Request.QueryString["title"].ToString(),Request.QueryString["author"].ToString(),Request.QueryString["dateyear"].ToString());
			DataBindA();
		}
		
		public void DataBindA()
		{
			// With PageSize 10 on page 4, StartNum is 10*(4-1)=30 and ReadNum is 10.
			int StartNum=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int ReadNum=AspNetPager1.PageSize;

			// The criteria are read again from the query string on every bind, so paging postbacks
			// keep the same search.
			dsReapter=Article.ArticleSearchRepeater("Article_List",StartNum,ReadNum,Convert.ToInt32(Request.QueryString["borderid"]),Convert.ToInt32(Request.QueryString["type"]),Request.QueryString["title"].ToString(),Request.QueryString["author"].ToString(),Request.QueryString["dateyear"].ToString());
			DataGrid.DataSource=dsReapter.Tables["Article_List"];
			DataGrid.DataBind();
            AspNetPager1.CustomInfoText = "记录总数：<b>" + AspNetPager1.RecordCount.ToString() + "</b>";
            AspNetPager1.CustomInfoText += " 总页数：<b>" + AspNetPager1.PageCount.ToString() + "</b>";
			AspNetPager1.CustomInfoText+=" 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid.SelectedIndexChanged += new System.EventHandler(this.DataGrid_SelectedIndexChanged);
			this.AspNetPager1.PageChanged+=new PageChangedEventHandler(AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void AspNetPager1_PageChanged(Object src, PageChangedEventArgs e)
		{
			// The index is updated first so that DataBindA computes the offset for the new page.
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			//重新绑定
			DataBindA();
		}
	}
}
