/*
 * Lists the moderators of one board and adds a new one by user name. On the first request it binds
 * the moderator grid and reads the board's id and title into labels, which keep their values
 * across postback through view state. Adding checks, in order, that the name is non-empty, that
 * the user exists and that the user is not already a moderator of this board. It then inserts the
 * row, rebuilds and stores the board's comma-separated moderator list, and updates the user. Each
 * failed check alerts, steps back in browser history and ends the response.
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
	/// BBS版主添加页面cs文件 
	/// </summary>
	public class admin_bbs_main_manager : System.Web.UI.Page 
	{
		protected DataGrid DataGridAdmin;
		protected Label Label3;
		protected Button Button1;
		protected HyperLink HyperLink2;
		protected HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected TextBox name;
		protected Label eid;
		protected Label title;
		public string mainagerlist;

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

			if(!IsPostBack)
			{
				//调用函数绑定
				DataSet mymanagerinfor = recordlist.BBSManagerList("Main_Type_Admin",Convert.ToInt32(Request.QueryString["id"]));
				DataGridAdmin.DataSource=mymanagerinfor.Tables["Main_Type_Admin"];
				DataGridAdmin.DataBind();
				//取得论坛信息
				//处理需要返回的参数
				DataSet mybbsinfor = recordlist.BBSListE(Convert.ToInt32(Request.QueryString["id"]),"Main_Type");
				eid.Text=mybbsinfor.Tables["Main_Type"].Rows[0][0].ToString();
				title.Text=mybbsinfor.Tables["Main_Type"].Rows[0][1].ToString();
											                                 
			}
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


		//返回判断内容
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//判断非法操作
			if(name.Text.Trim().Length==0)
			{
				// Response.End stops the handler here, so the lookups below only run for a
				// non-empty name.
				Response.Write("<script>alert('版主名称不允许为空!');history.back();</script>");
				Response.End();
			}
            //先判断是否存在用户
			int iu = recordlist.AddBBSUserExits(name.Text.Trim());
			// A result of 0 from AddBBSUserExits means no user has that name.
			if(iu==0)
			{
				Response.Write("<script>alert('该用户名不存在,需要注册才能编辑其权限!');history.back();</script>");
				Response.End();
			}
			//先判断是否存在
			int ie = recordlist.AddBBSManagerExits(name.Text.Trim(),Convert.ToInt32(eid.Text.Trim()));
			// 0 means the name is not yet a moderator of this board; any other value falls through
			// to the duplicate alert.
			if(ie==0)
			{
				//调用函数
				int i=recordlist.AddBBSManager(Convert.ToInt32(eid.Text.Trim()),title.Text.Trim(),name.Text.Trim());
			
				// 返回添加状况判断0为失败,1为成功
				if (i==1)
				{
					// The loop reads the first c rows of the reloaded list, so this count must not
					// exceed the rows that list returns.
					int c=recordlist.AddBBSManagerCount(Convert.ToInt32(eid.Text.Trim()));
					DataSet mymanagerinfor = recordlist.BBSManagerList("Main_Type_Admin",Convert.ToInt32(Request.QueryString["id"]));
					for(int j=0;j<c;j++)
					{
						// Column 2 of each row is appended with a trailing comma. mainagerlist
						// starts null, which string concatenation treats as empty, so names a and
						// b build "a,b,".
						mainagerlist=mainagerlist + mymanagerinfor.Tables["Main_Type_Admin"].Rows[j][2].ToString() +",";
					}
					int n=mainagerlist.Length;
					// Drops the last comma, turning "a,b," into "a,b". This needs at least one
					// name in the list.
					mainagerlist=mainagerlist.Substring(0,n-1);

					//fh返回0则失败,1为成功
					recordlist.EditBBSManagerMain(mainagerlist,Convert.ToInt32(eid.Text.Trim()));
					recordlist.EditBBSManageUser(name.Text.Trim());
				    //初始化
					TABLE1.Visible=false;
					TABLE2.Visible=true;
					// The back link returns to this page for the same board, so the rebound grid
					// shows the new moderator.
					HyperLink2.NavigateUrl="admin_bbs_main_manager.aspx?id=" + eid.Text;
				}
				else
				{//特别注意如果返回值为零,返回登陆页面
					Response.Redirect("../login.aspx");
				}
			}
			else
			{
				Response.Write("<script>alert('该用户已经是该论坛的版主!');history.back();</script>");
				Response.End();
			}
		}
	}
}
