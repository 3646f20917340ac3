/*
 * Shows the details of one uploaded file to a logged-in user. Page_Load loads the upload row by
 * the query-string id through AboutUser.UpfileDet. It reads the columns by position: 0 is the id,
 * 3 the stored file name, 4 the extension, 5 the size and 6 the date. It fills the labels, points
 * HyperLink1 at the delete page and builds the FileInfor HTML, which the markup renders as an
 * image or a link.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class filedetail : System.Web.UI.UserControl
	{
		public AboutUser mainboard=new AboutUser();
		public string FileInfor;
		
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Image ImageUpload;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.Label ftype;
		protected System.Web.UI.WebControls.Label label2;
		protected System.Web.UI.WebControls.Label fsize;
		protected System.Web.UI.WebControls.Label label3;
		protected System.Web.UI.WebControls.Label fdate;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;

		//确定附件文字
		protected string getfiletype(string strfiletype)
		{

			// Extensions include the leading dot and are compared in lower case. ".JPG" gives
			// index 1 and the image text, while ".txt" gives -1 and the file text.
			string StrImages=".gif,.jpg,.jpeg,.bmp,.png";
			int i;
			i=Array.IndexOf(StrImages.Split(','),strfiletype.ToLower());
			if (i>=0)
				return "图片集";
			else
				return "文件集";
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");
			else
			{
				// There must be a row for the id, because Rows[0] is read without checking the row
				// count.
				DataSet dtUp=mainboard.UpfileDet(Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");
			   ftype.Text=getfiletype(dtUp.Tables["Site_Upfile"].Rows[0][4].ToString());
			   // The stored size is shown in bytes.
			   fsize.Text=dtUp.Tables["Site_Upfile"].Rows[0][5].ToString()+"<B>B</B>";
			   fdate.Text=dtUp.Tables["Site_Upfile"].Rows[0][6].ToString();
			   HyperLink1.NavigateUrl="../websource/bbs/file_del.aspx?id="+dtUp.Tables["Site_Upfile"].Rows[0][0].ToString();
			   // The choice compares the label text set above, so this literal must match
			   // getfiletype's image text exactly.
			   if (ftype.Text=="图片集")
				   FileInfor="<img src=UploadFile/"+dtUp.Tables["Site_Upfile"].Rows[0][3].ToString()+" > ";
			   else
				   FileInfor="<a href=UploadFile/"+dtUp.Tables["Site_Upfile"].Rows[0][3].ToString()+" target=_blank>[点击浏览该文件]</a>";
			}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
