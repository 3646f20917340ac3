/*
 * Deletes the administrator whose id is given in the query string, but only on a postback. The
 * first GET just shows the page. Before deleting, it counts rows through DelAdminCount and reads
 * the target's power from DelAdminDetail. It refuses the delete when the count is 1 and the
 * target's power is 2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.Admin
{
	/// <summary>
	///admin_admin_del 的摘要说明。
	/// </summary>
	public class admin_admin_del: System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button1;
		public WebClassOne.AboutAdminD recordel=new WebClassOne.AboutAdminD();
		public int DelResultCount,DelResult,DelPower;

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
			// Nothing is deleted on the initial GET. Any postback of this page runs the delete
			// logic below.
			if(!IsPostBack)
				return;

			DelResultCount=recordel.DelAdminCount("Admin_Infor");

			// A missing "id" turns into 0, because Convert.ToInt32 returns 0 for a null string.
			DataSet ds=recordel.DelAdminDetail(Convert.ToInt32(Request.QueryString["id"]),"Admin_Infor");
			// If no row comes back, DelPower stays 0, so the guard below does not block the
			// delete.
			if(ds.Tables["Admin_Infor"].Rows.Count>0) DelPower=Convert.ToInt32(ds.Tables["Admin_Infor"].Rows[0][0]);


			// Only the case count 1 with power 2 is refused. For example, a count of 2 with power
			// 2, or a count of 1 with power 0, goes on to DelAdmin.
			if(DelResultCount == 1 && DelPower == 2)
				Label6.Text="删除失败!不能删除最后一个高级管理员!";
			else
			{
				// A DelResult of 1 shows the success text. Any other value sends the user back to
				// the list page.
				DelResult=recordel.DelAdmin(Convert.ToInt32(Request.QueryString["id"]));
				if(DelResult == 1)
					Label6.Text="删除成功!";
				else
					Response.Redirect("admin_admin.aspx");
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
