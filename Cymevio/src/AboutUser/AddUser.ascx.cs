/*
 * Registers a new account from a sign-up form. Button1_Click first asks AboutUser whether the
 * trimmed user name is taken and, if so, writes a script alert and ends the response. Otherwise it
 * hashes the password, stores the account, and on success swaps the form table for a confirmation
 * table, mails the details, sets login cookies and refreshes to index.aspx. Page_Load only adds
 * Enter-key script to the text boxes.
 */
namespace Cymevio.AboutUser
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using WebClassOne;

	/// <summary>
	///		AddUser 的摘要说明。
	/// </summary>
	public class AddUser : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox password1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RadioButtonList usermale;
		protected System.Web.UI.WebControls.TextBox useremail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox useroicq;
		protected System.Web.UI.WebControls.TextBox userhomepage;
		protected System.Web.UI.WebControls.TextBox usersign;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Enter (keyCode 13) clicks the submit button through its rendered client id
			// AddUser1_Button1, and returning false stops the browser's own submit. The id matches
			// only while this control is placed on its page with the ID AddUser1.
			this.username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			this.password.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			this.password1.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			this.useremail.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			this.useroicq.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			this.userhomepage.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.usermale.SelectedIndexChanged += new System.EventHandler(this.usermale_SelectedIndexChanged);
			this.useremail.TextChanged += new System.EventHandler(this.useremail_TextChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			////////////////先判断用户名是否存在///////////////////////////
			int sum=0;
			AboutUser adduser=new AboutUser();
			// A result of 1 means the name is taken; any other value falls through to the insert.
			sum=adduser.AddUserExits(this.username.Text.Trim());
			if(sum==1)
			{
				Response.Write("<script>alert('该用户已经存在，请选择其他用户名注册！');history.back();</script>");
				// Response.End aborts the rest of the handler, so an existing name never reaches
				// the insert below.
				Response.End();
			}
			//////////////////添加新用户//////////////////////////////////
			string pass1,pass2;
			int oicq=0;
			// A blank or non-numeric entry leaves oicq at 0; for example, "abc" stores 0.
			int.TryParse(this.useroicq.Text.Trim(),out oicq);
			pass1=FormsAuthentication.HashPasswordForStoringInConfigFile(this.password.Text.Trim(),"MD5");
			// The MD5 hex digest has 32 characters, so Substring(8, 32-16) keeps the middle 16,
			// indices 8 through 23. Any later password check must cut its hash the same way to
			// match this stored value.
			pass2=pass1.Substring(8,pass1.Length-16);
			////////插入数据库//////////////
			sum=adduser.AddUser(this.username.Text.Trim(),pass2,this.usermale.SelectedValue.Trim(),this.useremail.Text.Trim(),oicq,this.userhomepage.Text.Trim(),this.usersign.Text.Trim(),Request.UserHostAddress.Trim());
            
			if(sum==1)
			{
				this.TABLE1.Visible=false;
				this.TABLE2.Visible=true;
				string Mail;
				Mail="您好：\n";
				Mail=Mail+"您已经成为狂人论坛的一员，以下是您的注册信息：\n";
				Mail=Mail+"用户名："+this.username.Text.Trim()+"\n";
                Mail = Mail + "密码：" + this.password.Text.Trim() + "\n";
				Mail=Mail+"感谢您对狂人论坛的关心与支持，论坛的发展需要我们大家共同的努力。\n\n";
				Mail=Mail+"----------------------------------------------\n";
				Mail=Mail+"-----------------狂人论坛---------------------\n";
				Mail=Mail+"-------------http://www.cymevio.example/------------\n";
				Mail=Mail+"----------------------------------------------\n";
				//发送邮件
				try
				{
					// An exception while sending mail is swallowed, so the registration still
					// completes.
					new AboutJmail("狂人论坛注册信息",Mail,this.useremail.Text.Trim());
				}
				catch
				{
				}
				// Sets the jusername cookie and signs the user in through LoginClass before the
				// meta tag refreshes to index.aspx after 5 seconds.
				Response.Cookies["jusername"].Value=this.username.Text.Trim();
				LoginClass.SignCookies(Response,this.username.Text.Trim(),"");
				Response.Write("<meta http-equiv='refresh' content='5;URL=index.aspx'>");
			
			}// end if(sum==1)
			else
			{
				Response.Redirect("login.aspx");
			}
		}

		private void usermale_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void useremail_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
