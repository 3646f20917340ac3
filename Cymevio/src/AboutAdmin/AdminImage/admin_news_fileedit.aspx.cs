/*
 * Replaces the attached file of a news item, product or popup window. Page_Load maps aboutype to
 * the table, key column and folder, and loads the record's key and current file name.
 * Upload_ServerClick checks the extension and saves the new file under a name built from the
 * current time and a random number. It then points the record at that file through NewsListFile
 * and, on a result of 1, deletes the old file. The new file is written before the record changes,
 * and the old one is removed only after.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using Wuqi.Webdiyer;

//导入本功能程序包
using WebClassOne;

namespace Cymevio.AboutAdmin.AdminImage
{
	/// <summary>
	/// 新闻上传函数,公用函数cs文件 
	/// </summary>
	public class admin_news_fileedit : System.Web.UI.Page
	{
		protected Label LabelError;
		protected HyperLink HyperLink2;
		protected HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlInputFile myFile;
		protected System.Web.UI.HtmlControls.HtmlInputButton Upload;

		//添加定义变量
		public int imageid;
		public int picnum;
		public int maxnum;
		public string tablename;
		public string tablefield;
		public string imagefile;
		public string aboutype;
		public string filename;
		public string newname;

		//实例化插入类(AboutFileUp)对象
		public WebClassOne.AboutFileUp recordup = new WebClassOne.AboutFileUp();

		
		//页面代码
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			aboutype=Request.QueryString["aboutype"].ToString();
			// imageid is first taken from the query string, then replaced by the key column
			// returned by NewsListF.
			imageid=Convert.ToInt32(Request.QueryString["id"].ToString());
			//判断新闻还是产品
			if(aboutype=="1")
			{
				tablename="News_List";
				tablefield="NewsId";
				imagefile="AboutNewsFile";
				maxnum=5;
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


			DataSet mydata=recordup.NewsListF(Convert.ToInt32(Request.QueryString["id"]),tablename,tablefield);

			imageid=Convert.ToInt32(mydata.Tables[tablename].Rows[0][0].ToString());
			
			//字符赋值
			filename=mydata.Tables[tablename].Rows[0][1].ToString();
			
			HyperLink2.NavigateUrl="admin_news_file.aspx?id=" + imageid + "&aboutype=" + aboutype;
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

		//判断函数
		private void Upload_ServerClick(object sender, System.EventArgs e)
		{
			// Only null is checked here. A file name without an extension fails the check below
			// because the empty extension is not in the list.
			if ((myFile.PostedFile!=null))  
			{   
				//取得文件路径
				string ImagePath=myFile.PostedFile.FileName;
				//取得文件扩展名
				string ImageExt=System.IO.Path.GetExtension(ImagePath).ToString();
				string allowext=".gif,.jpg,.jpeg,.bmp,.png,.rar,.txt,.doc,.zip";
				// The extension is lowercased before the lookup, so .JPG passes. The saved name
				// still keeps the original casing.
				if(Array.IndexOf(allowext.Split(','),ImageExt.ToLower())<0)
				{
					LabelError.Text="<font color=red>上传失败，上传支持格式："+allowext+"</font>";
					return;
				}
				//取得当前时间
				System.DateTime dt = System.DateTime.Now;
				// The time text follows the server culture. The replacements strip spaces, dashes,
				// colons and slashes, and any other separator the culture uses stays in the name.
				newname=dt.ToString();
				//给新文件命名
				newname=newname.Replace(" ","");
				newname=newname.Replace("-","");
				newname=newname.Replace(":","");
				newname=newname.Replace("/","");
				//随机产生13位数
				System.Random ra=new Random();
				// NextDouble is below 1, so the number runs from 0 to 9999999999999. 0.5 gives
				// 5000000000000; small values give fewer than 13 digits because nothing pads them.
				double myra=ra.NextDouble()*10000000000000;
				newname=newname + ((long)myra).ToString() + ImageExt;
				//传图的路径
				string oldPath=Server.MapPath("../../JianImages/" + imagefile + "/");
				oldPath +=newname;
				// Saved before NewsListFile runs, so the record only ever names a file that has
				// been written.
				myFile.PostedFile.SaveAs(oldPath);
                LabelError.Text="<a href=admin_news_file.aspx?id=" + imageid + "&aboutype=" + aboutype + "><font color=red>文件编辑成功，请返回..</font></a>";
				//调用函数
				int i1=recordup.NewsListFile(imageid,tablename,tablefield,newname);
				if(i1==1)
				{
					//原始图片删除
					System.IO.File.Delete(Server.MapPath("../../JianImages/" + imagefile + "/" + filename));
					LabelError.Text="<a href=admin_news_file.aspx?id=" + imageid + "&aboutype=" + aboutype + "><font color=red>文件编辑成功，请返回..</font></a>";
				}
				else
				{
					// Any other result sends the request to the login page.
					Response.Redirect("../login.aspx");
				}
			}
		}
	}
}
