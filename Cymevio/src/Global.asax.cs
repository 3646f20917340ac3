namespace Cymevio
{
	using System;
	using WebClassOne;

	/// <summary>
	/// 每个请求开始时核对登录Cookie的签名，伪造的用户名、权限不算登录
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// Runs at the start of every request, before any page or control reads the login cookies.
		/// </summary>
		protected void Application_BeginRequest(object sender, EventArgs e)
		{
			LoginClass.CheckCookies(Request);
		}
	}
}
