/*
 * Deletes a forum board, chosen by the "id" query-string value, when Button1 is clicked, together
 * with its admin, article and log records. Page_Load only checks the session. The click handler
 * runs all four deletes and then shows a link back to the board list if the board delete reported
 * 1.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	///admin_bbs_main_del 的摘要说明。
	/// </summary>
	public class admin_bbs_main_del : System.Web.UI.Page
	{
		public WebClassOne.AboutBBS recordlist=new WebClassOne.AboutBBS();

		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button1;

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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A missing "id" becomes 0 through Convert.ToInt32. Only the board delete's result is
			// kept and checked.
			int result=recordlist.DelBBS(Convert.ToInt32(Request.QueryString["id"]));
			// The related deletes run whatever DelBBS returned, so they run even when the board
			// row was not removed.
			recordlist.DelBBSAdmin(Convert.ToInt32(Request.QueryString["id"]));
			recordlist.DelBBSArticle(Convert.ToInt32(Request.QueryString["id"]));
			recordlist.DelBBSLog(Convert.ToInt32(Request.QueryString["id"]));
			// On success, the button is hidden so the same delete cannot be posted again from this
			// response.
			if(result ==1)	
			{
				HyperLink2.Visible=true;
				Button1.Visible=false;
				HyperLink2.Text="记录删除成功,请返回..";
				HyperLink2.NavigateUrl="admin_bbs_main.aspx";
			}
			else
			{
				// Any result other than 1 sends the user to the login page.
				Response.Redirect( "../logine.aspx");
			}

		}
	}
}
