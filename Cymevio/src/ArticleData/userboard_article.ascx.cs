/*
 * Lists the signed-in user's articles one page at a time. Page_Load reads the total from AboutUser
 * into AspNetPager1.RecordCount and binds on every request. DataBindA turns the pager's current
 * page into a row offset and binds that slice to DataGrid. A page change sets the new index and
 * binds again. The helper methods format links, reply names and status labels.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Wuqi.Webdiyer;
	using WebClassOne;

	public class userboard_article : System.Web.UI.UserControl
	{
	
		protected System.Web.UI.WebControls.Repeater parent;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		protected System.Web.UI.WebControls.Label LabelNo;
		DataSet dsReapter=new DataSet();

		AboutUser Article=new AboutUser();//用于查询
		public int tid;
	
		public string FormatString(string data1,string data2)
		{
			return "article_det.aspx?id="+data1+"&aid="+data2+"";     
		}
		public string GetReply(Object o)
		{
			// DBNull or an empty string gives the no-reply text; any other value must be a string,
			// or the cast throws. The name is URL-encoded for the link and HTML-encoded for
			// display.
			if(Convert.IsDBNull(o)||(string)o=="")
				return "尚未回复";
			else
				return "<a href='message_send.aspx?name="+HttpUtility.UrlEncode((string)o)+"' target='_blank'>"+HttpUtility.HtmlEncode((string)o)+"</a>";
		}
		public string GetPower(string power)
		{
			// Maps the codes "0", "1" and "2" to labels; any other value, including null, falls to
			// the last label.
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
			if(Request.Cookies["jusername"]==null)
			{
				Response.Redirect("login.aspx");
			}
			
			// A missing id converts to 0, and a non-numeric id throws FormatException.
			tid=System.Convert.ToInt32(Request.QueryString["id"]);
			AspNetPager1.RecordCount=Article.ArticleCount(Request.Cookies["jusername"].Value.ToString());
			// With no articles, the grid and pager are hidden and a notice is shown, but DataBindA
			// still runs below.
			if (AspNetPager1.RecordCount==0)
			{
				DataGrid.Visible=false;
				AspNetPager1.Visible=false;
				LabelNo.Visible=true;
				LabelNo.Text="—您没有发表任何文章—";
			}
			DataBindA();
		}

		public void DataBindA()
		{
			int startrecord;
			int readrecord;
			// Turns the 1-based page index into a row offset; with PageSize 10 and page 3, the
			// offset is 20 and rows 21 to 30 are read.
			startrecord=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			readrecord=AspNetPager1.PageSize;
			dsReapter=Article.ArticleRepeater("Article_List",startrecord,readrecord,Request.Cookies["jusername"].Value.ToString());
			DataGrid.DataSource=dsReapter.Tables["Article_List"];
			DataGrid.DataBind();
			//显示自定义信息
			AspNetPager1.CustomInfoText="记录总数：<b>"+ AspNetPager1.RecordCount.ToString() +"</b>";
			AspNetPager1.CustomInfoText +=" 总页数：<b>"+ AspNetPager1.PageCount.ToString() +"</b>";
			AspNetPager1.CustomInfoText +=" 当前页：<font color=\"red\"><b>"+ AspNetPager1.CurrentPageIndex.ToString() +"</b></font>";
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid.SelectedIndexChanged += new System.EventHandler(this.DataGrid_SelectedIndexChanged);
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// Page_Load has already bound the old page in this request, so this second bind
			// replaces it with the new one.
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			DataBindA();
		}

	}
}
