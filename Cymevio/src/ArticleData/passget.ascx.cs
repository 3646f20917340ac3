/*
 * Resets a forgotten password. On submit, it checks that the username exists and builds a random
 * 6-character password. It stores a value derived from that password's MD5 hash through AboutUser,
 * then reads the user's mail address and sends the plain temporary password with AboutJmail. Both
 * outcomes are shown by swapping TABLE2 for TABLE4, with HyperLink2 giving the message and the
 * next page.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Security.Cryptography;
	using WebClassOne;
	using System.Web.Security; 

	public class passget : System.Web.UI.UserControl
	{

		public AboutUser passget1 = new AboutUser ();
	
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE4;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.TextBox username;
		/// <summary>
		/// Builds pwdlen characters, each picked from passchars by a fresh 4-byte draw read as an
		/// unsigned int, modulo the length; with the 36 characters used below, a draw of 100 gives
		/// 100 % 36 = 28, the character S. An empty passchars throws DivideByZeroException, and
		/// pwdlen 0 returns an empty string.
		/// </summary>
		public static string MakePassword(string passchars, int pwdlen)
		{
			string password = "";
			int iRandNum;
			byte[] rndbytes = new byte[4];
			RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider(); 
			for(int i = 0; i < pwdlen; i++)
			{
				rnd.GetBytes(rndbytes);
				iRandNum = (int)(BitConverter.ToUInt32(rndbytes, 0) % (uint)passchars.Length);
				password += passchars[iRandNum];
			}
			return password;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
						username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Passget1_Button1.click();return false;}";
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{

			// The tables are swapped before the lookup, so the success and the failure text both
			// appear in TABLE4.
			TABLE2.Visible=false;
			TABLE4.Visible=true;

				int usercount;		
				usercount=passget1.PassUserExits(username.Text.Trim()); 
				if(usercount>0)
				{
				
					string passchars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
					string password1=MakePassword(passchars,6);
					string password2=FormsAuthentication.HashPasswordForStoringInConfigFile(password1, "MD5");
					// The MD5 result is 32 hex characters, so Substring(8, 16) keeps characters 8
					// to 23; the stored value is this middle part, not the full hash.
					string password3=password2.Substring(8,password2.Length-16);

					
					passget1.EditUserLastGet(username.Text.Trim(),password3);

					DataSet ds=passget1.UserDet(username.Text.Trim(),"user_Infor");  
					// The first column of the first row is taken as the mail address; the row
					// exists because the user count above was positive.
					string usermail=ds.Tables["User_Infor"].Rows[0][0].ToString();

					string msg;
					msg="您好：\n";
					msg=msg+"您已经成功取回密码，您这次取回的密码为：\n";
					msg=msg+"临时密码："+password1+"\n";
					msg=msg+"为了您的密码安全,请用该临时密码登陆后台后修改您的登陆密码。\n";
					msg=msg+"感谢您对狂人论坛的关心与支持，论坛的发展需要我们大家共同的努力。\n\n";
					msg=msg+"----------------------------------------------\n";
					msg=msg+"-----------------狂人论坛---------------------\n";
					msg=msg+"-------------http://www.forum.example/------------\n";
					msg=msg+"----------------------------------------------\n";
			
					// The temporary password is not shown on the page; the user receives it only
					// through this mail.
					new AboutJmail("狂人论坛密码取回成功",msg,usermail);
					
					HyperLink2.Text="密码取回成功,请不要刷新该页面.请查收您的注册邮箱,[返回登陆窗口]";
					HyperLink2.NavigateUrl="../websource/bbs/login.aspx";
				}
				else
				{
					
					HyperLink2.Text="密码取回失败,该用户不存在,重新索取..";
					HyperLink2.NavigateUrl="../websource/bbs/forgetpass.aspx";
				}	

		}
	}
}
