/*
 * Deletes the message whose id comes from the query string, but only after confirming that it
 * belongs to the user named in the jusername cookie. Visitors without that cookie are sent to
 * login.aspx.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class userboard_messagedel : System.Web.UI.UserControl
	{
		public WebClassOne.AboutUser aboutmessage=new AboutUser();
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");
			else
			{
				DataSet dsMessageDet=aboutmessage.MessageDet("Site_Message",Convert.ToInt32(Request.QueryString["id"]));
				// Column 2 of the fetched row must equal the cookie's user name. An id with no
				// row, or a message owned by someone else, goes to the error page.
				if(dsMessageDet.Tables["Site_Message"].Rows.Count==0 || dsMessageDet.Tables["Site_Message"].Rows[0][2].ToString()!=Request.Cookies["jusername"].Value.ToString())
				{ 
					Response.Redirect("error_infor.aspx?errorid=4"); 
				}
				// Reached only when both checks pass, because Response.Redirect with a single
				// argument ends the response.
				aboutmessage.DelMessageDet(Convert.ToInt32(Request.QueryString["id"]));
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
