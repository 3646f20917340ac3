/*
 * Reads the board for the id query value, publishing its link as the MainBoardDetLink field and
 * putting its text in the MainBoardText label.
 */
namespace Cymevio.AboutWeb
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	/// <summary>
	///		sitebaradd 的摘要说明。
	/// </summary>
	public class sitebaradd : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		public  string MainBoardDetLink;
		protected System.Web.UI.WebControls.Label MainBoardText;
		protected System.Web.UI.WebControls.Label Label2;
		public int id;

		private void Page_Load(object sender, System.EventArgs e)
		{
			MainTable aboutMainTable =new MainTable();
			// There is no presence check here: a missing id converts to 0, and row 0 is then read
			// without a count check, so the lookup must return at least one row or indexing
			// throws.
			id=System.Convert.ToInt32(Request.QueryString["id"]);
			DataSet ds=aboutMainTable.MainBoardDet("Main_Type",id);
			MainBoardDetLink =ds.Tables["Main_Type"].Rows[0][0].ToString();
			MainBoardText.Text=ds.Tables["Main_Type"].Rows[0][1].ToString();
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
