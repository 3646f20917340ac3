/*
 * Lets a board admin archive a forum article into a category of news class 46. Page_Load allows
 * only users whose juserpower cookie is "2" and who administer board "id" or are "超级站长". It loads
 * the article named by "aid" into editable fields and fills the category list. Button1_Click
 * requires a category and a reason, then calls EditState on the article and copies it with
 * AddNewsList. It also writes a site log entry and calls UserPostAdd for the author.
 */
namespace Cymevio.ArticleData {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	
	/// <summary>
	///		文章存档管理
	/// </summary>
	public class article1 : System.Web.UI.UserControl
	{ 
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.DropDownList smalltype;
		protected System.Web.UI.WebControls.Label pubtime;
		protected System.Web.UI.WebControls.Label author1;
		protected System.Web.UI.WebControls.Label author;
		protected System.Web.UI.WebControls.TextBox reason;
		protected System.Web.UI.WebControls.Label announceid;
		protected System.Web.UI.WebControls.Label borderid;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label doone;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label returnid;

		/// <summary>
		/// These are filled only during the first load; the click handler reads the label copies,
		/// which persist in view state, instead of these fields.
		/// </summary>
		public int aid;
		public int id;
		public int ArticleType;
		private WebClassOne.MainTable MainTableDetail=new WebClassOne.MainTable();
		public WebClassOne.UbbReplaceA ArticleUbb=new WebClassOne.UbbReplaceA();
		public DataSet ds=new DataSet();

		//加载函数
		private void Page_Load(object sender, System.EventArgs e)
		{
			// All checks and data binding happen on the first request only; postbacks rely on view
			// state for the labels, text boxes and category list.
			if (!this.Page.IsPostBack)
			{
				//判断操作人是否为超级管理员，确认后开始设置页面参数，然后绑定数据
				if (Request.Cookies["juserpower"]==null)
					Response.Redirect("login.aspx");
				else
					if (Request.Cookies["juserpower"].Value.ToString()!="2")
					Response.Redirect("error_infor.aspx?errorid=1");
				else
				{
					// A count of 0 means the caller is not an admin of board "id", and only "超级站长"
					// may continue anyway.
					int mycount=MainTableDetail.AdminCountR(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString());															
					if (mycount==0 && Request.Cookies["jusername"].Value.ToString()!="超级站长") 
						Response.Redirect("error_infor.aspx?errorid=1");					
					else
					{
						//设置页面参数
						id=Convert.ToInt32(Request.QueryString["id"]);
						aid=Convert.ToInt32(Request.QueryString["aid"]);
						ds=MainTableDetail.ArticleDet("Article_List",aid);
						// An aid that matches no article, including a missing aid that converts to
						// 0, redirects before any row is read.
						if (ds.Tables["Article_List"].Rows.Count==0)
							Response.Redirect("error_infor.aspx?errorid=1");

						announceid.Text=Request.QueryString["aid"].ToString();
						borderid.Text=Request.QueryString["id"].ToString();
						// returnid is always the top-level article: a thread start (column 8 "0")
						// uses its own key from column 7, and a reply with parent 120 returns 120.
						if (ds.Tables["Article_List"].Rows[0][8].ToString()=="0")
							returnid.Text=ds.Tables["Article_List"].Rows[0][7].ToString();
						else
							returnid.Text=ds.Tables["Article_List"].Rows[0][8].ToString();
						title.Text=ds.Tables["Article_List"].Rows[0][0].ToString();
						content.Text=ds.Tables["Article_List"].Rows[0][1].ToString();
						author.Text=ds.Tables["Article_List"].Rows[0][2].ToString();
						author1.Text=ds.Tables["Article_List"].Rows[0][2].ToString();
						// The trailing space in the format is removed by Trim when the date is
						// passed to AddNewsList.
						pubtime.Text=Convert.ToDateTime(ds.Tables["Article_List"].Rows[0][5]).ToString("yyyy-MM-dd ");
						
						ArticleType=Convert.ToInt32(ds.Tables["Article_List"].Rows[0][6].ToString());
						// Prevents an admin of one board from acting on another board's article by
						// changing "id" in the query string.
						if (id!=ArticleType)
							Response.Redirect("error_infor.aspx?errorid=1");
						if (ds.Tables["Article_List"].Rows[0][2].ToString()=="超级站长" && Request.Cookies["jusername"].Value.ToString()!="超级站长") 
							Response.Redirect("error_infor.aspx?errorid=1");
					}
				}
				//绑定DROPDOWNLIST
				DataBindChannel();
			}
		}
		//根据dataset绑定dropdownlist的函数
		public void DataBindChannel()
		{
			// Binds the categories under class 46, the same value that AddNewsList receives on
			// save.
			DataSet ds=MainTableDetail.NewsClassListS("News_Class",46);
			smalltype.DataTextField=ds.Tables["News_Class"].Columns["NewsClassTitle"].ToString();
			smalltype.DataValueField=ds.Tables["News_Class"].Columns["NewsClassId"].ToString();
			smalltype.DataSource=ds.Tables["News_Class"].DefaultView;
			smalltype.DataBind();

			// The placeholder goes at index 0 with value "0", which Button1_Click treats as no
			// category chosen.
			smalltype.Items.Insert(0,"—请选择存档类别—");
			smalltype.Items[0].Value="0";
		}
		//初始化
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		//装载子控件的函数
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		//点击存档后事件
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Response.End stops the request, so nothing is archived without a category and a
			// reason of at least 2 characters.
			if (smalltype.SelectedValue.ToString()=="0" || reason.Text.Trim().Length < 2)
			{				
				Response.Write("<script>alert('请检查以下操作是否进行：存档栏目需要选择，操作理由不能为空。');history.back();</script>");
				Response.End();
			}
			else
			{
				TABLE2.Visible=false;
				TABLE3.Visible=true;
				MainTableDetail.EditState(Convert.ToInt32(announceid.Text.Trim()));
				// The title and content come from the text boxes, so any edits made on this page
				// are what gets archived.
				MainTableDetail.AddNewsList(ArticleUbb.StrEncode(title.Text.Trim()),ArticleUbb.StrEncode(content.Text.Trim()),pubtime.Text.Trim(),Convert.ToInt32(smalltype.SelectedValue.Trim()),46,author.Text.Trim());
				//IP记录
				MainTableDetail.AddSiteLog(Convert.ToInt32(announceid.Text.Trim()),Convert.ToInt32(borderid.Text.Trim()),author.Text.Trim(),Request.Cookies["jusername"].Value.ToString(),"[文章存档管理]"+reason.Text.Trim(),Request.UserHostAddress.Trim());
				//帖子计数
				MainTableDetail.UserPostAdd(author.Text.Trim());
				
				// Links return to the board list and to the first page of the thread, using the
				// top-level id worked out during load.
				HyperLink1.NavigateUrl="../websource/bbs/maintable.aspx?id="+borderid.Text;
				HyperLink2.NavigateUrl="../websource/bbs/article_det.aspx?id="+borderid.Text+"&aid="+returnid.Text+"&pageindex=1";						
			}
		}
	}
}
