/*
 * Renders and handles a forum reply form that only a user identified by the "jusername" cookie can
 * reach. On every request Page_Load looks up that user's row and computes an upload quota and a
 * per-file limit from it. It stores these in fields, and the click handlers read them later in the
 * same postback. Upload_Click saves an allowed file under a dated folder and watermarks images. It
 * then records the file and appends a tag for it to the reply text. Button1_Click stores the reply
 * through AddArticle and updates the user and article records.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebClassOne;

	public class Reply_Article: System.Web.UI.UserControl
	{
		/// <summary>
		/// All database reads and writes on this control go through this object, and ArticleUbb
		/// below encodes the title and content before they are stored.
		/// </summary>
		public AddArticle addarticle = new AddArticle();
		public UbbReplaceA ArticleUbb=new UbbReplaceA();    

		/// <summary>
		/// Per-file limit in kilobytes. Page_Load sets it on every request, and because Load runs
		/// before click events, Upload_Click can rely on it.
		/// </summary>
		public int uploadlimit;
		public int countbnow;
		/// <summary>
		/// Bytes the user has already uploaded, as summed by AddFileBCount. Page_Load uses it to
		/// pick which upload panel to show.
		/// </summary>
		public int countbnowb;
		protected System.Web.UI.WebControls.Label CanUP;
		protected System.Web.UI.WebControls.Label LabelCanNO;
		protected System.Web.UI.WebControls.Panel PanelUploadNO;
		/// <summary>
		/// Column 2 of the user row. The total upload quota is userpost*5 kilobytes, so 20 gives
		/// 100 K, or 102400 bytes.
		/// </summary>
		public int userpost;    
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label LabelUpload;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Upload;
		protected System.Web.UI.WebControls.Panel PanelUpload;
		protected System.Web.UI.WebControls.Label LabelCheckResult;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Panel PanelCheckResult;
		protected System.Web.UI.HtmlControls.HtmlInputFile myFile;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;


		private void Page_Load(object sender, System.EventArgs e)
		{
    

			// Response.Redirect ends the response, so the later cookie reads only run when the
			// cookie exists.
			if(Request.Cookies["jusername"] != null)
			{
				username.Text=Request.Cookies["jusername"].Value;    
			}
			else
			{
				Response.Redirect("login.aspx");
			}

		
			DataSet dsb=addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
			userpost=System.Convert.ToInt32(dsb.Tables["User_Infor"].Rows[0][2]);
			// Users whose column 1 is not 2 and whose column 2 is at most 500 get 150 K per file.
			// Everyone else gets 500 K, and one specific account name gets 50000 K.
			if(System.Convert.ToInt32(dsb.Tables["User_Infor"].Rows[0][1])!=2&&System.Convert.ToInt32(dsb.Tables["User_Infor"].Rows[0][2])<=500)
			{
				LabelUpload.Text="最大可上传文件：150K";
				uploadlimit=150;
			}
			else
			{
				LabelUpload.Text="最大可上传文件：500K";
				uploadlimit=500;
				if (Request.Cookies["jusername"].Value.ToString()=="超级站长")
				{
					LabelUpload.Text="最大可上传文件：50000K";
					uploadlimit=50000;
				}
			}

			DataSet dsCountb;
			dsCountb=addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");
			// An empty first cell means the count query returned nothing to sum, and it is treated
			// as no uploads.
			if(dsCountb.Tables["Site_Upfile"].Rows[0][0].ToString()!="")
			{
				countbnowb= System.Convert.ToInt32(dsCountb.Tables["Site_Upfile"].Rows[0][0]);
			}
			else
			{
				countbnow=0;
			}
			// Quota is compared in bytes. With userpost 20, 102400 or more bytes already used
			// hides the upload panel, except for the same named account.
			if(countbnowb>=userpost*5*1024&&Request.Cookies["jusername"].Value.ToString()!="超级站长")
			{
				PanelUpload.Visible=false;
				PanelCheckResult.Visible=false;
				PanelUploadNO.Visible=true;
				LabelCanNO.Text="您发表文章所获得的空间已经用完，您可以通过链接外部站点的图片来执行贴图功能<br>&nbsp;&nbsp;&nbsp;点击 <a href=\'javascript:onclick=Cimage()\'><font color=red>[此处输入图片地址]</font></a> <a href=\'user_board5.aspx\'><font color=red>[查看我的上传管理]</font></a>";
			}
			else
			{
				// Integer division truncates. For example, 5000 bytes shows as 4 K used and 20*5-4
				// = 96 K left.
				CanUP.Text="您现在已经上传 <b>"+countbnowb/1024+" K</b>  还可上传 <b>"+System.Convert.ToString(userpost*5-countbnowb/1024)+" K</b><br>&nbsp;&nbsp;您可以通过链接外部站点的图片来执行贴图功能， 点击 <a href=\'javascript:onclick=Cimage()\'><font color=red>[此处输入图片地址]</font></a> <a href=\'user_board5.aspx\'><font color=red>[查看我的上传管理]</font></a>";

			}

			// A non-zero column 0 redirects to an error page, after the limits have already been
			// computed.
			if(dsb.Tables["User_Infor"].Rows[0][0].ToString()!="0")
			{
				Response.Redirect("error_infor.aspx?errorid=2");
			}

			if(!Page.IsPostBack)
			{   
				// Enter in the title, or Ctrl+Enter in the content, clicks the submit button by
				// its client-side id instead of submitting the form directly.
				title.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
				Content.Attributes["onkeydown"]="if (event.ctrlKey &&event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
				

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Upload.Click += new System.EventHandler(this.Upload_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Validates the reply length, then stores the reply for the thread and article given by
		/// the "id" and "aid" query values.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Trimmed content must be 3 to 16239 characters. Response.End stops the page after the
			// script alert.
			if(Content.Text.Trim().Length<=2||Content.Text.Trim().Length>=16240)
			{
				Response.Write("<script>alert('请正确填写回复的内容!');history.back();</script>");
				Response.End();
			}
				int c=addarticle.AddArticleR(ArticleUbb.StrEncode(title.Text.Trim()),ArticleUbb.StrEncode(Content.Text.Trim()),Request.Cookies["jusername"].Value.ToString(),System.Convert.ToInt32(Request.QueryString["id"]),System.Convert.ToInt32(Request.QueryString["aid"]));
				// A return of 1 means the reply was stored. Only then are the user's post count
				// and the article's last-reply record updated.
				if(c==1)
				{
					TABLE1.Visible=false;
					TABLE2.Visible=true;
					addarticle.UserPostAddR(Request.Cookies["jusername"].Value.ToString());
					addarticle.AddArticleE(Request.Cookies["jusername"].Value.ToString(),DateTime.Now.ToString(),System.Convert.ToInt32(Request.QueryString["aid"]));
					HyperLink2.NavigateUrl="../websource/bbs/maintable.aspx?id="+Request.QueryString["id"];
					HyperLink1.NavigateUrl="../websource/bbs/article_det.aspx?id="+Request.QueryString["id"]+"&aid="+Request.QueryString["aid"];
					// Sends the browser back to the article after 3 seconds, while TABLE2 shows
					// the links set above.
					Response.Write("<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+Request.QueryString["id"]+"&aid="+Request.QueryString["aid"]+"'>"); 

				}
				else
				{
					Response.Redirect("index.aspx");
				}
		}

		/// <summary>
		/// Re-reads the used-byte total so the quota check reflects uploads made since the form was
		/// rendered.
		/// </summary>
		private void Upload_Click(object sender, System.EventArgs e)
		{
			if(myFile.PostedFile!=null)
			{	
				
				string filename=myFile.PostedFile.FileName;  
				string fileext =System.IO.Path.GetExtension(filename).ToString();       
				int filelen=myFile.PostedFile.ContentLength;

				DataSet dsCount;
				dsCount=addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");
				if(dsCount.Tables["Site_Upfile"].Rows[0][0].ToString()!="")
				{
					countbnow= System.Convert.ToInt32(dsCount.Tables["Site_Upfile"].Rows[0][0]);
				}
				else
				{
					countbnow=0;
				}
				// countbnow and filelen are both bytes. With userpost 20 and 100000 bytes used, a
				// 3000-byte file exceeds 102400 and is rejected.
				if(countbnow+filelen>userpost*5*1024&&Request.Cookies["jusername"].Value.ToString()!="超级站长")
				{
					Response.Redirect("error_infor.aspx?errorid=5");
				}

				String fileextlist=".gif,.jpg,.jpeg,.bmp,.png,.rar,.txt,.doc,.zip";
				int allowext=Array.IndexOf(fileextlist.Split(','),fileext.ToLower());
				// The size must be strictly below uploadlimit kilobytes. At 150, a file must be
				// under 153600 bytes.
				if(allowext>=0&&filelen>0&&filelen<1024*uploadlimit)
				{
					DateTime dtb=DateTime.Now;         
					// The file name is a 14-digit timestamp followed by a random number of up to
					// 13 digits, then the original extension.
					string filesavename=dtb.ToString("yyyyMMddHHmmss");
						
					filesavename = filesavename.Replace(" ", "" );
					filesavename = filesavename.Replace("-", "" );
					filesavename = filesavename.Replace(":", "" );                                      
					Random rnd=new Random();
					double fileit = rnd.NextDouble()*10000000000000;
					filesavename = filesavename + ((long)fileit).ToString() + fileext;
				
					string uploadyear=DateTime.Now.ToString("yyyy");
					string uploadmonth =DateTime.Now.ToString("MM");
					// Files are grouped into one folder per year and month, created on first use.
					string myfilesaverpath = Server.MapPath("UploadFile/"+uploadyear+"-"+uploadmonth+"/");        
					//判断文件夹是否创建,否则创建该文件夹
					if(!System.IO.Directory.Exists(myfilesaverpath))
					{
						System.IO.Directory.CreateDirectory(myfilesaverpath); 
					}              
					myfilesaverpath = myfilesaverpath+ filesavename;
					myFile.PostedFile.SaveAs(myfilesaverpath);   

					// The final stored name carries a "9" prefix. Only this prefixed file remains
					// once processing finishes.
					string myfilesaverpath2 = Server.MapPath("UploadFile/"+uploadyear+"-"+uploadmonth+"/")+"9"+ filesavename;
					// For image extensions, a watermarked copy is written under the prefixed name
					// and the unprefixed original is deleted.
					if(".gif,.jpg,.jpeg,.bmp,.png".IndexOf(fileext.ToLower())>=0)
					{
						System.Drawing.Image img = System.Drawing.Image.FromFile(myfilesaverpath);//原图片
						if((img.PixelFormat&System.Drawing.Imaging.PixelFormat.Indexed)!=0){System.Drawing.Image t=img;img=new Bitmap(t);t.Dispose();}//gif等索引色图片不能生成graphics对象，先转为真彩色
						System.Drawing.Image img2 = System.Drawing.Image.FromFile(Server.MapPath(".")+"/../../images/copy.gif");//版权图
						System.Drawing.Graphics tg1 = System.Drawing.Graphics.FromImage(img); 
						GraphicsUnit units= GraphicsUnit.Pixel;
						// The overlay is drawn in the bottom-right corner. For an 800x600 image
						// and a 100x30 overlay, the rectangle starts at (700,570).
						tg1.DrawImage(img2, new Rectangle(img.Width - img2.Width, img.Height - img2.Height, img2.Width, img2.Height),0, 0, img2.Width, img2.Height, units);
						tg1.Dispose();
						img2.Dispose();

						img.Save(myfilesaverpath2);
						img.Dispose();
						if(System.IO.File.Exists(myfilesaverpath))
						{
							System.IO.File.Delete(myfilesaverpath);
						}
					}
					else
					{
						// Non-image files are renamed to the prefixed name unchanged.
						System.IO.File.Move(myfilesaverpath,myfilesaverpath2);
					}


					
					// The stored path is relative to UploadFile, and the recorded size is the
					// original upload length.
					addarticle.AddFile(System.Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString(),uploadyear+"-"+uploadmonth+"/9"+filesavename,fileext,filelen);
				
					PanelUpload.Visible=false;
					PanelCheckResult.Visible=true;
					LabelCheckResult.Text="<font color=red>文件上传成功</font>  ";
					String fileext2=".gif,.jpg,.jpeg,.bmp,.png";
					int allowext2=fileext2.IndexOf(fileext.ToLower());
					if(allowext2>=0)
					{
						// Images are embedded with an IMG tag, and other files are added as a URL
						// link named after the stored file.
						Content.Text+="\n[IMG]../BBS/UploadFile/"+uploadyear+"-"+uploadmonth+"/9"+filesavename+"[/IMG]";
					}
					else
					{
						Content.Text+="\n[URL=../BBS/UploadFile/"+uploadyear+"-"+uploadmonth+"/9"+filesavename+"]9"+filesavename+"[/URL]";
					}

				}
				else
				{
						// Covers a disallowed extension, an empty file, or a file at or over the
						// per-file limit.
						PanelUpload.Visible=false;
						PanelCheckResult.Visible=true;
						LabelCheckResult.Text="<font color=red>文件上传失败，文件类型不支持或文件大小超出限制</font>  ";
				}             
                                
			}
		}

		/// <summary>
		/// Hides the result message and shows the upload panel again for another file.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			PanelUpload.Visible=true;
			PanelCheckResult.Visible=false;
		}
	}
}
