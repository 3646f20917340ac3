/*
 * Lets a signed-in user edit the title and body of an existing article, and upload attachments
 * whose links are added to the body. On the first load, Page_Load reads the article named by the
 * "aid" query value into the form and the hidden eid and parent labels. It then checks that the
 * caller is the author, a board admin of board "id", or "超级站长". On every request, Page_Load also
 * works out the per-file size limit and the storage quota from the user's record; Upload_Click
 * depends on both. Button1_Click saves the edit, and a locked user is redirected away before any
 * handler runs.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		编辑文章
	/// </summary>
	public class Article_edit : System.Web.UI.UserControl
	{ 

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label LabelUpload;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Upload;
		protected System.Web.UI.WebControls.Panel PanelUpload;
		protected System.Web.UI.WebControls.Label LabelCheckResult;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Panel PanelCheckResult;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlInputFile myFile;
		protected System.Web.UI.WebControls.Label username;
		/// <summary>
		/// Holds column 7 of the article row, the key passed to EditArticle. Labels keep their text
		/// in view state, so the value survives postbacks even though Page_Load only sets it on the
		/// first load.
		/// </summary>
		protected System.Web.UI.WebControls.Label eid;
		/// <summary>
		/// Holds column 8 of the article row; "0" marks a top-level article, and any other value is
		/// the id of the article it replies to.
		/// </summary>
		protected System.Web.UI.WebControls.Label parent;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;

		/// <summary>
		/// 单个上传文件的大小上限（K）
		/// </summary>
		public int uploadlimit;

		/// <summary>
		/// 请求当前客户已发文件存储总量
		/// </summary>
		public int countbnow;

		/// <summary>
		/// 请求当前客户已发文件存储总量的数据表记录集处理
		/// </summary>
		public int countbnowb;
		protected System.Web.UI.WebControls.Label CanUP;
		protected System.Web.UI.WebControls.Label LabelCanNO;
		protected System.Web.UI.WebControls.Panel PanelUploadNO;
		/// <summary>
		/// Column 2 of the user's User_Infor row; the storage quota is userpost*5 K, so 300 gives
		/// 300*5*1024 = 1,536,000 bytes.
		/// </summary>
		public int userpost;
		

		public WebClassOne.MainTable MainTableDetail=new WebClassOne.MainTable();
		public WebClassOne.AddArticle addarticle=new WebClassOne.AddArticle();
		public WebClassOne.UbbReplaceA ArticleUbb = new WebClassOne.UbbReplaceA();

		/// <summary>
		/// Page_Load
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the request, so nothing below runs without the jusername
			// cookie.
			if (Request.Cookies["jusername"] == null) 
				 Response.Redirect("login.aspx");	
			
			if (!IsPostBack)
			{
				// Enter in the title, or Ctrl+Enter in the content, clicks the element with id
				// Add_Article1_Button1; this only works while the control renders under that
				// client ID.
				title.Attributes["onkeydown"] = "if (event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
				Content.Attributes["onkeydown"] = "if (event.ctrlKey &&event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";

				// A missing aid converts to 0.
				int aid=Convert.ToInt32(Request.QueryString["aid"]);

				//查找编辑是否是用户本人，二轮是否是版主本人
				DataSet ds=addarticle.ArticleDet("Article_List",aid);
				// Column layout of Article_List used here: 0 title, 1 content, 2 author, 6 board
				// id, 7 eid, 8 parent.
				username.Text=ds.Tables["Article_List"].Rows[0][2].ToString();
				title.Text=ArticleUbb.StrDecode(ds.Tables["Article_List"].Rows[0][0].ToString());
				Content.Text=ArticleUbb.StrDecode(ds.Tables["Article_List"].Rows[0][1].ToString());
				eid.Text=ds.Tables["Article_List"].Rows[0][7].ToString();
				parent.Text=ds.Tables["Article_List"].Rows[0][8].ToString();

				// The author may always edit their own article; anyone else must pass the admin
				// checks below.
				if (Request.Cookies["jusername"].Value.ToString()!=ds.Tables["Article_List"].Rows[0][2].ToString())
				{

					// A count of 0 means the caller is not an admin of board "id"; "超级站长" bypasses
					// this check.
					int mycount=MainTableDetail.AdminCountR(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString());															
					if (mycount==0 && Request.Cookies["jusername"].Value.ToString()!="超级站长") 
						Response.Redirect("error_infor.aspx?errorid=1");					
					else
					{
						int id=Convert.ToInt32(Request.QueryString["id"]);//页面id						 
						// Stops an admin of one board from editing another board's article by
						// changing the id in the query string.
						int ArticleType=Convert.ToInt32(ds.Tables["Article_List"].Rows[0][6]);//数据库里的id
						if (id!=ArticleType)
							Response.Redirect("error_infor.aspx?errorid=1");
						// Only "超级站长" may edit an article written by "超级站长".
						if (ds.Tables["Article_List"].Rows[0][2].ToString()=="超级站长" && Request.Cookies["jusername"].Value.ToString()!="超级站长") 
							Response.Redirect("error_infor.aspx?errorid=1");
					} 
				}															
			}

			//查询用户的等级，决定上载文件大小			
			DataSet ds1=addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
			userpost=Convert.ToInt32(ds1.Tables["User_Infor"].Rows[0][2]);
			// Column 1 not equal to 2 together with userpost ≤ 500 gives 150K; otherwise the limit
			// is 500K, or 50000K for "超级站长". For example, userpost 600 gives 500K whatever column
			// 1 holds.
			if (Convert.ToInt32(ds1.Tables["User_Infor"].Rows[0][1])!=2 && Convert.ToInt32(ds1.Tables["User_Infor"].Rows[0][2]) <=500) 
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
			//查询已用空间
			DataSet ds2=addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");					
			// An empty first cell, from a sum over no rows, leaves countbnowb at its default of 0.
			if (ds2.Tables["Site_Upfile"].Rows[0][0].ToString()!="") 
				countbnowb=Convert.ToInt32(ds2.Tables["Site_Upfile"].Rows[0][0]);
			else
				countbnow=0;
			//上传空间的大小判断,当达到空间上限的时候，使上传表单报出
			if (countbnowb>=userpost*5*1024 && Request.Cookies["jusername"].Value.ToString()!="超级站长")
			{
				// Once used bytes reach the quota, for example 1,536,000 for userpost 300, the
				// upload form is swapped for a message offering external image links; "超级站长" never
				// reaches this branch.
				PanelUpload.Visible=false;
				PanelCheckResult.Visible=false;
				PanelUploadNO.Visible=true;
				LabelCanNO.Text="您发表文章所获得的空间已经用完，您可以通过链接外部站点的图片来执行贴"
					+"图功能<br>&nbsp;&nbsp;&nbsp;点击 <a href='javascript:onclick=Cimage()'><font color=red>[此处输入图片地址]</font></a>"
					+" <a href='user_board5.aspx'><font color=red>[查看我的上传管理]</font></a>";
			}
			else
			{
				// Used and remaining space are shown in K. With userpost 300 and 512,000 bytes
				// used, it shows 500 K used and 1000 K left.
				CanUP.Text="您现在已经上传 <b>"+countbnowb/1024+" K</b>  还可上传 <b>"+Convert.ToString(userpost*5-countbnowb/1024)
					+" K</b><br>&nbsp;&nbsp;您可以通过链接外部站点的图片来执行贴图功能， 点击"
					+" <a href='javascript:onclick=Cimage()'><font color=red>[此处输入图片地址]</font></a>"
					+" <a href='user_board5.aspx'><font color=red>[查看我的上传管理]</font></a>";
			}
			
			//判断用户是否被锁定
			if (ds1.Tables["User_Infor"].Rows[0][0].ToString()!="0")
				Response.Redirect("error_infor.aspx?errorid=2");
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load and Click handlers are
		/// attached before those events fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - do not modify
		///		the contents of this method with the code editor.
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
		/// Saves the edited title and content; the values are validated and then encoded with
		/// StrEncode, the reverse of the StrDecode used when loading.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A top-level article needs a title of at least 2 characters; for both cases the
			// trimmed content must be 3 to 16239 characters long.
			if (parent.Text=="0")
				if(title.Text.Trim().Length < 2 ||Content.Text.Trim().Length <= 2 ||  Content.Text.Trim().Length >= 16240)
				{
					Response.Write("<script>alert('请正确填写文章的标题和内容!');history.back();</script>");
					// Response.End stops the request here, so EditArticle is not called for
					// invalid input.
					Response.End();
				}
			if (parent.Text!="0")
				if(Content.Text.Trim().Length <= 2 ||  Content.Text.Trim().Length >= 16240)
				{
					Response.Write("<script>alert('请正确填写文章的内容!');history.back();</script>");
					Response.End();
				}
			
			int result=addarticle.EditArticle(Convert.ToInt32(eid.Text.Trim()),ArticleUbb.StrEncode(title.Text.Trim()),ArticleUbb.StrEncode(Content.Text.Trim()));
			
			// Only a result of 1 counts as success; any other result redirects to index.aspx.
			if (result==1)
			{
				TABLE1.Visible=false;
				TABLE2.Visible=true;
				HyperLink2.NavigateUrl="../websource/bbs/maintable.aspx?id="+HttpUtility.UrlEncode(Request.QueryString["id"]);

				// The success view links back to the thread and refreshes after 3 seconds. For a
				// top-level article this uses the article's own aid; for a reply it uses the
				// parent id, so the whole thread opens.
				if (parent.Text=="0")
				{
					HyperLink1.NavigateUrl="../websource/bbs/article_det.aspx?id="+HttpUtility.UrlEncode(Request.QueryString["id"])+"&aid="+HttpUtility.UrlEncode(Request.QueryString["aid"]);
					Response.Write("<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+HttpUtility.UrlEncode(Request.QueryString["id"])+"&aid="+HttpUtility.UrlEncode(Request.QueryString["aid"])+"'>");
				}
				else
				{
					HyperLink1.NavigateUrl="../websource/bbs/article_det.aspx?id="+HttpUtility.UrlEncode(Request.QueryString["id"])+"&aid="+parent.Text;
					Response.Write("<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+HttpUtility.UrlEncode(Request.QueryString["id"])+"&aid="+parent.Text+"'>");
				}	
			}
			else
				Response.Redirect("index.aspx");								
		}

		/// <summary>
		/// Uploads one attachment. The file must fit the quota and the per-file limit and have an
		/// allowed extension. It is stored under a generated name prefixed with "9", recorded
		/// through AddFile, and a UBB tag for it is appended to the content box.
		/// </summary>
		private void Upload_Click(object sender, EventArgs e)
		{
			//是否上传超载
			if (myFile.PostedFile!=null)
			{
				//源文件文件名
				string strFileName = myFile.PostedFile.FileName; 
				//获取文件后缀
				string fileExtension = System.IO.Path.GetExtension(strFileName).ToString();
				//获取上传文件的总量大小
				int fileSize= myFile.PostedFile.ContentLength; 

				// The used total is read again here, so the quota check counts files uploaded
				// since the page was rendered.
				DataSet ds5=addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");					
				if (ds5.Tables["Site_Upfile"].Rows[0][0].ToString()!="") 
					countbnow=Convert.ToInt32(ds5.Tables["Site_Upfile"].Rows[0][0]);
				else
					countbnow=0;
				//上传空间的大小判断
				if (countbnow+fileSize>userpost*5*1024 && Request.Cookies["jusername"].Value.ToString()!="超级站长")
					Response.Redirect("error_infor.aspx?errorid=5");
					
				//定义类型范围
				string fileTypes=".gif,.jpg,.jpeg,.bmp,.png,.rar,.txt,.doc,.zip";
				//判断文件类型是否符合规定
				int AllowUp=Array.IndexOf(fileTypes.Split(','),fileExtension.ToLower());

				// The extension must exactly match an entry in the list, and the size must be
				// strictly below uploadlimit K. With a 150K limit, 153,599 bytes passes and
				// 153,600 fails; an empty file also fails.
				if(AllowUp>=0 && fileSize>0 && fileSize<1024*uploadlimit)
				{
					//定义新的文件名
					DateTime time1=DateTime.Now;
					// The new name is a 14-digit timestamp followed by a random whole number below
					// 10^13 and the original extension, e.g. 20240102030405 + 123456789 + .jpg.
					string strFileNameA = time1.ToString("yyyyMMddHHmmss");
					strFileNameA=strFileNameA.Replace(" ","");
					strFileNameA=strFileNameA.Replace("-","");
					strFileNameA=strFileNameA.Replace(":","");
					Random r1=new Random();
					double vCodeR;
					vCodeR=r1.NextDouble()*10000000000000;
					strFileNameA=strFileNameA+((long)vCodeR).ToString()+fileExtension;
					//提取系统时间
					string Folder_Year=System.DateTime.Now.ToString("yyyy");
					string Folder_Month=System.DateTime.Now.ToString("MM");

					// Files are grouped into one folder per month under UploadFile, named
					// year-month such as 2024-01, and the folder is created on first use.
					string dirPath=Server.MapPath("UploadFile/"+Folder_Year+"-"+Folder_Month+"/"); 
					//存储目录不存在时，建立目录
					if(!System.IO.Directory.Exists(dirPath))
						System.IO.Directory.CreateDirectory(dirPath);
					dirPath=dirPath+strFileNameA;
					//保存上传的文件
					myFile.PostedFile.SaveAs(dirPath);

					//在原图上加水印
					if (".gif,.jpg,.jpeg,.bmp,.png".IndexOf(fileExtension.ToLower())>=0)
					{
						System.Drawing.Image img=System.Drawing.Image.FromFile(dirPath);
						// The drawing call below needs a Graphics object, so an indexed image is
						// first copied into a new Bitmap and the loaded original is released.
						if((img.PixelFormat&System.Drawing.Imaging.PixelFormat.Indexed)!=0){System.Drawing.Image t=img;img=new Bitmap(t);t.Dispose();}//gif等索引色图片不能生成graphics对象，先转为真彩色
						System.Drawing.Image img2=System.Drawing.Image.FromFile(Server.MapPath(".")+"/../../images/copy.gif");
						System.Drawing.Graphics g=System.Drawing.Graphics.FromImage(img);
						// The watermark is drawn at full size in the bottom-right corner; an
						// 800x600 image with a 100x30 mark gets it at (700,570).
						g.DrawImage(img2,new Rectangle(img.Width-img2.Width,img.Height-img2.Height,img2.Width,img2.Height),0,0,img2.Width,img2.Height,System.Drawing.GraphicsUnit.Pixel);
						g.Dispose();
						img2.Dispose();
						// Every stored file ends up with a "9" prefix: watermarked images are
						// saved under it, and other files are moved to it. AddFile and the
						// inserted tags use that prefixed path.
						string dirPath2=Server.MapPath("UploadFile/"+Folder_Year+"-"+Folder_Month+"/")+"9"+strFileNameA;
						img.Save(dirPath2);			
						// Image.FromFile keeps the source file open until the image is disposed,
						// so disposing it first lets the unmarked original be deleted.
						img.Dispose();	
						//删除未加水印的原图
						if (System.IO.File.Exists(dirPath)) 
							System.IO.File.Delete(dirPath);
					}
					else
						System.IO.File.Move(dirPath,Server.MapPath("UploadFile/"+Folder_Year+"-"+Folder_Month+"/")+"9"+strFileNameA);


					//记录上传信息
					addarticle.AddFile(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString(),Folder_Year+"-"+Folder_Month+"/"+"9"+strFileNameA,fileExtension,fileSize);
					
					PanelUpload.Visible=false;
					PanelCheckResult.Visible=true;
					LabelCheckResult.Text="<font color=red>文件上传成功</font>  ";

					string fileType=".gif,.jpg,.jpeg,.bmp,.png";
					// This is a substring search over the list string. It picks between an [IMG]
					// tag for images and a [URL] link for other files.
					int AllowCopy=fileType.IndexOf(fileExtension.ToLower());

					//输出HTML代码
					if (AllowCopy>=0)
						Content.Text=Content.Text+"\n"+"[IMG]../BBS/UploadFile/"+Folder_Year+"-"+Folder_Month+"/"+"9"+strFileNameA+"[/IMG]";
					else
						Content.Text=Content.Text+"\n"+"[URL=../BBS/UploadFile/"+Folder_Year+"-"+Folder_Month+"/"+"9"+strFileNameA+"]9"+strFileNameA+"[/URL]";
				}
				else
				{
					// Failure here covers type and size only; an upload over the quota was already
					// redirected to errorid=5.
					PanelUpload.Visible=false;
					PanelCheckResult.Visible=true;
					LabelCheckResult.Text="<font color=red>文件上传失败，文件类型不支持或文件大小超出限制</font>  ";
				}
			}
			
		}

		/// <summary>
		/// Hides the result panel and shows the upload form again so another file can be sent.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			PanelUpload.Visible=true;
			PanelCheckResult.Visible=false;
		}
	}
}
