/*
 * Runs a login form as a user control. On first load it makes Enter in either text box click the
 * login button, and it stores the last path segment of the referring URL in a "lastlink" cookie.
 * On submit it hashes and trims the password, then asks LoginClass how many accounts match the
 * name and that hash. On exactly one match it copies two columns of the user's row into the
 * "jusername" and "juserpower" cookies, hands both to LoginClass.SignCookies and redirects to
 * logininfor.aspx; any other count goes to logine.aspx.
 */
namespace Cymevio.AboutUser
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;
	using System.Web.Security;
	/// <summary>
	///		UserLogin 的摘要说明。
	/// </summary>
	public class UserLogin : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.RadioButtonList CookieDate;
		protected System.Web.UI.WebControls.Button LoginHavier;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		/// <summary>
		/// Helper used by the click handler for both the match count and the user row lookup.
		/// </summary>
		public LoginClass login=new LoginClass();	
		protected string pass1,pass2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// Key code 13 is Enter. The script clicks the button by its client ID and returns
				// false so the browser skips its default submit, which only works while this
				// control sits on the page with ID UserLogin1.
				this.username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.UserLogin1_LoginHavier.click();return false;}";
				this.password.Attributes["onkeydown"]="if (event.keyCode==13){document.all.UserLogin1_LoginHavier.click();return false;}";
				if(Request.UrlReferrer!=null)
				{
					string lastlink=Request.UrlReferrer.ToString();
					string[] parts=lastlink.Split('/');
					Response.Cookies["lastlink"].Value=parts[parts.Length-1];
				}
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.LoginHavier.Click += new System.EventHandler(this.LoginHavier_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void LoginHavier_Click(object sender, System.EventArgs e)
		{
			pass1=FormsAuthentication.HashPasswordForStoringInConfigFile(this.password.Text.Trim(),"MD5");
			// The MD5 hex string has 32 characters, so this keeps the 16 from index 8 through 23;
			// UsernameCount receives this trimmed form, not the full hash.
			pass2=pass1.Substring(8,pass1.Length-16);
			int sum;
			sum=login.UsernameCount(this.username.Text.Trim(),pass2);
			// Only a count of exactly one is success; zero or several matches both go to the error
			// page.
			if(sum==1)
			{
				// The selected value is a lifetime in days, e.g. "7" makes both cookies expire
				// seven days from now; 0 leaves Expires unset, so they last only for the browser
				// session; a non-numeric value throws.
				int lexpire = Convert.ToInt32(this.CookieDate.SelectedValue.ToString());
				if(lexpire!=0)
				{
					DataSet ds=login.UsernameDet(this.username.Text.Trim(),"User_Infor");
					Response.Cookies["jusername"].Value = ds.Tables["User_Infor"].Rows[0][1].ToString();
					Response.Cookies["jusername"].Expires = System.DateTime.Now.AddDays(lexpire);
					Response.Cookies["juserpower"].Value = ds.Tables["User_Infor"].Rows[0][2].ToString();
					Response.Cookies["juserpower"].Expires = System.DateTime.Now.AddDays(lexpire);
				}
				else
				{
					DataSet dsb=login.UsernameDet(this.username.Text.Trim(),"User_Infor");
					Response.Cookies["jusername"].Value=dsb.Tables["User_Infor"].Rows[0][1].ToString();
					Response.Cookies["juserpower"].Value=dsb.Tables["User_Infor"].Rows[0][2].ToString();
				}
				// Values are read back from Response.Cookies so the call gets whatever either
				// branch just wrote.
				LoginClass.SignCookies(Response,Response.Cookies["jusername"].Value,Response.Cookies["juserpower"].Value);
				Response.Redirect("logininfor.aspx");
			}
			else
			{
				Response.Redirect("logine.aspx");
			}
		}
	}
}
