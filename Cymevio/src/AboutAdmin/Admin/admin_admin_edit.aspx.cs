/*
 * Edits an existing administrator, chosen by the "id" query-string value. On the first load,
 * Page_Load reads the record from "Admin_Infor" by column position. It fills the id, name, stored
 * password hash, email and power controls, binds the channel checkboxes and checks the codes
 * listed in the record. Button1_Click rebuilds the comma-separated channel list and keeps the
 * stored hash when the password box is blank. It then calls EditAdmin with the id held in the eid
 * label.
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
	///admin_admin_edit 的摘要说明。
	/// </summary>
	public class admin_admin_edit: System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
	
		protected System.Web.UI.WebControls.Label Labelist;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CheckBoxList managelist;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DropDownList power;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox word;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		
		protected System.Web.UI.WebControls.Label eid;
		protected System.Web.UI.WebControls.Label count;
		protected System.Web.UI.WebControls.Label eword;
		protected System.Web.UI.WebControls.Label Label7;
		public WebClassOne.AboutAdminD recoredit=new WebClassOne.AboutAdminD();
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
			if(! Page.IsPostBack)
			{ 
				// Rows[0] is read with no row-count check, so an id that matches nothing throws
				// here.
				DataSet ds=recoredit.AdminEdit(Convert.ToInt32(Request.QueryString["id"]),"Admin_Infor");
				// The columns are read by position: 0 id, 1 username, 2 stored password hash, 3
				// email, 4 power, 5 channel list.
				eid.Text=ds.Tables["Admin_Infor"].Rows[0][0].ToString();
				count.Text=ds.Tables["Admin_Infor"].Rows[0][1].ToString();
				eword.Text=ds.Tables["Admin_Infor"].Rows[0][2].ToString();
				email.Text=ds.Tables["Admin_Infor"].Rows[0][3].ToString();
				// The last item whose value equals the stored power is selected. With no match,
				// the default selection of the dropdown is kept.
				for(int i=0;i<=power.Items.Count-1;i++)
					if(power.Items[i].Value == ds.Tables["Admin_Infor"].Rows[0][4].ToString())
						power.SelectedIndex=i;
				
				DataSet ds2=recoredit.AdminChannelList("Admin_Channel");
				managelist.DataSource = ds2.Tables["Admin_Channel"].DefaultView;
				managelist.DataTextField = ds2.Tables["Admin_Channel"].Columns["ChannelTitle"].ToString();
				managelist.DataValueField = ds2.Tables["Admin_Channel"].Columns["ChannelCode"].ToString();
				managelist.DataBind();
				// Column 5 holds the comma-separated channel codes written by the add and edit
				// pages.
				string str=ds.Tables["Admin_Infor"].Rows[0][5].ToString();
				for(int i=0;i<=managelist.Items.Count-1;i++)
				{
					// The match is on whole items after splitting, so "A1,B2" checks A1 and B2 but
					// not a code "A". The string is split again on each pass of the loop.
					int pos=Array.IndexOf(str.Split(','),managelist.Items[i].Value);
					if(pos>=0) 
						managelist.Items[i].Selected=true;
				}
			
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
			// The checked codes are joined as on the add page, so the selection "A,C" is stored as
			// "A,C".
			int i;
			for (i=0;i<managelist.Items.Count;i=i+1)
				if(managelist.Items[i].Selected == true)
				{
					Labelist.Text=Labelist.Text+managelist.Items[i].Value+","; 
				}
			if(Labelist.Text!="")
			{
				Labelist.Text=Labelist.Text.Substring(0,Labelist.Text.Length-1);
			}
			
			TABLE1.Visible =false; TABLE2.Visible =true;
			string passWord ;
			int result2;
			// With a blank password box, the hash already stored (shown in eword) is passed
			// through unchanged rather than hashed a second time.
			if(word.Text.Trim()=="")
				passWord=eword.Text.Trim();
			else
			{
				string strUserPass=word.Text.Trim();   
				passWord=FormsAuthentication.HashPasswordForStoringInConfigFile(strUserPass, "MD5"); 
			}
			
			// eid was set in code on the first load. Label text set in code is kept in view state,
			// so the id is still available on this postback.
			result2=recoredit.EditAdmin(passWord,email.Text.Trim(),Convert.ToInt32(power.SelectedValue.Trim()),Labelist.Text.Trim(),Convert.ToInt32(eid.Text.Trim()));
			if(result2 == 1)
			{	
				Label6.Text="管理员编辑成功，";
                // The follow-up link goes back to the same record's edit page.
                HyperLink2.NavigateUrl="admin_admin_edit.aspx?id="+eid.Text;
			}
			else
				Response.Redirect( "../login.aspx");
		}
	}
}
