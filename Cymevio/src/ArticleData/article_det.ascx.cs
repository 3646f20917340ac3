/*
 * Shows one article and a paged list of its replies. Each load reads the article id from the query
 * string and fills the title, body, author, date, signature, post count and rank labels from the
 * first row of the article table. It then sets the pager's record count from the reply total. On
 * the first request only, it raises the article's count and binds the first reply page. Later
 * pages are bound when the pager's page-changed event passes the new index to DataBindA.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Wuqi.Webdiyer;

	 public class Article_Det : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Label content;
		protected System.Web.UI.WebControls.Label author;
		protected System.Web.UI.WebControls.Label date;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label7;
		public int aid;
		public int id;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label UserSignMain;
		protected System.Web.UI.WebControls.Label UserPower;
		protected System.Web.UI.WebControls.Label UserPost;

		/// <summary>
		/// Returns the first bold label only for exactly "0"; any other text, including an empty
		/// string, gets the second label.
		/// </summary>
		public string GetPower(string power)
		{
			if(power=="0")
				return "<B>普通</B>";
			else
				return "<B>版主</B>";
		}

		DataSet ds=new DataSet();
		DataSet dsReply=new DataSet();
		private WebClassOne.MainTable ArticleDetail =new WebClassOne.MainTable();
		private WebClassOne.MainTable ArticleReply =new WebClassOne.MainTable();
		private WebClassOne.MainTable Article =new WebClassOne.MainTable();
		public WebClassOne.UbbReplaceA ArticleUbb=new WebClassOne.UbbReplaceA();
		public int currentpage;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The top table is made visible only on the first reply page, whether that is given as
			// page=1 or by leaving out the page parameter.
			if(Request.QueryString["page"]=="1" || Request.QueryString["page"]==null)
				Table1.Visible =true;
			// Convert.ToInt32 turns a missing parameter into 0, while non-numeric text throws.
			aid=Convert.ToInt32(Request.QueryString["aid"]);
			id=Convert.ToInt32(Request.QueryString["id"]);
			ds =ArticleDetail.ArticleDet("Article_List",aid);
			//********显示帖子信息
			title.Text=HttpUtility.HtmlEncode(ArticleUbb.StrDecode(ds.Tables["Article_List"].Rows[0][0].ToString()));
			content.Text=ArticleUbb.UbbReplace(ds.Tables["Article_List"].Rows[0][1].ToString());
			author.Text=ds.Tables["Article_List"].Rows[0][2].ToString();
			date.Text=ds.Tables["Article_List"].Rows[0][5].ToString();
			//读取用户签名，在作者右侧显示
			UserSignMain.Text=ArticleUbb.UbbReplace(ds.Tables["Article_List"].Rows[0][10].ToString());
			UserPost.Text = ds.Tables["Article_List"].Rows[0][11].ToString();
			UserPower.Text=GetPower(ds.Tables["Article_List"].Rows[0][12].ToString());
			//调用函数，修改得帖数
			WebClassOne.AddArticle ArticleClick =new WebClassOne.AddArticle();
			// Skipping postbacks keeps pager clicks from counting the article again.
			if(!this.Page.IsPostBack)
				ArticleClick.AddArticleNum(Convert.ToInt32(Request.QueryString["aid"]));
			//*******显示回贴
			AspNetPager1.RecordCount=Article.ArticleCountR(aid);
			if(AspNetPager1.RecordCount==0)
			{
				DataGrid.Visible =false;
				AspNetPager1.Visible=false;
			}
			if(!this.Page.IsPostBack)
				DataBindA();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before the base init, so Page_Load is attached before the
			// Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid.SelectedIndexChanged += new System.EventHandler(this.DataGrid_SelectedIndexChanged);
			this.AspNetPager1.PageChanged += new PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			AspNetPager1.CurrentPageIndex=e.NewPageIndex ;
			currentpage =e.NewPageIndex;
			DataBindA();
		}

		public void DataBindA()
		{
			// Pager pages start at 1, so with a PageSize of 10 and page 3 this skips 20 rows.
			int PageStart=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1); //开始位置
			int PageSize=AspNetPager1.PageSize; //当前记录
			dsReply =ArticleReply.ArticleDetReply("Article_List",PageStart,PageSize,aid);
			DataGrid.DataSource =dsReply.Tables["Article_List"];
			DataGrid.DataBind();
			AspNetPager1.CustomInfoText="记录总数：<b>"+AspNetPager1.RecordCount.ToString() +"</b>";
			AspNetPager1.CustomInfoText+=" 总页数：<b>"+AspNetPager1.PageCount.ToString() +"</b>";
			AspNetPager1.CustomInfoText+=" 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex .ToString() +"</b></font>";
		}
	}
}
