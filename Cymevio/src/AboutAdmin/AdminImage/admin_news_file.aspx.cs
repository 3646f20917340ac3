/*
 * Shows the attached file of a news item, product or popup window and offers links to upload, edit
 * or delete it. The aboutype query value picks the table, key column and image folder. The id
 * query value picks the record, whose column 0 is its key and column 1 its file name. An empty
 * file name shows the upload table and link; otherwise the file panel with its view, edit and
 * delete links is shown.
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
	public class admin_news_file : System.Web.UI.Page
	{
		protected Label LabelPic;
		protected Panel PanelImages;
		protected HyperLink HyperLink2;
		protected Label Label1;
		protected HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;

		//添加定义变量
		public int imageid;
		public string filename;
		public int maxnum;
		public string tablename;
		public string tablefield;
		public string imagefile;
		public string aboutype;


		//实例化插入类(AboutFileUp)对象
		public WebClassOne.AboutFileUp recordup = new WebClassOne.AboutFileUp();

		
		//页面代码
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			// Only "1", "2" and "3" set the table, key and folder. Any other value leaves them
			// null before NewsListF is called.
			aboutype=Request.QueryString["aboutype"].ToString();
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

			// The key from column 0 is used in every link below, so all links point at the record
			// actually returned.
			imageid=Convert.ToInt32(mydata.Tables[tablename].Rows[0][0].ToString());
			
			//字符赋值
			filename=mydata.Tables[tablename].Rows[0][1].ToString();
			
            //程序跳转
			HyperLink2.NavigateUrl="admin_news_fileup.aspx?id=" + imageid + "&aboutype=" + aboutype;

			//判断控制
			if(filename!="")
			{
				PanelImages.Visible=true;
				TABLE1.Visible=false;
			}
			else
			{
				PanelImages.Visible=false;
				TABLE1.Visible=true;
			}
			// The upload link is hidden whenever a file name exists, leaving edit and delete as
			// the ways on.
			if(filename!="")
				HyperLink2.Visible=false;
				
			
			//控制显示内容
			LabelPic.Text="<TABLE borderColor=#6595d6 cellSpacing=0 cellPadding=2 width=97% border=1>";
			LabelPic.Text +="<TR>";
			// The view link points straight at the file under JianImages and the chosen folder,
			// with the file name as stored.
			LabelPic.Text +="<TD width=50% align=center>文件浏览：<a href='../../JianImages/" + imagefile + "/" + filename + "' target=_blank>" + filename + "</a> </TD>";
			// The delete link passes the current file name in the query string. admin_news_filedel
			// uses that name to find the file on disk.
			LabelPic.Text +="<TD width=30% align=left><a href=admin_news_fileedit.aspx?id=" + imageid + "&aboutype=" + aboutype + ">[编辑]</a><a href=admin_news_filedel.aspx?id=" + imageid + "&aboutype=" + aboutype + "&filename=" + filename + ">[删除]<a></TD>";
			LabelPic.Text +="</TR>";
			LabelPic.Text +="</TABLE>";	
			//上面的内容控制结束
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	}
}
