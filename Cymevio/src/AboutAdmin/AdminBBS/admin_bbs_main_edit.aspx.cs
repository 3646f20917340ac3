/*
 * Lets an administrator edit one board's name, description and order number. On the first request
 * it loads the record named by the id query value and copies it into the form. On postback it
 * validates the form, saves it through EditBBS and swaps the visible table. The session check runs
 * on every request before any data is read.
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
	/// BBS编辑编页面cs文件 
	/// </summary>
	public class admin_bbs_main_edit : System.Web.UI.Page 
	{
		protected Label Label3;
		protected TextBox title;
		protected Label Label4;
		protected TextBox content;
		protected Label Label5;
		protected TextBox order;
		protected Button Button1;
		protected HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected Label eid;

		//实例化插入类(AboutBBS)对象
		public WebClassOne.AboutBBS recordlist = new WebClassOne.AboutBBS();
	
		//页面代码
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing adminj session value sends the request to the login page.
			// Response.Redirect ends the response, so nothing below runs for that request.
			if(Session["adminj"]==null)
			{
				Response.Redirect("../logine.aspx");
			}
			else
			{
				//得到内容授权判断
				new WebClassOne.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}

			// The boxes are filled only on the first request, which keeps the administrator's
			// edits on postback. Without this guard, Page_Load would overwrite them with stored
			// values before Button1_Click reads them.
			if(!IsPostBack)
			{
				//取得论坛信息
				//处理需要返回的参数
				DataSet mybbsinfor = recordlist.BBSListE(Convert.ToInt32(Request.QueryString["id"]),"Main_Type");
                // Expects at least one row for the id. Column 3 is skipped and column 4 holds the
                // order number. eid is a Label, so its value comes back through view state on
                // postback.
                eid.Text=mybbsinfor.Tables["Main_Type"].Rows[0][0].ToString();
				title.Text=mybbsinfor.Tables["Main_Type"].Rows[0][1].ToString();
				content.Text=mybbsinfor.Tables["Main_Type"].Rows[0][2].ToString();
				order.Text=mybbsinfor.Tables["Main_Type"].Rows[0][4].ToString();
											                                 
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
			int ordernum;
			// TryParse rejects text such as "1.5" or an empty box, so the later Convert.ToInt32 on
			// the same text cannot fail. Response.End stops the handler, so EditBBS never sees
			// rejected input.
			if(title.Text.Trim().Length == 0 || content.Text.Trim().Length == 0 || !int.TryParse(order.Text.Trim(),out ordernum))
			{
				Response.Write("<script>alert('名称/简介/序号都不允许为空,序号须为整数!');history.back();</script>");
				Response.End();
			}
			//初始化
			TABLE1.Visible=false;
			TABLE2.Visible=true;

            //调用函数
			int i=recordlist.EditBBS(title.Text.Trim(),content.Text.Trim(),Convert.ToInt32(order.Text.Trim()),Convert.ToInt32(eid.Text.Trim()));
			

			// Only a result of 1 counts as saved; any other value goes to the login page.
			if (i==1)
			{
				return;
			}
			else
			{//特别注意如果返回值为零,返回登陆页面
				Response.Redirect("../login.aspx");
			
			}
		}
		
		
	}
}
