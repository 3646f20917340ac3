/*
 * Provides a search box whose button redirects to bbs_search_result.aspx. The trimmed text is
 * passed as the title filter, and fixed defaults are used for the board, type, author and year.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;   
	
	public class search_include : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button ButtonSearch;
		protected System.Web.UI.WebControls.TextBox searchfield;



		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
				searchfield.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Filedel1_ButtonSearch.click();return false;}";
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
			this.ButtonSearch.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// UrlEncode keeps characters such as & or spaces in the search text from breaking the
			// query string.
			Response.Redirect("bbs_search_result.aspx?borderid=0&type=0&title="+Server.UrlEncode(searchfield.Text.Trim())+"&author=&dateyear=0");
		}
	}
}
