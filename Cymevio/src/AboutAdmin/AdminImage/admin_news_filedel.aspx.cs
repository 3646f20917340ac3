/*
 * Deletes the attached file of a news item, product or popup window after the administrator
 * confirms. Page_Load maps aboutype to the table, key column and folder, reads the file name from
 * the query string and sets the back link. Button1_Click first updates the record through
 * NewsListFileE. Only on a result of 1 does it delete the file from disk, and only if the resolved
 * path lies inside the folder.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using Wuqi.Webdiyer;

//导入本缩略图功能程序包
using WebClassOne;
//引入图片操作软件包
using System.Drawing.Imaging;
using System.IO;

namespace Cymevio.AboutAdmin.AdminImage
{
	/// <summary>
	/// 新闻上传函数,公用函数cs文件 
	/// </summary>
	public class admin_news_filedel : System.Web.UI.Page
	{
		protected Button Button1;
		protected Label Label1;
		protected HyperLink HyperLink2;
		protected HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;

		//添加定义变量
		public int maxnum;
		public int imageid;
		public string tablename;
		public string tablefield;
		public string imagefile;
		public string aboutype;
		public string filename;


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
			// The name comes from the link built by admin_news_file and is joined with the folder
			// only at delete time.
			filename=Request.QueryString["filename"].ToString();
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

			HyperLink2.NavigateUrl="admin_news_file.aspx?id=" + Convert.ToInt32(Request.QueryString["id"]) + "&aboutype=" + aboutype;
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		//判断函数
		private void Button1_Click(object sender, System.EventArgs e)
		{
			TABLE1.Visible=false;
			TABLE2.Visible=true;
			int id=Convert.ToInt32(Request.QueryString["id"].ToString());
			// The record is changed before the file is removed. Any result other than 1 leaves the
			// file and Label1 untouched.
			int i1=recordup.NewsListFileE(id,tablename,tablefield);
		
			if (i1==1)
			{
				//删除文件
				string folder=Server.MapPath("../../JianImages/" + imagefile + "/");
				// GetFullPath collapses .. segments. A name of "../a.txt" under AboutNewsFile
				// resolves to a.txt in the parent JianImages folder, which the check below
				// rejects.
				string target=Path.GetFullPath(Path.Combine(folder, filename));
				if(IsInFolder(folder, target))
				{
					System.IO.File.Delete(target);
				}
				Label1.Text="<a href=admin_news_file.aspx?id=" + id + "&aboutype=" + aboutype + "><font color=red>文件删除成功，请返回..</font></a>";
			}
		}

		//判断路径是否位于目录之内
		private bool IsInFolder(string folder, string path)
		{
			string root=Path.GetFullPath(folder);
			// The trailing separator keeps a sibling such as AboutNewsFile2 from passing as inside
			// AboutNewsFile. The comparison ignores case.
			if(!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				root += Path.DirectorySeparatorChar;
			return path.ToLower().StartsWith(root.ToLower());
		}
	}
}
