/*
 * Deletes a forum user and the data tied to that user when the administrator confirms with
 * Button1. The id query value names the user row, name drives the related deletes, and page
 * carries the list page to return to. The article, message, upload and log deletes run only when
 * DelBBSUser returns 1. Uploaded files are removed from disk before their records.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using Wuqi.Webdiyer;

//导入本功能程序包
using WebClassOne;

namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	/// admin_bbs_user_del 的摘要说明。
	/// </summary>
	public class admin_bbs_user_del : System.Web.UI.Page
	{
		protected Button Button1;
		protected HyperLink HyperLink2;
		protected HyperLink HyperLink1;
		//实例化插入类(AboutBBS)对象
		public WebClassOne.AboutBBS recordlist = new WebClassOne.AboutBBS();
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			else
			{
				//得到内容授权判断
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}

			// Keeps the list page number so the back link lands on the same page of users.
			HyperLink1.NavigateUrl="admin_bbs_user.aspx?page=" + Request.QueryString["page"];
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

		//删除用户操作
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//调用函数
			int i=recordlist.DelBBSUser(Convert.ToInt32(Request.QueryString["id"]));
			
			// Any other result sends the request to the login page, and none of the related
			// deletes run.
			if (i==1)
			{
			    //初始化
				HyperLink2.Visible=true;
				Button1.Visible=false;
				//调用函数
				recordlist.DelBBSUserArticle(Request.QueryString["name"].ToString());
				//调用函数
				recordlist.DelBBSUserMessage(Request.QueryString["name"].ToString());
				//调用函数
				int i3=recordlist.BBSUserUpfileCount(Request.QueryString["name"].ToString());
				// The file names must be read before DelBBSUserUpfile removes the upload records,
				// or none would be left to delete from disk. The loop reads the first i3 rows, so
				// the count must not exceed the rows returned. File.Delete does nothing for a
				// missing file.
				if(i3>0)
				{
					DataSet m1 = recordlist.BBSUserUpfile(Request.QueryString["name"].ToString(),"Site_Upfile");
					for(int j=0;j<i3;j++)
					{
						//删除文件
						System.IO.File.Delete(Server.MapPath("../../websource/bbs/UploadFile/" + m1.Tables["Site_Upfile"].Rows[j][0].ToString()));
					}
				}
				//调用函数
				recordlist.DelBBSUserUpfile(Request.QueryString["name"].ToString());
				//调用函数
				recordlist.DelBBSLog(Request.QueryString["name"].ToString());
				HyperLink2.Text="记录删除成功,请返回..";
				HyperLink2.NavigateUrl="admin_bbs_user.aspx?page=" + Request.QueryString["page"];
			}
			else
			{
				Response.Redirect("../logine.aspx");
			}
		}
	}
}
