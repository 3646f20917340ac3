/*
 * Lists forum boards from "Main_Type" and adds a new board from the title, description and order
 * fields when Button1 is clicked. Page_Load checks the session and binds the grid on every
 * request. The click handler validates the input, calls AddBBS and, on success, swaps the form
 * table for the result table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	///admin_bbs_main 的摘要说明。
	/// </summary>
	public class admin_bbs_main : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGridAdmin;
		public WebClassOne.AboutBBS recordlist=new WebClassOne.AboutBBS();
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.TextBox order;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"] !=null)
			{
				// The AboutCheck instance is discarded straight away, so any effect it has comes
				// from its constructor.
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else{ 
				Response.Redirect( "../logine.aspx");
			}
			// Page_Load runs before Button1_Click, so a board added by the click is not in the
			// data bound during that same request.
			DataSet ds=recordlist.BBSList("Main_Type");
  		
			DataGridAdmin.DataSource=ds.Tables["Main_Type"];
			DataGridAdmin.DataBind();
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
				int ordernum;
				// The input is rejected when the title or description is blank after trimming, or
				// when the order text is not an integer. For example, "3" passes, and "3.5" or ""
				// fails.
				if(title.Text.Trim().Length == 0 || content.Text.Trim().Length == 0 || !int.TryParse(order.Text.Trim(),out ordernum))
				{
					Response.Write("<script>alert('名称/简介/序号都不允许为空,序号须为整数!');history.back();</script>");
					// Response.End stops the request, so Convert.ToInt32 below only ever sees text
					// that TryParse accepted.
					Response.End(); 
				}
			int result=recordlist.AddBBS(title.Text.Trim(),content.Text.Trim(),Convert.ToInt32(order.Text.Trim()));
			// A result of 1 is success. Anything else redirects to ../login.aspx.
			if(result == 1)
			{
				TABLE1.Visible =false; 
				TABLE2.Visible =true;
			}
			else
			{
				Response.Redirect( "../login.aspx");
			}
		}
	}
}
