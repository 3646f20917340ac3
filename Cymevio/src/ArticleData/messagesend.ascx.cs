/*
 * Lets a signed-in user send a message to another user. The sender comes from the jusername cookie
 * and the recipient is prefilled from the name query value. On submit, Button1_Click checks the
 * field lengths and asks MainTable whether the recipient exists. It then stores the message and
 * swaps the form table Table1 for the confirmation table TABLE3. Visitors without the cookie are
 * redirected to login.aspx.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;   
	
	public class messagesend : System.Web.UI.UserControl
	{
		public MainTable aboutmessage = new MainTable();

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.TextBox take;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the response by default, so for visitors without the cookie
			// nothing after the redirect runs.
			if(Request.Cookies["jusername"] != null)
			{
				if(!Page.IsPostBack)
					take.Text=Convert.ToString(Request.QueryString["name"]);
			}
			else
			{
				Response.Redirect("login.aspx");
			}
				 if(!Page.IsPostBack)
				content.Attributes["onkeydown"]="if (event.ctrlKey &&event.keyCode==13){document.all.Messagesend1_Button1.click();return false;}";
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
			// Each trimmed field needs at least 2 characters, the title at most 50 and the content
			// at most 1000; for example, a 51-character title or a 1-character recipient fails.
			if(take.Text.Trim().Length<2||title.Text.Trim().Length<2||content.Text.Trim().Length<2||title.Text.Trim().Length>50||content.Text.Trim().Length>1000)
			{
				Response.Write("<script>alert('标题最多50个字符,内容最多1000个字符.');history.back();</script>");
				// Ends the response so the message is never stored after the alert script is
				// written.
				Response.End();

			}
			else
			{
				int usercount=aboutmessage.MessageUserCount(take.Text.Trim());
				// A count above zero means the recipient exists; the sender name is read from the
				// cookie, which Page_Load already required.
				if(usercount>0)
				{
					aboutmessage.AddMessage(Request.Cookies["jusername"].Value.ToString(),take.Text.Trim(),title.Text.Trim(),content.Text.Trim());
					Table1.Visible=false;
					TABLE3.Visible=true;
				}
				else
				{
					Response.Redirect("error_infor.aspx?errorid=3");     
				}
			}
			
		}
	}
}
