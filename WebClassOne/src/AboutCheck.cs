/*
 * Page guard that runs on construction. It redirects to the login page unless the session id
 * matches and, for ordinary admins, the channel id appears in their channel list.
 * Response.Redirect ends the request, so a later check does not run.
 */
using System;
using System.Web;
using DBclass;

namespace WebClassOne
{
	public class AboutCheck
	{

		public AboutCheck(string chanellidA,string admincheckA,string adminjA,
			string adminchannelA,string adminpowerA,string  SessionIDA)
		{
			if(admincheckA!=SessionIDA)
			{
                HttpContext.Current.Response.Redirect("../logine.aspx");
			}
			if(adminjA!="超级站长" && adminpowerA!="2")
			{
                int n = adminchannelA.IndexOf(chanellidA);
				if(n<0)
				{
                    HttpContext.Current.Response.Redirect("../logine.aspx");
				}
			}
		}
	

	}
}
