/*
 * Lists the logged-in user's uploaded files in a paged grid, with a quota line above it. Page load
 * reads the user's post count, allowing 5 K per post. It reads a stored size total from
 * AddFileBCount to get the percentage used, then sets the pager's record count. DataBindA then
 * fetches only the rows of the current page, and a page change stores the new index before
 * rebinding.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Wuqi.Webdiyer;
	using WebClassOne;

	public class userboard_uploadfile : System.Web.UI.UserControl
	{
		public WebClassOne.AboutUser mainboard=new AboutUser();
		public WebClassOne.AddArticle addarticle=new AddArticle();
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		public string percentb;
		public int countbnow;
		public int userpost;
		protected System.Web.UI.WebControls.Label LabelUpload;
		private DataSet dsReapter=new DataSet();

		/// <summary>
		/// Returns the segment after the first '/'; for example, "upfile/a.jpg" gives "a.jpg". A
		/// value with no '/' throws IndexOutOfRangeException.
		/// </summary>
		protected string getfilename(string strfilename)
		{
			string[] spFileName=strfilename.Split('/');
			return spFileName[1];
		}

		protected string getfiletype(string strfiletype)
		{
			string strStype=".gif,.jpg,.jpeg,.bmp,.png";
			// Matches the lower-cased extension, dot included, against the image list, so ".JPG"
			// counts as an image and ".txt" does not.
			int ex_Int=Array.IndexOf(strStype.Split(','),strfiletype.ToLower());
			if(ex_Int>=0)
			{
				return "图片集";
			}
			else
			{
				return "文件集";
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");
			DataSet dsAboutUserLock=addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
			// Column 2 of the user row is the post count that sizes the quota. Rows[0] must exist,
			// or this line throws.
			userpost=Convert.ToInt32(dsAboutUserLock.Tables["User_Infor"].Rows[0][2]);
			DataSet dsAboutFileSize=addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");
			// An empty first cell means no total was returned. The label then shows 0% used, while
			// percentb is set to "1%".
			if(dsAboutFileSize.Tables["Site_Upfile"].Rows[0][0].ToString()!="")
			{
				countbnow=Convert.ToInt32(dsAboutFileSize.Tables["Site_Upfile"].Rows[0][0]);
				// Treats countbnow as bytes against userpost*5*1024. For example, with 20 posts
				// and 51200 bytes, 51200/102400 = 0.5, formatted as a 50 percent string.
				percentb=(Convert.ToDouble(countbnow)/(userpost*5*1024)).ToString("p");
				LabelUpload.Text="<b>总 "+userpost*5+" K 已使用 "+percentb+"</b>";
			}
			else
			{
				percentb="1%";
				LabelUpload.Text="<b>总大小 "+userpost*5+" KB 已使用 0%</b>";
			}
			AspNetPager1.RecordCount=mainboard.UpfileCount(Request.Cookies["jusername"].Value.ToString());
			this.DataBindA();	
		}
		
		public void DataBindA()
		{
			// Converts the 1-based page index to a row offset; for example, PageSize 10 on page 3
			// starts at row 20.
			int startrecord=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int readrecord=AspNetPager1.PageSize;
			dsReapter=mainboard.UpfileRepeater("Site_Upfile",startrecord,readrecord,Request.Cookies["jusername"].Value.ToString());
			DataGrid.DataSource=dsReapter.Tables["Site_Upfile"];
			DataGrid.DataBind();
			AspNetPager1.CustomInfoText="记录总数："+"<b>"+AspNetPager1.RecordCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText+=" 总页数："+"<b>"+AspNetPager1.PageCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText+=" 当前页："+"<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";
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
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion		

		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			// Must be set before DataBindA, which reads CurrentPageIndex. On a postback, Page_Load
			// has already bound the old page, and this call rebinds the new one.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;

			this.DataBindA();
		}	
	}
}
