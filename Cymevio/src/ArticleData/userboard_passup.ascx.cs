/*
 * Lets a logged-in user change their password. Page load turns away anyone without the jusername
 * cookie. Once the control's validators pass, the button handler hashes the old password and
 * checks it with PassJudge. If it matches, it stores the hashed new password and swaps TABLE1 for
 * the confirmation table TABLE2.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;
	using System.Web.Security;

	public class userboard_passup : System.Web.UI.UserControl
	{
		private WebClassOne.AboutUser userjudge=new AboutUser();
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button ButtonPass;
		protected System.Web.UI.WebControls.TextBox oldpass;
		protected System.Web.UI.WebControls.TextBox newpass;
		protected System.Web.UI.WebControls.TextBox newpass1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.Label Label3;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");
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
			this.ButtonPass.Click += new System.EventHandler(this.ButtonPass_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ButtonPass_Click(object sender, System.EventArgs e)
		{
			// Stops here when any validator declared on the control fails, so nothing is hashed or
			// compared.
			if(!Page.IsValid)
				return;
			string passold=FormsAuthentication.HashPasswordForStoringInConfigFile(oldpass.Text.Trim(),"MD5"); 
			// The MD5 hex string is 32 characters long. Substring(8, 32-16) keeps the 16
			// characters at positions 8 through 23, and that shortened form is what PassJudge
			// compares.
			string passold1=passold.Substring(8,passold.Length-16);
			int result=userjudge.PassJudge(Request.Cookies["jusername"].Value.ToString(),passold1);
			// A result of 0 means the old password did not match. The script alerts the user and
			// goes back, and Response.End stops the page so no update runs.
			if(result==0)
			{
				Response.Write("<script>alert('旧密码输入错误,请重新输入！');history.back();</script>");
				Response.End();
			}
			else
			{
				string passnew=FormsAuthentication.HashPasswordForStoringInConfigFile(newpass.Text.Trim(),"MD5"); 
				// Shortened the same way as the old password so that UserPassUpdate stores the
				// form PassJudge later compares against.
				string passnew1=passnew.Substring(8,passnew.Length-16);
				userjudge.UserPassUpdate(Request.Cookies["jusername"].Value.ToString(),passnew1);
				TABLE1.Visible=false;
				TABLE2.Visible=true;
			}
		}
	}
}
