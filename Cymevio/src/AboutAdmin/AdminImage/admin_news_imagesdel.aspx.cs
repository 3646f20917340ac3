/*
 * Deletes one picture of a record after the admin confirms. Page_Load maps aboutype to a table, a
 * key column and a folder, and points HyperLink2 back to the picture list. Button1_Click calls
 * recordup.NewsListImagesU for the record. Only when that returns 1 does it delete
 * {id}_{order}.jpg and show a link back.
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
	/// admin_news_imagesdel 的摘要说明。
	/// </summary>
	public class admin_news_imagesdel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
        public WebClassOne.AboutFileUp recordup = new WebClassOne.AboutFileUp();
		public int maxnum;
		public string tablename,tablefield,imagefile,aboutype;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			//在此处放置用户代码以初始化页面
			aboutype=Request.QueryString["aboutype"].ToString();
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
			// Convert.ToInt32 turns a missing id into 0 here instead of throwing.
			HyperLink2.NavigateUrl="admin_news_images.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aboutype="+aboutype;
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The tables are swapped before any work. If the call below returns something other
			// than 1, the result view still shows, with Label1 unchanged.
			TABLE1.Visible=false;
			TABLE2.Visible=true;
			int imaid=Convert.ToInt32(Request.QueryString["id"].ToString());
			int imorder=Convert.ToInt32(Request.QueryString["order"].ToString());
			// The database call comes first. For example, a result of 1 with id 7 and order 2
			// removes {folder}/7_2.jpg.
			int result=recordup.NewsListImagesU(imaid,tablename,tablefield);
			if(result==1)
			{
				// File.Delete does not throw when the file is already gone, so a repeated
				// confirmation fails quietly here.
				File.Delete(Server.MapPath("../../DratavikImages/"+imagefile+"/"+imaid+"_"+imorder+".jpg"));
				Label1.Text="<a href=admin_news_images.aspx?id="+imaid+"&aboutype="+aboutype+"><font color=red>图片删除成功，请返回..</font></a>";
			}
		}

	}
}
