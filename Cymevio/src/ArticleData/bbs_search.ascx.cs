/*
 * Builds the forum search form for logged-in users. On the first load it fills the board list from
 * MainTable, fills the year list and makes Enter in either text box click the search button.
 * Button1_Click requires a title or an author, then redirects to bbs_search_result.aspx with every
 * criterion in the query string. bbs_search_result reads its criteria back from those query-string
 * keys.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class bbs_search : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox author;
		protected System.Web.UI.WebControls.DropDownList dateyear;
		protected System.Web.UI.WebControls.DropDownList board;
		protected System.Web.UI.WebControls.DropDownList type;
		private MainTable MainType=new MainTable();

		private void Page_Load(object sender, System.EventArgs e)
		{

			//判断合法用户
			if(Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");

			// The lists are filled only on the first load, so on postbacks view state keeps the
			// user's selections.
			if (!this.Page.IsPostBack==true) 
			{
				//显示版块
				DataBindChannel();
				
				//显示日期
				for(int i=0;i<3;i++)
				{
					// For the current year Y this inserts Y, Y-1 and Y-2. Each item's text carries
					// the year suffix, and its value is the bare number.
					dateyear.Items.Insert(i,(System.Convert.ToInt32(System.DateTime.Now.ToString("yyyy"))-i).ToString()+"年");
					dateyear.Items[i].Value=(System.Convert.ToInt32(System.DateTime.Now.ToString("yyyy"))-i).ToString();
				}
				// This is inserted at index 0 after the loop, so "all dates" with value "0" comes
				// first and the years shift down.
				dateyear.Items.Insert(0,"—所有日期—");
				dateyear.Items[0].Value="0";

				//增加回车键处理
				title.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Bbs_search1_Button1.click();return false;}";
				author.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Bbs_search1_Button1.click();return false;}";
			   }
		}

		public void DataBindChannel()
		{
			//获得所有版块
			DataSet ds=MainType.MainType("Main_type");
			// The board list shows MainTitle and submits MainId. The placeholder item added after
			// binding has value "0" for "all boards".
			board.DataTextField=ds.Tables["Main_type"].Columns["MainTitle"].ToString();
			board.DataValueField=ds.Tables["Main_type"].Columns["MainId"].ToString();
			board.DataSource = ds.Tables["Main_type"].DefaultView;
			board.DataBind();
			board.Items.Insert(0,"——搜索所有论坛——");
			board.Items[0].Value="0";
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
			this.board.SelectedIndexChanged += new System.EventHandler(this.ForumList_SelectedIndexChanged);
			this.dateyear.SelectedIndexChanged += new System.EventHandler(this.dateyear_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ForumList_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void dateyear_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// When both boxes are blank, a script alert sends the browser back, and Response.End
			// keeps the redirect below from running.
			if(title.Text.Trim().Length==0 && author.Text.Trim().Length==0)
			{
				Response.Write("<script>alert('请输入搜索关键字或者作者名称！');history.back();</script>");
					Response.End();
			}
			// Title and author are trimmed and URL-encoded; the three list values are passed as
			// they are.
			Response.Redirect("bbs_search_result.aspx?borderid="+board.SelectedValue.Trim()+"&type="+type.SelectedValue.Trim()+"&title="+Server.UrlEncode(title.Text.Trim())+"&author="+Server.UrlEncode(author.Text.Trim())+"&dateyear="+dateyear.SelectedValue.Trim()+"");
		}
	}
}
