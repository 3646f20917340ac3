/*
 * Attaches one file to a news, product or popup record. Page_Load maps the aboutype query value to
 * a table, a key column and a folder under JianImages. Upload_ServerClick checks the extension,
 * saves the file under a new name and stores that name through recordup.NewsListFile. ASP.NET runs
 * Page_Load before the click event on every postback, so the fields the upload reads are already
 * set.
 */
using System;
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
	/// admin_news_fileup 的摘要说明。
	/// </summary>
	public class admin_news_fileup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LabelError;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlInputFile myFile;
		protected System.Web.UI.HtmlControls.HtmlInputButton Upload;
        public WebClassOne.AboutFileUp recordup = new WebClassOne.AboutFileUp();
		public int imageid,picnum,maxnum;
		public string tablename,tablefield,imagefile,aboutype,newname;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// adminj is set by the login control and cleared by logout. Without it, the redirect
			// ends the request before any query value is read.
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			//在此处放置用户代码以初始化页面
			aboutype=Request.QueryString["aboutype"].ToString();
			// A missing id or aboutype makes ToString throw. An aboutype other than 1 to 3 leaves
			// tablename, tablefield and imagefile null.
			imageid=Convert.ToInt32(Request.QueryString["id"].ToString()); 
			if(aboutype=="1")
			{
				tablename="News_List";
			    tablefield="NewsId";
				imagefile="AboutNewsFile";
                maxnum=1;
			}
			if(aboutype=="2")
			{
				tablename="Prod_List";
				tablefield="ProdId";
				imagefile="ProdListFile";
                maxnum=1;
			}
			if(aboutype=="3")
			{
				tablename="Site_Winpop";
			    tablefield="WinpopId";
			    imagefile="WinpopFile";
                maxnum=1;
			}
			
			HyperLink2.NavigateUrl="admin_news_file.aspx?id="+imageid+"&aboutype="+aboutype;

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
			  string filename=this.myFile.PostedFile.FileName;
			  string ImageExt=System.IO.Path.GetExtension(filename).ToString();
			  string allowext=".gif,.jpg,.jpeg,.bmp,.png,.rar,.txt,.doc,.zip";
			  // GetExtension gives "" for a name without an extension, and "" matches no entry.
			  // ".JPG" passes because it is lowercased first.
			  if(Array.IndexOf(allowext.Split(','),ImageExt.ToLower())<0)
			  {
			  LabelError.Text="<font color=red>上传失败，上传支持格式："+allowext+"</font>";
			  return;
			  }
				DateTime myDate2=DateTime.Now;
	            // The name starts with the culture-formatted current time, with spaces, '-', '/'
	            // and ':' removed.
	            newname=myDate2.ToString();
	            newname=newname.Replace(" ","");
	            newname=newname.Replace("-","");
	            newname=newname.Replace("/","");
	            newname=newname.Replace(":","");
	            
	            Random ro=new Random();
	            // NextDouble is below 1, so the cast yields 0 to 9999999999999. For example, 0.25
	            // appends 2500000000000 before the extension.
	            double dd=ro.NextDouble()*10000000000000;
	            newname=newname+((long)dd).ToString()+ImageExt;
			  string filepath=Server.MapPath("../../JianImages/"+imagefile+"/");
			  filepath+=newname;
			  // The file is written before the database call, so it stays on disk whatever that
			  // call returns.
			  myFile.PostedFile.SaveAs(filepath);
			  LabelError.Text="<a href=admin_news_file.aspx?id="+imageid+"&aboutype="+Server.UrlEncode(aboutype)+"><font color=red>文件上传成功，请返回..</font></a>";
			  // Only a result of 1 keeps the success link. Any other value redirects to
			  // ../login.aspx.
			  int result=recordup.NewsListFile(imageid,tablename,tablefield,newname);
			  if(result==1)
			  LabelError.Text="<a href=admin_news_file.aspx?id="+imageid+"&aboutype="+Server.UrlEncode(aboutype)+"><font color=red>文件上传成功，请返回..</font></a>";
			  else
			  Response.Redirect("../login.aspx");
			}
		}
	}
}
