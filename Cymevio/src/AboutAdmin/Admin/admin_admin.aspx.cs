/*
 * Shows every administrator account in a grid. Page_Load first checks the session: with no
 * "adminj" entry it redirects to the login page. Otherwise it constructs a WebClassOne.AboutCheck
 * from the stored session values and then binds the "Admin_Infor" table from AdminList on every
 * request, postbacks included.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.Admin
{
	/// <summary>
	///admin_admin 的摘要说明。
	/// </summary>
	public class admin_admin: System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGridAdmin;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		public WebClassOne.AboutAdminD recordlist=new WebClassOne.AboutAdminD();
		//得到管理员的权限值
		public string GetPower(string power)
		{
			// Only the exact string "0" gives the ordinary-administrator label. Any other value,
			// including "2", an empty string or null, gives the senior-administrator label.
			if(power=="0")
                return "普通管理员";
			else
				return "高级管理员";
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"] !=null)
			{
				// The AboutCheck instance is discarded straight away, so any effect it has comes
				// from its constructor.
				new WebClassOne.AboutCheck("XYZASP",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else{ 
				Response.Redirect( "../logine.aspx");
			}
			// The list is fetched again on every request rather than only on the first load.
			DataSet ds=recordlist.AdminList("Admin_Infor");
  		
			DataGridAdmin.DataSource=ds.Tables["Admin_Infor"];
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
			this.DataGridAdmin.SelectedIndexChanged += new System.EventHandler(this.DataGridAdmin_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGridAdmin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}
}
