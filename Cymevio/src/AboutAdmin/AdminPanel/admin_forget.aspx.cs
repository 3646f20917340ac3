/*
 * Resets an admin password and mails the new one. Button1_Click checks the name with
 * aboutlogin.PassGetS and builds a six-character code from digits and capital letters with
 * MakePassword. It stores the code's MD5 hash through EditAdminLastGet and reads the mail address
 * from column 3 of the Admin_Infor row. It then sends the plain code with WebClassOne.AboutJmail.
 * The login control hashes typed passwords with MD5 in the same way before passing them to
 * SelectUsernameA.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
namespace Cymevio.AboutAdmin.AdminPanel
{
	/// <summary>
	/// admin_forget 的摘要说明。
	/// </summary>
	public class admin_forget : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		public WebClassOne.AboutManage aboutlogin=new WebClassOne.AboutManage();

		//生成随机的密码:参数表示密码所含字符，pwdlen表示密码长度
		public static  string MakePassword(string passchars,int pwdlen)
		{
			string pwdstr="";
			int pos;
			System.Security.Cryptography.RNGCryptoServiceProvider random=new System.Security.Cryptography.RNGCryptoServiceProvider();
			byte[] rnd=new byte[4];
			
			for(int i=0;i<pwdlen;i++)
			{
				random.GetBytes(rnd);
				// Four random bytes form an unsigned int, taken modulo the alphabet length. With
				// the 36 characters used below, 100 gives index 28, which is 'S'. An empty
				// alphabet makes the modulo throw, and pwdlen 0 returns "".
				pos=(int)(BitConverter.ToUInt32(rnd,0)%(uint)passchars.Length);
				pwdstr+=passchars[pos];
			}
			return pwdstr;
		}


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
			TABLE1.Visible=false;
			TABLE2.Visible=true;
			
			int checkname=aboutlogin.PassGetS(username.Text.Trim());
			// A positive result means the name exists. Zero or less shows a link back to this
			// page.
			if (checkname>0)
			{
				string passchars="0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
				string newpassword=MakePassword(passchars,6);
			
				// Only the hash is stored. The plain code exists only in the mail body.
				string passWord= FormsAuthentication.HashPasswordForStoringInConfigFile(newpassword,"MD5");
				aboutlogin.EditAdminLastGet(username.Text.Trim(),passWord);
                DataSet mydata=aboutlogin.AdminDet(username.Text.Trim(),"Admin_Infor");
                string toUser=mydata.Tables["Admin_Infor"].Rows[0][3].ToString();
				new WebClassOne.AboutJmail (
				    "[蓝湖社区]管理密码取回成功",
				    "这是您取回的管理密码\n为了您的密码安全,请用该验证码登陆后台后修改您的管理密码\n您这次得到的验证码为:" + newpassword, 
				    toUser
				    );
			HyperLink2.Text="密码取回成功,请不要刷新该页面.请查收您的注册邮箱,[返回登陆窗口]";
			HyperLink2.NavigateUrl="../login.aspx";
			}
			else
			{
			HyperLink2.Text="密码取回失败,该用户不存在,重新索取..";
			HyperLink2.NavigateUrl="admin_forget.aspx";
			}
		}
	}
}
