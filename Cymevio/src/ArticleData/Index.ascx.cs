/*
 * Shows the list of top-level boards. On every request, Page_Load loads the "Main_type" table
 * through MainTable and binds it to the grid. The grid's markup calls getModerator and getimages
 * for each row to render moderator links and the board's image path.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class Index : System.Web.UI.UserControl
	{

		private MainTable MainType=new MainTable();
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		private DataSet dsMain = new DataSet();
		public UbbReplaceA ArticleUbb = new UbbReplaceA();

		protected string getModerator(string strModerators)
		{
			System.Text.StringBuilder outStr = new System.Text.StringBuilder();
			// An empty string yields the "no moderator" text instead of links.
			if (strModerators != "")
			{
				// The list is comma-separated, so "a,b" becomes two links, each followed by a
				// space, with the name URL-encoded in the href and HTML-encoded as the text.
				string[] strArrayModerators = strModerators.Split(',');
				foreach (string strModerator in strArrayModerators)
				{
					outStr.Append("<a href=\"message_send.aspx?name=");
					outStr.Append(HttpUtility.UrlEncode(strModerator));
					outStr.Append("\" target=\"_blank\">");
					outStr.Append(HttpUtility.HtmlEncode(strModerator));
					outStr.Append("</a> ");
				}
			}
			else
				outStr.Append("暂无版主");

			return outStr.ToString();
		}

		protected string getimages(string strimages)
		{	
			// For example, "3" becomes "../DratavikImages/BBSMainType/3_1.jpg".
			return "../DratavikImages/BBSMainType/"+strimages+"_1.jpg";
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on postbacks too, so the grid is always rebuilt from fresh data.
			dsMain=MainType.MainType("Main_type");
			DataGrid.DataSource=dsMain.Tables["Main_type"];
			DataGrid.DataBind();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid.SelectedIndexChanged += new System.EventHandler(this.DataGrid_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
	}
}
