/*
 * Serves a captcha image. Page_Load makes a random four-digit code, stores it in
 * Session["CheckNum"] for the login control to compare, and draws it as bold dark red text on a
 * white bitmap. It then writes the bitmap as a GIF. MakePassword picks each digit from a
 * cryptographic random source, reducing an unsigned int modulo the alphabet length.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Cymevio.AboutAdmin
{
	/// <summary>
	/// imagecome 的摘要说明。
	/// </summary>
	public class imagecome : System.Web.UI.Page
	{
		public static string MakePassword(string passchars,int pwdlen)
		{
			//定义一个验证的字符串

			string pwdstr="";
			int pos;
			System.Security.Cryptography.RNGCryptoServiceProvider random=new System.Security.Cryptography.RNGCryptoServiceProvider();
			byte[] rnd=new byte[4];
			for(int i=0;i<pwdlen;i++)
			{
				random.GetBytes(rnd);
				pos=(int)(BitConverter.ToUInt32(rnd,0)%(uint)passchars.Length);
				pwdstr+=passchars[pos];
			}
			return pwdstr;
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			string pwdchars="0123456789";
			string CheckString = MakePassword(pwdchars,4);

			// The code is stored on each request for this image, so loading the image again
			// replaces the code the next login check expects.
			Session["CheckNum"]=CheckString;
			//生成图片
			//生成文字字符串的字体式样                    
			string fF = "宋体";
 
			//验证码生成器大小
			int CheckCodeFontSize = 11;
		       //验证码字符个数*每个字体宽度
			int fW = 10 * CheckString.Length;
			// The width is 10 pixels per character, so four digits give a 40 by 15 image. Text
			// drawn past the edge is cut off.
			int fH = 15;
			//产生验证码的图象背景颜色       
			System.Drawing.Color BackColor = System.Drawing.Color.White;
			//产生验证码的图象字体颜色 
			System.Drawing.Color COLOR_CheckCode = System.Drawing.Color.DarkRed;
			System.Drawing.Font Font1 = new System.Drawing.Font(fF, CheckCodeFontSize,System.Drawing.FontStyle.Bold);
			//创建图象对象
			System.Drawing.Bitmap b = new System.Drawing.Bitmap(fW, fH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);//设置宽度和高度         
			 //创建绘图对象   传入图形对象   进行相关的画图操作
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b);

			//初始化引用图象范围变量
			Rectangle rect = new Rectangle(0, 0, fW, fH);
			//图象添加背景色
			g.FillRectangle(new System.Drawing.SolidBrush(BackColor), rect);  

			//绘制由随机产生的CheckString
			//传入验证码字符串和字体对象，绘制白底红字的验证码
			g.DrawString(CheckString, Font1, new System.Drawing.SolidBrush(COLOR_CheckCode), 2f, 2f); 
			//创建MemoryStream对象
			System.IO.MemoryStream ms = new System.IO.MemoryStream();

			//将b以GIF格式保存到ms
			b.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

			// The bitmap is already encoded into ms, so it can be released before the bytes are
			// sent.
			g.Dispose();
			b.Dispose();

			Response.ClearContent();
			//定义响应类型  以GIF格式的图片输出
			Response.ContentType = "image/GIF";
			//响应
			Response.BinaryWrite(ms.ToArray());
			// Response.End stops the page, so no page markup follows the GIF bytes.
			Response.End(); 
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
