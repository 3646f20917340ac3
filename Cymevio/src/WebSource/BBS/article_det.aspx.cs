/*
 * Code-behind for the post detail page, which has four image buttons in two pairs. ImageButton1
 * and ImageButton11 both open add_article.aspx with the current id. ImageButton2 and ImageButton22
 * both open reply_article.aspx with the current id and aid. Page load does nothing.
 */
namespace Cymevio.WebSource.BBS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class article_det : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton ImageButton11;
		protected System.Web.UI.WebControls.ImageButton ImageButton22;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{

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
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.ImageButton11.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton11_Click);
			this.ImageButton22.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton22_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//新发表帖子
			Response.Redirect("add_article.aspx?id="+Request.QueryString["id"]);
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//新发表回复
			// Both id and aid are passed on exactly as this page received them, so a missing aid
			// leaves that value empty.
			Response.Redirect("reply_article.aspx?id="+Request.QueryString["id"]+"&aid="+Request.QueryString["aid"]);
		}

		private void ImageButton11_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//新发表帖子
			Response.Redirect("add_article.aspx?id="+Request.QueryString["id"]);
		}

		private void ImageButton22_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//新发表回复
			// Same target as ImageButton2, so the two reply buttons behave identically.
			Response.Redirect("reply_article.aspx?id="+Request.QueryString["id"]+"&aid="+Request.QueryString["aid"]);
		}
	}
}
