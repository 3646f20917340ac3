/*
 * Lets a board manager set or clear the lock state of an article's author. On the first request it
 * runs the same cookie, board permission and article-to-board checks as the delete control. It
 * fills labels with the ids, the author and the return target, then preselects the radio list from
 * the author's current user record. After postback the button handler applies the chosen value to
 * the author, logs it with the reason and sets the result links. The labels carry data from the
 * first request to the postback through view state.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class article4 : System.Web.UI.UserControl
	{
		/// <summary>
		/// Data access object used by both handlers for every lookup and update.
		/// </summary>
		private WebClassOne.MainTable MainTableDetail=new WebClassOne.MainTable();
		public DataSet ds = new DataSet();
		public DataSet ds1 = new DataSet();
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label author;
		protected System.Web.UI.WebControls.Label returnid;
		protected System.Web.UI.WebControls.Label doone;
		protected System.Web.UI.WebControls.Label borderid;
		protected System.Web.UI.WebControls.Label announceid;
		protected System.Web.UI.WebControls.Label pubtime;
		protected System.Web.UI.WebControls.TextBox reason;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.RadioButtonList iflock;
		public int aid,id,ArticleType;
		public string doinfor;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first request validates and fills the labels; the click handler later
			// trusts their view-state text.
			if (!this.Page.IsPostBack==true) 
			{
				// A missing power cookie redirects to login, and a value other than "2" is
				// refused; each redirect ends the request.
				if(Request.Cookies["juserpower"]==null)
					Response.Redirect("login.aspx");
				else if (Request.Cookies["juserpower"].Value.ToString()!="2")
					Response.Redirect("error_infor.aspx?errorid=1");
				else
				{
					// A zero count from AdminCountR for this board refuses the user unless the
					// name matches the hard-coded one.
					int mycount=MainTableDetail.AdminCountR(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString());
					if (mycount==0 && Request.Cookies["jusername"].Value.ToString()!="超级站长")
						Response.Redirect("error_infor.aspx?errorid=1");
					else
					{
						id=Convert.ToInt32(Request.QueryString["id"]);
						aid=Convert.ToInt32(Request.QueryString["aid"]);	
						ds=MainTableDetail.ArticleDet("Article_List",aid);
						if (ds.Tables["Article_List"].Rows.Count==0)
							Response.Redirect("error_infor.aspx?errorid=1");
						announceid.Text=Request.QueryString["aid"].ToString();
						borderid.Text=Request.QueryString["id"].ToString();
						// A column 8 of "0" makes column 7 the return target; otherwise column 8
						// is used.
						if (ds.Tables["Article_List"].Rows[0][8].ToString()=="0")
							returnid.Text=ds.Tables["Article_List"].Rows[0][7].ToString();
						else
							returnid.Text=ds.Tables["Article_List"].Rows[0][8].ToString();

						author.Text=ds.Tables["Article_List"].Rows[0][2].ToString();
						ArticleType=Convert.ToInt32(ds.Tables["Article_List"].Rows[0][6].ToString());
						// Column 6 must match the board id from the query, or the request is
						// refused.
						if (id != ArticleType)
						Response.Redirect("error_infor.aspx?errorid=1");
						// The hard-coded user's articles can only be acted on by that same user.
						if (ds.Tables["Article_List"].Rows[0][2].ToString()=="超级站长" && Request.Cookies["jusername"].Value.ToString()!="超级站长")
							Response.Redirect("error_infor.aspx?errorid=1");
						// Looks up the article's author by the name in column 2 and reads the
						// first cell of the user record.
						ds1=MainTableDetail.UserDet("User_Infor",ds.Tables["Article_List"].Rows[0][2].ToString());
						// A first cell of "0" selects item 0 and any other value selects item 1,
						// so the form opens showing the current state.
						if (ds1.Tables["User_Infor"].Rows[0][0].ToString()=="0")
							iflock.Items[0].Selected =true;
						else
							iflock.Items[1].Selected =true;
					}
				}
			}	
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Fewer than two characters after trimming fails. The alert goes back a page, and
			// Response.End stops the handler.
			if(reason.Text.Trim().Length<2)
			{
				Response.Write("<script>alert('请检查以下操作是否进行：操作理由不能为空。');history.back();</script>");
				Response.End();
			}
			else
			{
				//隐藏表单
				TABLE2.Visible=false;
				// The selected value and the author name go to EditBBSUser. The log prefix is
				// chosen from the same value: 0 gives the first text and anything else the second.
				TABLE3.Visible=true;
				//执行修改
				MainTableDetail.EditBBSUser(Convert.ToInt32(iflock.SelectedValue.Trim()),author.Text.Trim());
				//将操作写到日志上
				if (Convert.ToInt32(iflock.SelectedValue.Trim())==0)
					doinfor="[解除屏蔽]";
				else
					doinfor="[用户屏蔽]";
				// The log entry joins the prefix and the trimmed reason, then records the article
				// and board ids, the author, the acting user and the client address.
				MainTableDetail.AddSiteLog(Convert.ToInt32(announceid.Text.Trim()),Convert.ToInt32(borderid.Text.Trim()),author.Text.Trim(),Request.Cookies["jusername"].Value.ToString(),doinfor+reason.Text.Trim(),Request.UserHostAddress.Trim());
				//操作成功-跳转到当前版块的第一页
				HyperLink1.NavigateUrl="../websource/bbs/maintable.aspx?id="+borderid.Text;
				//操作成功-返回到文章主题
				HyperLink2.NavigateUrl="../websource/bbs/article_det.aspx?id="+borderid.Text+"&aid="+returnid.Text+"&pageindex=1";
			}
		}
	}
}
