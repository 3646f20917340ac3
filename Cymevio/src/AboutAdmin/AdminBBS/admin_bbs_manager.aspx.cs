/*
 * Code-behind for the board page that declares the form's controls. Only the Load event is wired,
 * and its handler is empty. No session check, data loading or Button1 click handler is attached in
 * this class.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using Wuqi.Webdiyer;

//导入本功能程序包
using WebClassOne;

namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	/// BBS版面页面cs文件 
	/// </summary>
	public class admin_bbs_manager : System.Web.UI.Page 
	{
		protected DataGrid DataGridAdmin;
		protected Label Label3;
		protected TextBox title;
		protected Label Label4;
		protected TextBox content;
		protected Label Label5;
		protected TextBox order;
		protected Button Button1;
		protected HyperLink HyperLink2;
		protected HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;

		//页面代码
		private void Page_Load(object sender, System.EventArgs e)
		{
		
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		
	}
}
