/*
 * Adds the next picture to a record. Page_Load maps aboutype to a table, a key column, a folder
 * and a limit, then reads the record's id and current picture count through recordup.NewsListD.
 * Upload_ServerClick saves a .jpg as {id}_{count+1}.jpg, then calls recordup.NewsListImages. The
 * click handler uses imageid and picnum, which Page_Load sets on every request, postbacks
 * included, before the click event runs.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.AdminImage
{
	/// <summary>
	/// admin_news_imagesup 的摘要说明。
	/// </summary>
	public class admin_news_imagesup : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile myFile;
		protected System.Web.UI.HtmlControls.HtmlInputButton Upload;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Label LabelError;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
        public WebClassOne.AboutFileUp recordup = new WebClassOne.AboutFileUp();
		public int imageid,picnum,maxnum;
		public string tablename,tablefield,imagefile,aboutype;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			//在此处放置用户代码以初始化页面
			aboutype=Request.QueryString["aboutype"].ToString();
			// Any aboutype other than 1 to 5 leaves tablename null, and the table lookup below
			// depends on it.
			if(aboutype=="1")
			{
				tablename="News_List";
			    tablefield="NewsId";
				imagefile="aboutnews";
				maxnum=5;
			}
			if(aboutype=="2")
			{
				tablename="Prod_Class";
				tablefield="ProdClassId";
				imagefile="ProdClass";
                maxnum=2;
			}
			if(aboutype=="3")
			{
				tablename="Prod_List";
			    tablefield="ProdId";
			    imagefile="ProdList";
            	maxnum=2;
			}
			if(aboutype=="4")
			{
				tablename="News_Class";
				tablefield="NewsClassId";
				imagefile="NewsClass";
                maxnum=2;
			}
			if(aboutype=="5")
			{
				tablename="Main_Type";
				tablefield="MainId";
				imagefile="BBSMainType";
                maxnum=1;
			}
			
			DataSet mydata=recordup.NewsListD(Convert.ToInt32(Request.QueryString["id"]),tablename,tablefield);
			// This is the same read as on the list page: column 0 of the first row is the id and
			// column 1 is the count. A missing row throws.
			imageid=Convert.ToInt32(mydata.Tables[tablename].Rows[0][0].ToString());
			picnum=Convert.ToInt32(mydata.Tables[tablename].Rows[0][1].ToString());
			HyperLink2.NavigateUrl="admin_news_images.aspx?id="+imageid+"&aboutype="+aboutype;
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
			this.Upload.ServerClick += new System.EventHandler(this.Upload_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Upload_ServerClick(object sender, System.EventArgs e)
		{
		  if(myFile.PostedFile!=null)
			{
			 // Check the filename.
			  string filename=this.myFile.PostedFile.FileName;
			  string ImageExt=System.IO.Path.GetExtension(filename).ToString();
			  // The check is on the lowercased extension only, so "a.JPG" passes and "a.jpeg" is
			  // refused.
			  if(ImageExt.ToLower()==".jpg")
			  {
			  string filepath=Server.MapPath("../../DratavikImages/"+imagefile+"/");
			  // The new file takes the next position. For example, with id 9 and picnum 2 it is
			  // saved as 9_3.jpg.
			  filepath+=imageid+"_"+(picnum+1)+".jpg";
			  myFile.PostedFile.SaveAs(filepath);
			  LabelError.Text="<a href=admin_news_images.aspx?id="+imageid+"&aboutype="+aboutype+"><font color=red>图片上传成功，请返回..</font></a>";
			  // The file is saved before this call, so a result other than 1 redirects to
			  // ../login.aspx with the file already on disk.
			  int result=recordup.NewsListImages(imageid,tablename,tablefield);
			  if(result==1)
			  LabelError.Text="<a href=admin_news_images.aspx?id="+imageid+"&aboutype="+aboutype+"><font color=red>图片上传成功，请返回..</font></a>";
			  else
			  Response.Redirect("../login.aspx");
			 }
			 else
			 LabelError.Text="<font color=red>上传失败，上传支持格式：JPG"+"<a href=admin_news_imagesup.aspx?id="+imageid+"&aboutype="+aboutype+"><font color=red>重新上传..</font></a></font>";
			}
		}
	}
}
