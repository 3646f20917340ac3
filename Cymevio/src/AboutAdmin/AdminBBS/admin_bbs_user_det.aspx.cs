/*
 * Shows the full profile of one forum user, chosen by the id query value, as read-only labels.
 * Every request checks the session, loads the row through UserListDet and copies its columns into
 * labels in the order listed by the column comment below. Free-text columns pass through
 * HtmlEncode before display. The power and lock flags are turned into display markup by GetPower
 * and GetLock.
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
	/// admin_bbs_user_det 的摘要说明。
	/// </summary>
	public class admin_bbs_user_det : System.Web.UI.Page
	{
		protected HyperLink HyperLink1;
		protected Label Label1;
		protected Label Label2;
		protected Label Label3;
		protected Label Label4;
		protected Label Label5;
		protected Label Label6;
		protected Label Label7;
		protected Label Label8;
		protected Label Label9;
		protected Label Label10;
		protected Label Label11;
		protected Label username;
		protected Label email;
		protected Label oicq;
		protected Label homepage;
		protected Label sign;
		protected Label ip;
		protected Label post;
		protected Label iflock;
		protected Label regdate;
		protected Label Label12;
		protected Label userid;
		protected Label level;
		protected Label male;
		//实例化插入类(AboutBBS)对象
        public WebClassOne.AboutBBS recordlist = new WebClassOne.AboutBBS();
		
		//判断用户权限
		public string GetPower(string power)
		{
			// Only the exact string "0" yields the ordinary label. Every other value, empty
			// included, returns red moderator markup that the label renders as HTML.
			string returnstr;
            if(power=="0")
				returnstr="普通";
			else
				returnstr="<font color=red>版主</font>";
			return returnstr;
		}

		//判断用户锁定状态
		public string GetLock(string power)
		{
			// Same rule for the lock flag: "0" means not locked, and anything else shows the red
			// locked text.
			string returnstr;
            if(power=="0")
				returnstr="未锁定";
			else
				returnstr="<font color=red>用户锁定</font>";
			return returnstr;
		}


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

			// Carries the page query value so the return link lands on the same page of the user
			// list.
			HyperLink1.NavigateUrl="admin_bbs_user.aspx?page=" + Request.QueryString["page"];
			//顺序0用户ID,1用户名,2用户密码,3性别,4用户EMAIL,5用户OICQ号码,6用户主页,7用户签名,8用户IP",9用户发帖数",10用户权限,11用户锁定,12用户注册时间
			//处理需要返回的参数
			DataSet myuserinfor = recordlist.UserListDet(Convert.ToInt32(Request.QueryString["id"]),"User_Infor");

			// Convert.ToInt32 turns a missing id into 0, and row 0 is then expected to exist.
			// Column 2 is never copied, so it never reaches the page.
			userid.Text=myuserinfor.Tables["User_Infor"].Rows[0][0].ToString();
			// HtmlEncode makes text such as <b> in a name show literally instead of acting as
			// markup. The id, OICQ, IP, post count and date columns are written as read.
			username.Text=Server.HtmlEncode(myuserinfor.Tables["User_Infor"].Rows[0][1].ToString());
			male.Text=Server.HtmlEncode(myuserinfor.Tables["User_Infor"].Rows[0][3].ToString());
			email.Text=Server.HtmlEncode(myuserinfor.Tables["User_Infor"].Rows[0][4].ToString());
			oicq.Text=myuserinfor.Tables["User_Infor"].Rows[0][5].ToString();
			homepage.Text=Server.HtmlEncode(myuserinfor.Tables["User_Infor"].Rows[0][6].ToString());
			sign.Text=Server.HtmlEncode(myuserinfor.Tables["User_Infor"].Rows[0][7].ToString());
			ip.Text=myuserinfor.Tables["User_Infor"].Rows[0][8].ToString();
			post.Text=myuserinfor.Tables["User_Infor"].Rows[0][9].ToString();
			// Columns 10 and 11 go through GetPower and GetLock. Their output is HTML and is not
			// encoded.
			level.Text=GetPower(myuserinfor.Tables["User_Infor"].Rows[0][10].ToString());
			iflock.Text=GetLock(myuserinfor.Tables["User_Infor"].Rows[0][11].ToString());
			regdate.Text=myuserinfor.Tables["User_Infor"].Rows[0][12].ToString();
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
