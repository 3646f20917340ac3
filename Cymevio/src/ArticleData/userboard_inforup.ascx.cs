/*
 * Lets a signed-in user edit their profile. On first load, the fields are filled by column
 * position from the row AboutUser.UserDetUpdate returns for the cookie's user name. On submit, the
 * email and signature lengths are checked, then UserInforUpdate receives the gender, email, QQ
 * number, homepage, signature and client address. The form table TABLE1 is then swapped for the
 * confirmation table TABLE2. Visitors without the jusername cookie are redirected to login.aspx.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class userboard_inforup : System.Web.UI.UserControl
	{

		public AboutUser mainboard = new AboutUser();
	
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox usersign;
		protected System.Web.UI.WebControls.TextBox userhomepage;
		protected System.Web.UI.WebControls.TextBox useroicq;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.TextBox useremail;
		protected System.Web.UI.WebControls.RadioButtonList usermale;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox password1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Label username;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Cookies["jusername"]==null)
			{
				// The redirect ends the response, so the cookie's Value is only read further down
				// when the cookie exists.
				Response.Redirect("login.aspx");
			}

			if(!Page.IsPostBack)
			{
				DataSet dsa=mainboard.UserDetUpdate(Request.Cookies["jusername"].Value.ToString(),"User_Infor");
				// Columns are read by position (1 name, 3 gender, 4 email, 5 QQ, 6 homepage, 7
				// signature), so the query's column order must stay the same; Rows[0] throws if no
				// row comes back.
				username.Text=dsa.Tables["User_Infor"].Rows[0][1].ToString();
				useremail.Text=dsa.Tables["User_Infor"].Rows[0][4].ToString();
				useroicq.Text=dsa.Tables["User_Infor"].Rows[0][5].ToString();
				userhomepage.Text=dsa.Tables["User_Infor"].Rows[0][6].ToString();
				usersign.Text=dsa.Tables["User_Infor"].Rows[0][7].ToString();
				
				// Only the exact text 男孩 selects the first option; any other value, including an
				// empty one, selects the second.
				if(dsa.Tables["User_Infor"].Rows[0][3].ToString()=="男孩")
					usermale.Items[0].Selected=true;
				else
					usermale.Items[1].Selected=true;

				// Enter submits from the email, QQ and homepage boxes; the signature box gets no
				// handler, so Enter there does not submit.
				useremail.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Userboard_inforup1_Button1.click();return false;}";
				useroicq.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Userboard_inforup1_Button1.click();return false;}";
				userhomepage.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Userboard_inforup1_Button1.click();return false;}";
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
			if(useremail.Text.Trim().Length<7||usersign.Text.Trim().Length>250)
			{
				Response.Write("<script>alert('请检查以下操作是否进行:邮箱填写是否正确;签名不能超过250字符');history.back();</script>");
				// Response.End stops the request here, so the update below never runs for rejected
				// input.
				Response.End();
			}
			// The client's address is sent along with the profile values on each update.
			mainboard.UserInforUpdate(Request.Cookies["jusername"].Value.ToString(),usermale.SelectedValue.Trim(),useremail.Text.Trim(),useroicq.Text.Trim(),userhomepage.Text.Trim(),usersign.Text.Trim(),Request.UserHostAddress.Trim());
				
			TABLE1.Visible=false;
			TABLE2.Visible=true;
		}
	}
}
