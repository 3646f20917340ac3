/*
 * Shows one of five error panels, chosen by the errorid query value. Page_Load returns at once
 * when errorid is absent, which leaves every panel as the markup sets it; otherwise it makes the
 * matching one of Table1 to Table5 visible.
 */
namespace Cymevio.AboutWeb
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	/// <summary>
	///		errorinfor 的摘要说明。
	/// </summary>
	public class errorinfor : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.HtmlControls.HtmlTable Table2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable Table3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.HyperLink Hyperlink4;
		protected System.Web.UI.HtmlControls.HtmlTable Table4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.HyperLink Hyperlink5;
		protected System.Web.UI.HtmlControls.HtmlTable Table5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.Label Label1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.QueryString["errorid"]==null)
				return;
			// Matching is exact text, so errorid=2 shows Table2, while "02" or "6" matches nothing
			// and no panel is switched on. The checks are separate ifs, but because the compared
			// values differ, at most one can hold.
			if(Request.QueryString["errorid"].ToString()=="1")
				Table1.Visible=true;
			if(Request.QueryString["errorid"].ToString()=="2")
				Table2.Visible=true;
			if(Request.QueryString["errorid"].ToString()=="3")
				Table3.Visible=true;			
			if(Request.QueryString["errorid"].ToString()=="4")
				Table4.Visible=true;
			if(Request.QueryString["errorid"].ToString()=="5")
				Table5.Visible=true;
			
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
