/*
 * Creates a new administrator account from a form with a username, password, email, power level
 * and a set of managed channels. Page_Load checks the session and, on the first load only, fills
 * the channel checkbox list from "Admin_Channel". Button1_Click joins the checked channel codes
 * into a comma-separated string in Labelist. It then rejects a username that already exists,
 * hashes the password and calls AddAdmin. On success it swaps the form table for the result table.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Cymevio.AboutAdmin.Admin
{
	/// <summary>
	///admin_admin_add 的摘要说明。
	/// </summary>
	public class admin_admin_add: System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox count;
		protected System.Web.UI.WebControls.TextBox word;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.DropDownList power;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.CheckBoxList managelist;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Labelist;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		public int AddResult;
		public WebClassOne.AboutAdminD channeltype=new WebClassOne.AboutAdminD();
		public int result;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["adminj"] !=null)

			{
				// The AboutCheck instance is discarded straight away, so any effect it has comes
				// from its constructor.
				new WebClassOne.AboutCheck("XYZASP",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			else
			{ 
				Response.Redirect( "../logine.aspx");
			}
			// Binding only on the first request lets the checkbox selections posted back with the
			// form survive until Button1_Click reads them.
			if (!Page.IsPostBack)
			{
				DataSet ds=channeltype.AdminChannelList("Admin_Channel");
				managelist.DataSource = ds.Tables["Admin_Channel"].DefaultView;
				// ChannelTitle is what the user sees and ChannelCode is the value that gets
				// stored.
				managelist.DataTextField = ds.Tables["Admin_Channel"].Columns["ChannelTitle"].ToString();
				managelist.DataValueField = ds.Tables["Admin_Channel"].Columns["ChannelCode"].ToString();
				managelist.DataBind();
			}
		}

		#region Web Form 设计器生成的代码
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
			// The tables are swapped before the checks below. A rejected username is answered with
			// a script alert and history.back, not with this view.
			TABLE1.Visible =false; TABLE2.Visible =true;
			// The loop appends each checked code followed by a comma to whatever Labelist already
			// holds. For example, checking A and C gives "A,C,".
			for(int i=0;i<managelist.Items.Count;i=i+1)
				if(managelist.Items[i].Selected == true)
				{
					Labelist.Text=Labelist.Text+managelist.Items[i].Value+","; 
				}
			if(Labelist.Text!="") 
			{
				// The trailing comma is removed, so "A,C," becomes "A,C". If no boxes are checked,
				// the text stays empty.
				Labelist.Text=Labelist.Text.Substring(0,Labelist.Text.Length-1);
			}
			else
				Labelist.Text="";

			// AddAdminExits returns 1 when the trimmed username is already taken. Response.End
			// then stops the request, so no insert happens.
			result=channeltype.AddAdminExits(count.Text.Trim());
			if(result == 1)
			{
				Response.Write("<script>alert('此用户名已经存在!');history.back();</script>");
				Response.End(); 
			}
			
			String strUserPass=word.Text.Trim();   
			// The password is stored as the MD5 hex string from FormsAuthentication. The edit and
			// password-change pages hash input the same way, so stored values stay comparable.
			string passWord=FormsAuthentication.HashPasswordForStoringInConfigFile(strUserPass, "MD5"); 
			
			// Convert.ToInt32 throws if the selected power value is not numeric. An AddResult of 1
			// means success, and any other value redirects to ../login.aspx.
			AddResult=channeltype.AddAdmin(count.Text.Trim(),passWord,email.Text.Trim(),Convert.ToInt32(power.SelectedValue.Trim()),Labelist.Text.Trim());
			if(AddResult == 1)
				Label6.Text="管理员添加成功，";
			else
				Response.Redirect( "../login.aspx");
		}
	}
}
