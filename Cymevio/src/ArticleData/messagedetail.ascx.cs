/*
 * Shows one private message to its recipient and marks it as read. Page_Load checks the login
 * cookie and loads the message by the query-string id through AboutUser.MessageDet. It redirects
 * to the error page unless column 2 matches the cookie's user name. It then fills the title, body,
 * sender and date labels from fixed column positions and calls EditMessageDet.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class messagedetail : System.Web.UI.UserControl
	{
		public AboutUser aboutmessage=new AboutUser();
		public UbbReplaceA ArticleUbb = new UbbReplaceA();

		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Label content;
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label sendate;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");
			else
			{
				DataSet dtMessage=aboutmessage.MessageDet("Site_Message",Convert.ToInt32(Request.QueryString["id"]));
				// Redirect ends the response, so the Rows[0] reads below run only when a row
				// exists and belongs to the logged-in user.
				if (dtMessage.Tables["Site_Message"].Rows.Count==0 || dtMessage.Tables["Site_Message"].Rows[0][2].ToString()!=Request.Cookies["jusername"].Value.ToString())
					Response.Redirect("error_infor.aspx?errorid=4");
				title.Text=HttpUtility.HtmlEncode(dtMessage.Tables["Site_Message"].Rows[0][3].ToString());
				// The body is HTML-encoded before UbbReplace runs, so raw markup in the message
				// shows as text while the UBB tags still become HTML.
				content.Text=ArticleUbb.UbbReplace(HttpUtility.HtmlEncode(dtMessage.Tables["Site_Message"].Rows[0][4].ToString()));
				name.Text=dtMessage.Tables["Site_Message"].Rows[0][1].ToString();
				sendate.Text=dtMessage.Tables["Site_Message"].Rows[0][6].ToString();
				//标记为已读
				aboutmessage.EditMessageDet(Convert.ToInt32(Request.QueryString["id"]));
			}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
