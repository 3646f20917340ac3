namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class filedel : System.Web.UI.UserControl
	{
		public AboutUser mainboard=new AboutUser();

		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");
			else
			{
				DataSet dtUp=mainboard.UpfileDet(Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");
				if(dtUp.Tables["Site_Upfile"].Rows[0][2].ToString()!=Request.Cookies["jusername"].Value.ToString())
				   Response.Redirect("error_infor.aspx?errorid=4");
			   System.IO.File.Delete(Server.MapPath("UploadFile/"+dtUp.Tables["Site_Upfile"].Rows[0][3].ToString()));
				mainboard.DelFileDet(Convert.ToInt32(Request.QueryString["id"]));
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
