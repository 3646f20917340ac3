/*
 * Checks logins against User_Infor, reads a user's id and level, counts unread messages, and signs
 * the login cookies. SignCookies stores a MachineKey-based signature of jusername and juserpower
 * in jusersign. CheckCookies recomputes that signature and strips jusername and juserpower from
 * the request when the signature is missing or does not match.
 */
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
namespace WebClassOne
{
	public class LoginClass:DBclass.DBclass
	{
		public LoginClass()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}		
		///<summary>
		/// 是否存在当前用户
		///</summary>
		public int UsernameCount(string UserCountA, string UserPasswordA)
		{				
			// Accepts either the main password or the reset one in UserPasswordBy, so a count of 1
			// means a valid login.
			string sql="Select Count(UserId) from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"' and (UserPassword='"+SqlText.Escape(UserPasswordA)+"' or UserPasswordBy='"+SqlText.Escape(UserPasswordA)+"')";
			return ExecuteCount(sql);
		}
		public DataSet UsernameDet(string UserCountA,string tablename)
		{
			string sql="Select UserId,UserCount,UserLevel from User_Infor where UserCount='"+SqlText.Escape(UserCountA)+"'";		
			return ExecuteSqlDs(sql,tablename);
		}
		///
		/// 修改密码
		///
		public int EditUserpass(string userpass2)
		{
			string sql="update userinfo set userpass='"+SqlText.Escape(userpass2)+"'";
			int result = 0;
			result=ExecuteSql(sql);
			if (result == 1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}	
		///<summary>
		///有没有消息新消息
		///</summary>
		public int MessageExits(string MessageTakerA)
		{				
			// MessageReadIf=0 marks an unread message; AboutUser.EditMessageDet raises it on each
			// view.
			string sql="Select Count(MessageId) from Site_Message where MessageTaker='"+SqlText.Escape(MessageTakerA)+"' and MessageReadIf=0";
			return ExecuteCount(sql);
		}
		///<summary>
		///登录Cookie（jusername、juserpower）的签名写在jusersign里，有效期与jusername相同
		///</summary>
		public static void SignCookies(HttpResponse response,string username,string power)
		{
			response.Cookies["jusersign"].Value=Sign(username,power);
			// Copies the expiry from jusername, so that cookie's Expires must already be set on
			// the response.
			response.Cookies["jusersign"].Expires=response.Cookies["jusername"].Expires;
		}
		///<summary>
		///签名不符的登录Cookie不算数：从请求中去掉
		///</summary>
		public static void CheckCookies(HttpRequest request)
		{
			HttpCookie name=request.Cookies["jusername"],power=request.Cookies["juserpower"],sign=request.Cookies["jusersign"];
			// Keeps the cookies only when there are none, or when jusername exists with a matching
			// jusersign; a lone juserpower, or a jusername without a signature, removes both. A
			// missing juserpower is signed as "".
			if((name!=null||power!=null)&&(name==null||sign==null||sign.Value!=Sign(name.Value,power==null?"":power.Value)))
			{
				request.Cookies.Remove("jusername");
				request.Cookies.Remove("juserpower");
			}
		}
		private static string Sign(string username,string power)
		{
			// The newline separates the two values, so "ab"+"c" and "a"+"bc" sign different input;
			// Validation protection adds a MAC keyed by the application's machine key.
			return MachineKey.Encode(Encoding.UTF8.GetBytes(username+"\n"+power),MachineKeyProtection.Validation);
		}
	}
}
