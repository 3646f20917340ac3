/*
 * Admin login form. Button1_Click compares the typed code with the one imagecome.aspx stored in
 * Session["CheckNum"]. It then hashes the password with MD5 and passes the name and hash to
 * aboutlogin.SelectUsernameA. On a result of 1, it records the time and client address, loads the
 * Admin_Infor row and fills the session values that the admin pages and logout use.
 */
namespace Cymevio.AboutAdminData
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		login 的摘要说明。
	/// </summary>
	public class login : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.TextBox check;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		public WebClassOne.AboutManage aboutlogin=new WebClassOne.AboutManage();
		public string AdminLastLoginIpD;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string checknum=(string)Session["CheckNum"];
			// The stored code is cleared before the comparison, so each code can be tried once. If
			// no image was requested, checknum is null and any typed text fails, because
			// TextBox.Text is never null.
			Session["CheckNum"]=null;
			if(check.Text!=checknum)
				Label4.Text="验证码输入错误。请重新输入";
			else
			{
				string passWord= System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password.Text.Trim(),"MD5");

				int result=aboutlogin.SelectUsernameA(username.Text.Trim(),passWord);
				// Any result other than 1 reloads login.aspx with no message.
				if(result==1)
				{
			
					// When both the Via and X-Forwarded-For headers are present, the forwarded
					// address is recorded. Otherwise REMOTE_ADDR is used.
					if(Request.ServerVariables["HTTP_VIA"]!=null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"]!=null) {
               			AdminLastLoginIpD=Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); }
						//获取代理IP
           				else if(Request.ServerVariables["HTTP_VIA"]!=null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"]!=null)
              			{ AdminLastLoginIpD=Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString(); } 
						//获取代理IP
            			else{AdminLastLoginIpD=Request.ServerVariables["REMOTE_ADDR"].ToString(); }
						// 获取客户端IP
					aboutlogin.EditAdminLast(username.Text.Trim(),DateTime.Now.ToString(),AdminLastLoginIpD);
					DataSet mydata=aboutlogin.AdminDet(username.Text.Trim(),"Admin_Infor");
					// Columns 1, 4 and 5 of the admin row fill adminj, adminpower and
					// adminchannel. adminj is the value the image pages check.
					Session["adminj"]=mydata.Tables["Admin_Infor"].Rows[0][1].ToString();
					Session["adminpower"]=mydata.Tables["Admin_Infor"].Rows[0][4].ToString();
					Session["adminchannel"]=mydata.Tables["Admin_Infor"].Rows[0][5].ToString(); 
					// admincheck holds the current session id, and the redirect below ends the
					// request.
					Session["admincheck"]=Session.SessionID;
					Response.Redirect("mainboard.aspx");
				}
				else
				Response.Redirect("login.aspx");
			}
		}
	}
}
