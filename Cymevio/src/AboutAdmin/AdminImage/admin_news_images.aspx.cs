/*
 * Lists the pictures attached to one record, with links to add, replace or remove them. Page_Load
 * maps aboutype 1 to 5 to a table, a key column, a folder and a picture limit. It then reads the
 * record's id and picture count through recordup.NewsListD and builds an HTML table in LabelPic.
 * Pictures are addressed by position: picture n of record id is
 * DratavikImages/{folder}/{id}_{n}.jpg, the same naming the add, edit and delete pages use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.AdminImage
{
	/// <summary>
	/// admin_news_images 的摘要说明。
	/// </summary>
	public class admin_news_images : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Panel PanelImages;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Label LabelPic;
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
			// Any other aboutype leaves tablename null, and the Tables[tablename] lookup below
			// needs it.
			if(aboutype=="1")
			{
				tablename="News_List";
			    tablefield="NewsId";
				imagefile="aboutnews";
				maxnum=50;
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
			// From row 0, column 0 is the record id and column 1 is the picture count. An empty
			// result makes Rows[0] throw.
			imageid=Convert.ToInt32(mydata.Tables[tablename].Rows[0][0].ToString());
			picnum=Convert.ToInt32(mydata.Tables[tablename].Rows[0][1].ToString());
			HyperLink2.NavigateUrl="admin_news_imagesup.aspx?id="+imageid+"&aboutype="+aboutype;
			// With a count above 0 the panel shows and TABLE1 is hidden. A count of 0 does the
			// reverse.
			if(picnum>0)
			{
			 PanelImages.Visible=true;
			 TABLE1.Visible=false;
			}
			else
			{
			 PanelImages.Visible=false;
			 TABLE1.Visible=true;
			}
			
			// The add link is hidden once the count reaches the limit. For example, aboutype 3 has
			// a limit of 2, so a count of 2 hides it.
			if(picnum>=maxnum)
			HyperLink2.Visible=false;
			
	
				LabelPic.Text="<TABLE borderColor=#6595d6 cellSpacing=0 cellPadding=2 width=97% border=1>" ;
				// For picnum 3, the loop writes rows for {id}_1.jpg, {id}_2.jpg and {id}_3.jpg.
				for(int a=0;a<picnum;a++)
				{
				 LabelPic.Text+="<TR>" ;
				 LabelPic.Text+="<TD width=20%>图片"+(a+1)+"</TD>" ;
				 LabelPic.Text+="<TD width=50%><img src=../../DratavikImages/"+imagefile+"/"+imageid+"_"+(a+1)+".jpg"+
					 "  width=200> </TD>";
				 // Only the last row gets a delete link. Deleting through these links removes the
				 // highest-numbered file, so the remaining files keep the 1..n numbering the count
				 // relies on.
				 if(a==picnum-1)
					 LabelPic.Text+="<TD width=30% align=left><a href=admin_news_imagesedit.aspx?id="+imageid+"&order="+(a+1)+"&aboutype="+Server.UrlEncode(aboutype)+">[编辑]</a>"+
					 "<a href=admin_news_imagesdel.aspx?id="+imageid+"&order="+(a+1)+"&aboutype="+Server.UrlEncode(aboutype)+">[删除]<a></TD>";
				 else
					 LabelPic.Text+="<TD width=30% align=left><a href=admin_news_imagesedit.aspx?id="+imageid+"&order="+(a+1)+"&aboutype="+Server.UrlEncode(aboutype)+">[编辑]</a></TD>" ;
				 LabelPic.Text+="</TR>" ;
				}
				 LabelPic.Text+="</TABLE>" ;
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
