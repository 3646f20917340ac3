/*
 * Shows the type, size and date of one uploaded forum file, chosen by the "id" query-string value.
 * It also builds an HTML snippet in FileInfor: an image tag for image extensions and a link for
 * anything else. getfiletype sorts files by extension, and Page_Load chooses between the two
 * snippets by comparing the label text it produced.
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
	///admin_bbs_file_detail 的摘要说明。
	/// </summary>
	public class admin_bbs_file_detail : System.Web.UI.Page
	{
       
		public WebClassOne.AboutBBS recordlist=new WebClassOne.AboutBBS();

		//判断文件类型
		protected string getfiletype(string strfiletype)
		{
			string StrImages =".gif,.jpg,.jpeg,.bmp,.png";
			int i = Array.IndexOf(StrImages.Split(','), strfiletype.ToLower());
			if ( i>=0 )
				return "图片集";
			else
				return "文件集";
		}


		protected System.Web.UI.WebControls.Label fdate;
		protected System.Web.UI.WebControls.Label label3;
		protected System.Web.UI.WebControls.Label fsize;
		protected System.Web.UI.WebControls.Label label2;
		protected System.Web.UI.WebControls.Label ftype;
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		public string FileInfor;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"] !=null)
			{

				// The AboutCheck instance is discarded straight away, so any effect it has comes
				// from its constructor.
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else
			{ 
				Response.Redirect( "../logine.aspx");
			}
			// Rows[0] is read with no row-count check, so an unknown id throws.
			DataSet ds=recordlist.UpfileDet(Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");

			// The columns are read by position: 0 id, 3 stored file name, 4 extension, 5 size in
			// bytes, 6 date.
			ftype.Text=getfiletype(ds.Tables["Site_Upfile"].Rows[0][4].ToString());
			fsize.Text=ds.Tables["Site_Upfile"].Rows[0][5].ToString()+"<B>B</B>";
			fdate.Text=ds.Tables["Site_Upfile"].Rows[0][6].ToString();
			HyperLink2.NavigateUrl="admin_bbs_file_del.aspx?id="+ds.Tables["Site_Upfile"].Rows[0][0].ToString();
	
			// The test repeats the exact string returned by getfiletype, so the two must stay
			// identical or every file falls into the link branch.
			if (ftype.Text=="图片集") 
				FileInfor="<img src=../../websource/bbs/UploadFile/"+ds.Tables["Site_Upfile"].Rows[0][3].ToString()+" > ";
			else
				FileInfor="<a href=../../websource/bbs/UploadFile/"+ds.Tables["Site_Upfile"].Rows[0][3].ToString()+" target=_blank>[点击浏览该文件]</a>";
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
