/*
 * Lets a signed-in user post an article to the board named by the id query value and attach
 * uploaded files to it. Page_Load reads the user from the jusername cookie, loads that user's row,
 * sets the per-file size limit and works out how much of the upload quota is left. Upload_Click
 * saves a renamed copy of a file under a year-month folder, stamps an overlay onto images, records
 * the file and appends an [IMG] or [URL] tag to the content box. Button1_Click then checks and
 * stores the title and content. Both click handlers rely on uploadlimit and userpost, which
 * Page_Load sets earlier in the same request.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;


	public class add_article :System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Panel Asp600upload;
		protected System.Web.UI.WebControls.Panel PanelUpload;
		protected System.Web.UI.WebControls.Button Upload;
		protected System.Web.UI.HtmlControls.HtmlInputFile myFile;
		protected System.Web.UI.WebControls.Label LabelUpload;
		protected System.Web.UI.WebControls.Panel PanelCheckResult;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label LabelCheckResult;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		/// <summary>
		/// Per-file size ceiling in kilobytes, set on every load to 150, 500 or 50000.
		/// </summary>
		public int uploadlimit;
		/// <summary>
		/// Bytes already uploaded by the user, read again in Upload_Click just before the quota
		/// check.
		/// </summary>
		public int countbnow;
        /// <summary>
        /// Bytes already uploaded as summed by AddFileBCount; stays 0 when the sum comes back
        /// empty.
        /// </summary>
        public int countbnowb;
        protected System.Web.UI.WebControls.Label CanUP;
        protected System.Web.UI.WebControls.Panel PanelUploadNO;
        protected System.Web.UI.WebControls.Label LabelCanNO;
        protected System.Web.UI.WebControls.HyperLink Hyperlink4;

		public WebClassOne.AddArticle  addarticle =new WebClassOne.AddArticle();
		public WebClassOne.UbbReplaceA  ArticleUbb=new WebClassOne.UbbReplaceA();
        /// <summary>
        /// Column 2 of the user row; each unit grants 5 KB of upload quota, so the quota is
        /// userpost*5*1024 bytes.
        /// </summary>
        public int userpost;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Response.Redirect ends the response, so the cookie reads below only run when the
            // cookie exists.
            if ( Request.Cookies["jusername"] != null )
                username.Text = Request.Cookies["jusername"].Value;
            else
                Response.Redirect("login.aspx");
            // 判断身份
            DataSet dst = addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
            // Assumes the lookup returns at least one row; columns 0, 1 and 2 of that row drive
            // all later checks.
            userpost=System.Convert.ToInt32(dst.Tables["User_Infor"].Rows[0][2]);
            
            // 检查会员等级
            if(System.Convert.ToInt32(dst.Tables["User_Infor"].Rows[0][1])!=2 && System.Convert.ToInt32(dst.Tables["User_Infor"].Rows[0][2])<=500)
			{
				LabelUpload.Text ="最大可上传文件：150K";
				uploadlimit =150;
			}
			else
			{
				LabelUpload.Text ="最大可上传文件：500K";
				uploadlimit =500;
				// The hard-coded account name gets the largest per-file limit and is also exempt
				// from the total quota checks below and in Upload_Click.
				if(Request.Cookies["jusername"].Value.ToString()=="超级站长")
					{
						LabelUpload.Text ="最大可上传文件：50000K";
						uploadlimit =50000;
					}
			}
			//检查用户是否已上传超过限额，并显示提示信息
            DataSet dsb = addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(), "Site_Upfile");
            if (dsb.Tables["Site_Upfile"].Rows[0][0].ToString() != "")
                countbnowb = System.Convert.ToInt32(dsb.Tables["Site_Upfile"].Rows[0][0]);
            else
                countbnow = 0;
            // Example: with userpost 20 the quota is 102400 bytes, so a total of 102400 hides both
            // upload panels and shows only the external-image link.
            if (countbnowb >= userpost * 5 * 1024 && Request.Cookies["jusername"].Value.ToString() != "超级站长")
            {
                PanelUpload.Visible = false;
                PanelCheckResult.Visible = false;
                PanelUploadNO.Visible = true;
                LabelCanNO.Text = "您发表文章所获得的空间已经用完，您可以通过链接外部站点的图片来执行贴图功能<br>&nbsp;&nbsp;&nbsp;点击 <a href='javascript:onclick=Cimage()'><font color=red>[此处输入图片地址]</font></a> <a href='user_board5.aspx'><font color=red>[查看我的上传管理]</font></a>";
            }
            else
            {
                //*****显示上传信息
                CanUP.Text = "您现在已经上传 <b>" + (countbnowb / 1024) + " K</b>  还可上传 <b>" + System.Convert.ToString(userpost * 5 - countbnowb / 1024) + " K</b><br>&nbsp;&nbsp;您可以通过链接外部站点的图片来执行贴图功能， 点击 <a href='javascript:onclick=Cimage()'><font color=red>[此处输入图片地址]</font></a> <a href='user_board5.aspx'><font color=red>[查看我的上传管理]</font></a>";

            }
			// Column 0 must read "0"; any other value sends the user to error page 2, even though
			// the quota panels were already set up above.
			if(dst.Tables["User_Infor"].Rows[0][0].ToString()!="0")
				Response.Redirect("error_infor.aspx?errorid=2");
			if(!this.Page.IsPostBack)
			{
				// The script finds the button by its rendered client id, so renaming the control
				// instance or Button1 breaks submitting with Enter here and with Ctrl+Enter in the
				// content box.
				title.Attributes["onkeydown"]= "if (event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
				Content.Attributes["onkeydown"]= "if (event.ctrlKey &&event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load and click handlers are attached
		/// before the page raises those events.
		/// </summary>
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
			this.Upload.Click += new System.EventHandler(this.Upload_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The title must keep at least 2 characters after trimming and the content 3 to 16239;
			// Response.End stops the request so nothing is saved.
			if(title.Text.Trim().Length<2 || Content.Text.Trim().Length<=2 || Content.Text.Trim().Length>=16240)
			{
				Response.Write("<script>alert('请正确填写文章的标题和内容!');history.back();</script>");
				Response.End();
			}
            // Title and content pass through StrEncode before storage; a missing id converts to 0.
            int result = addarticle.AddArticleT(ArticleUbb.StrEncode(title.Text.Trim()), ArticleUbb.StrEncode(Content.Text.Trim()), Request.Cookies["jusername"].Value.ToString(), Convert.ToInt32(Request.QueryString["id"]));
			if(result==1)
			{
				TABLE1.Visible =false;
				TABLE2.Visible =true;
				// Counting the post raises the user's upload quota by 5 KB for later requests.
				addarticle.UserPostAdd(Request.Cookies["jusername"].Value.ToString());
				DataSet ads=addarticle.ArticleDetRedirect("Article_List");
				// The article id is taken from the first row that ArticleDetRedirect returns and
				// is used for the links below.
				string aid =ads.Tables["Article_List"].Rows[0][0].ToString();
				HyperLink2.NavigateUrl ="../websource/bbs/maintable.aspx?id="+Request.QueryString["id"];
				Hyperlink4.NavigateUrl = "../websource/bbs/article_det.aspx?id="+Request.QueryString["id"]+"&aid="+aid;
				// The meta refresh sends the browser to the article after 3 seconds, while the
				// links in TABLE2 remain usable.
				Response.Write("<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+Request.QueryString["id"]+"&aid="+aid+"'>");
			}
			else
				Response.Redirect("index.aspx");
		}

		private void Upload_Click(object sender, System.EventArgs e)
		{
			if (myFile.PostedFile != null)
			{
				string filename;
				string fileExtension;
				int fileSize;
				filename = myFile.PostedFile.FileName;
				fileExtension = Path.GetExtension( filename ).ToString();
				fileSize = myFile.PostedFile.ContentLength;
				//检查用户限额
                DataSet dsb = addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(), "Site_Upfile");
                if (dsb.Tables["Site_Upfile"].Rows[0][0].ToString() != "")
                    countbnow = Convert.ToInt32(dsb.Tables["Site_Upfile"].Rows[0][0]);
                else
                    countbnow = 0;
				// The check counts the new file too; with userpost 10 (51200 bytes), 50000 already
				// used and a 2000-byte file, 52000 exceeds the quota and the request goes to error
				// page 5.
				if(countbnow+fileSize>userpost*5*1024 && Request.Cookies["jusername"].Value.ToString()!="超级站长")
					Response.Redirect("error_infor.aspx?errorid=5");
				//检查文件扩展名
				string allowextname=".gif,.jpg,.jpeg,.bmp,.png,.rar,.txt,.doc,.zip";
				// The comparison is on the lowercased extension; a name with no extension yields
				// an empty string and gives -1.
				int allowed=Array.IndexOf(allowextname.Split(','), fileExtension.ToLower());
				//检查文件大小
				if(allowed >= 0 && fileSize > 0 && fileSize < 1024*uploadlimit)
				{
					//保存文件,完善代码，按时间和日期重命名文件
					DateTime now=DateTime.Now;
					string newfn=now.ToString("yyyyMMddHHmmss");
					newfn=newfn.Replace(" ","");
					newfn=newfn.Replace("-","");
					newfn=newfn.Replace(":","");
					Random r=new Random();
					double e1=r.NextDouble()*10000000000000;
					// The name joins a 14-digit timestamp with a random number of up to 13
					// unpadded digits, such as 0.123 giving 1230000000000, which makes two uploads
					// in the same second unlikely to clash.
					newfn=newfn+((long)e1).ToString()+fileExtension;
                    //新增年月文件夹

					string   year=System.DateTime.Now.ToString("yyyy");
					string month =System.DateTime.Now.ToString("MM");

					//存储到站点文件夹

					string savePath=Server.MapPath("UploadFile/"+year+"-"+month+"/");
					if(!System.IO.Directory.Exists(savePath))
					{
						System.IO.Directory.CreateDirectory(savePath);
					}
					savePath=savePath+newfn;
					this.myFile.PostedFile.SaveAs(savePath);

					// The published copy uses the same name with a leading 9; the first saved file
					// is only a temporary source.
					string srcSavePath=Server.MapPath("UploadFile/"+year+"-"+month+"/")+"9"+newfn;//为解决图片冲突问题，给图片名前加9
					//检查是否是图片文件
					string allowextname1=".gif,.jpg,.jpeg,.bmp,.png";
					int allowed1=Array.IndexOf(allowextname1.Split(','), fileExtension.ToLower());
					if(allowed1 >= 0)
					{
						//**************添加web水印****************
						System.Drawing.Image IMG_Src = System.Drawing.Image.FromFile(savePath);
						// GDI+ cannot create a Graphics object on indexed formats such as many
						// GIFs, so the image is copied into a true-colour Bitmap and the
						// file-backed original is released.
						if((IMG_Src.PixelFormat&System.Drawing.Imaging.PixelFormat.Indexed)!=0){System.Drawing.Image t=IMG_Src;IMG_Src=new Bitmap(t);t.Dispose();}//gif等索引色图片不能生成graphics对象，先转为真彩色
						System.Drawing.Image IMG_Overlay = System.Drawing.Image.FromFile(Server.MapPath(".")+"/../../images/copy.gif");

						System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(IMG_Src);//生成graphics对象

						// The overlay keeps its own size and sits in the bottom-right corner; an
						// 800x600 image with an 88x31 overlay puts it at (712,569).
						g.DrawImage(IMG_Overlay,new System.Drawing.Rectangle(IMG_Src.Width-IMG_Overlay.Width,IMG_Src.Height-IMG_Overlay.Height,IMG_Overlay.Width, IMG_Overlay.Height),0,0,IMG_Overlay.Width,IMG_Overlay.Height,GraphicsUnit.Pixel);

						g.Dispose();
						IMG_Overlay.Dispose();
						//**********保存文件为web的****************
						IMG_Src.Save(srcSavePath);
						// Image.FromFile keeps the source file locked until disposal, so this has
						// to happen before the temporary file is deleted below.
						IMG_Src.Dispose();
					}
					else
					{
						System.IO.File.Copy(savePath, srcSavePath, true);
					}
					//删除原始图片
					if (System.IO.File.Exists(savePath))   System.IO.File.Delete(savePath);
					//读到数据库

                    addarticle.AddFile(Convert.ToInt32(Request.QueryString["id"]), Request.Cookies["jusername"].Value.ToString(), year + "-" + month + "/9" + newfn, fileExtension, fileSize);

					PanelUpload.Visible =false;
					PanelCheckResult.Visible=true;
					LabelCheckResult.Text ="<font color=red>文件上传成功</font>  ";
					//如果是图片文件就自动插入文章代码后面
					if(allowed1 >= 0)
					{
						// The tag points at the 9-prefixed copy through the ../BBS/UploadFile
						// path, so the article shows the stamped image.
						Content.Text =Content.Text+"\n[IMG]../BBS/UploadFile/"+year+"-"+month+"/9"+newfn+"[/IMG]"; //防止与信息中心冲突直接加9
					}
					else
					{
						Content.Text =Content.Text+"\n[URL=../BBS/UploadFile/"+year+"-"+month+"/9"+newfn+"]9"+newfn+"[/URL]";
					}
				}
				else
				{
					PanelUpload.Visible =false;
					PanelCheckResult.Visible=true;
					LabelCheckResult.Text ="<font color=red>文件上传失败，文件类型不支持或文件大小超出限制</font>  ";
				}
			}
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Brings back the upload panel so another file can be added after a success or failure
			// message.
			PanelUpload.Visible =true;
			PanelCheckResult.Visible=false;
		}
	}
}
