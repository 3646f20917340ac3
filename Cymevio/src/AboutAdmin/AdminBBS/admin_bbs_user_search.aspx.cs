/*
 * Looks up a user by the name query value and forwards to that user's detail page. When the search
 * returns no rows, it alerts and ends the response. Otherwise it redirects using column 0 of the
 * first row, so only the first match is shown when several rows come back.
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
	/// admin_bbs_user_search 的摘要说明。
	/// </summary>
	public class admin_bbs_user_search : System.Web.UI.Page
	{
		//实例化插入类(AboutBBS)对象
		public WebClassOne.AboutBBS recordlist = new WebClassOne.AboutBBS();
		
		
		//页面代码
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
			
			//处理需要返回的参数
			DataSet myuserinfor = recordlist.UserListSearch(Convert.ToString(Request.QueryString["name"]),"User_Infor");
			// Response.End stops processing here, so the redirect below runs only when at least
			// one row came back.
			if(myuserinfor.Tables["User_Infor"].Rows.Count==0)
			{
				Response.Write("<script>alert('该用户名不存在!');history.back();</script>");
				Response.End();
			}
			
			//返回
			Response.Redirect("admin_bbs_user_det.aspx?id="+myuserinfor.Tables["User_Infor"].Rows[0][0].ToString());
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
