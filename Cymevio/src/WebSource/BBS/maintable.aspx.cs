/*
 * Shows one board's header. On first load it reads the board row for the id query value and keeps
 * column 0 as MainBoardDetLink. It shows column 1 in MainBoardText and turns the comma-separated
 * moderator names in column 2 into message links. The image button opens the new-post page for the
 * same id.
 */
namespace Cymevio.WebSource.BBS
{
	using System;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class maintable : System.Web.UI.Page
	{
		/// <summary>
		/// Set when the page object is constructed, which happens once per request.
		/// </summary>
		protected DateTime dtStartTime = DateTime.Now;

		protected System.Web.UI.WebControls.Label MainBoardText;
		public int id;
		public string MainBoardDetLink;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		public string boardmanager; //版主管理团队

		/// <summary>
		/// Each name is URL-encoded for the message_send.aspx link and HTML-encoded for the link
		/// text; for example, "a,b" gives two links separated by spaces. An empty string yields the
		/// no-moderator text instead.
		/// </summary>
		protected string getModerator(string strModerators)
		{
			StringBuilder strModerator=new StringBuilder();
			if(strModerators!="")
			{
				string[] Moderator;
				Moderator = strModerators.Split(new char[] {','});
				foreach(string strul in Moderator)
				{
					strModerator.Append("<a href=\"message_send.aspx?name=" + HttpUtility.UrlEncode(strul) +"\" target=\"_blank\">" + HttpUtility.HtmlEncode(strul) + "</a> ");
				}
			}
			else
			{
				strModerator.Append("暂无版主");
			}
			return strModerator.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Page fields are not kept between requests, so on a postback id, MainBoardDetLink and
			// boardmanager keep their default values.
			if(!this.Page.IsPostBack)
			{
				MainTable aboutMainTable=new MainTable();
				id=Convert.ToInt32(Request.QueryString["id"]);
				DataSet dsMainTableText=aboutMainTable.MainBoardDet("Main_Type",id);
				// Rows[0] assumes the id matched a board row; an unknown id throws here.
				MainBoardDetLink=dsMainTableText.Tables["Main_Type"].Rows[0][0].ToString();
				MainBoardText.Text=dsMainTableText.Tables["Main_Type"].Rows[0][1].ToString();//显示版面
				boardmanager=getModerator(dsMainTableText.Tables["Main_Type"].Rows[0][2].ToString());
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//新发表帖子
			Response.Redirect("add_article.aspx?id="+Request.QueryString["id"]);
		}
	}
}
