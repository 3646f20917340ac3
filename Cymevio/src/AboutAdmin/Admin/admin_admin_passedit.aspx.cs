/*
 * Lets the logged-in administrator change their own password. Page_Load only checks that "adminj"
 * is present in the session. Button1_Click checks that the new and confirm boxes match and
 * verifies the old password through SelectUsernameA. It then stores the new MD5 hash through
 * EditPass for the session username. Each failed check sends a script alert and ends the response
 * before anything is written.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.Admin
{
	/// <summary>
	///admin_admin_passedit 的摘要说明。
	/// </summary>
	public class admin_admin_passedit: System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox wordo;
		protected System.Web.UI.WebControls.TextBox wordnr;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		public WebClassOne.AboutAdminD channeltype=new WebClassOne.AboutAdminD();
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox wordn;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// This page does not construct AboutCheck. It relies only on the session entry being
			// present.
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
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
			// The comparison is on trimmed text. For example, "abc " and "abc" count as equal.
			if(wordn.Text.Trim() != wordnr.Text.Trim())
			{
				Response.Write("<script>alert('确认密码与新密码不同，请重新输入!');history.back();</script>");
				// Response.End stops the request here, so a mismatch never reaches the database
				// calls below.
				Response.End(); 
			}
			String strUserPassn=wordo.Text.Trim();
			// The old password is hashed the same way stored passwords are, so it can be compared
			// with the stored value.
			string passWordo=FormsAuthentication.HashPasswordForStoringInConfigFile(strUserPassn, "MD5");
			// A result of 0 means the username and old hash did not match a record.
			int result1=channeltype.SelectUsernameA(Session["adminj"].ToString(),passWordo);
			if(result1 == 0)
			{
				Response.Write("<script>alert('旧密码输入错误,请重新输入!');history.back();</script>");
				Response.End(); 
			}
			String strUserPass=wordn.Text.Trim();   
			string passWord=FormsAuthentication.HashPasswordForStoringInConfigFile(strUserPass, "MD5");      
			// The update is keyed on the session username, so only the logged-in account's
			// password changes. A result of 1 is success, and anything else redirects to
			// ../login.aspx.
			int result=channeltype.EditPass(Session["adminj"].ToString(),passWord);
			if(result == 1)
			{
				TABLE1.Visible =false; TABLE2.Visible =true;
				Label6.Text="密码修改成功，";
			}
			else
			{
				Response.Redirect( "../login.aspx");
			}
		}
	}
}
