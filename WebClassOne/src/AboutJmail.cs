/*
 * Sends one e-mail through jmail as soon as the object is constructed. It reads the mail server
 * host, login, sender address and charset from five appSettings entries. The body has a newline
 * and the send time appended, and the message is closed whether or not Send throws.
 */
using System;
using System.Configuration;
using System.Web;
using DBclass;


namespace WebClassOne
{
	public class AboutJmail
	{

		public AboutJmail(string SubjectA,string BodyA,string ToEmailA)
		{

		// 申明取得值
		string MailConfigUserName;
		string MailConfigPassWord;
		string MailConfigFromEmail;
		string MailConfigEmailHost;
		string MailConfigEmailCharset;
		
		//取得系统设置
		MailConfigUserName=ConfigurationSettings.AppSettings["Cymevio.MailConfigUserName"];
		MailConfigPassWord=ConfigurationSettings.AppSettings["Cymevio.MailConfigPassWord"];
		MailConfigFromEmail=ConfigurationSettings.AppSettings["Cymevio.MailConfigFromEmail"];
		MailConfigEmailHost=ConfigurationSettings.AppSettings["Cymevio.MailConfigEmailHost"];
		MailConfigEmailCharset=ConfigurationSettings.AppSettings["Cymevio.MailConfigEmailCharset"];

			jmail.Message msg=new jmail.MessageClass();
			
			//取值
		DateTime datenow=DateTime.Now;

		string MailSubject = SubjectA;
		string MailBody= BodyA;
		string RecipientEmail=ToEmailA;
		//end取得值
		
		msg.Silent = false;  // Make sure an error is returned
		msg.Logging = true;       // Turn logging on
		msg.Charset = MailConfigEmailCharset; // Windows服务器一般用"GB2312"，Unix服务器一般用"BIG5"，可以根据实际情况更改
		
		msg.AddRecipient(RecipientEmail,"","");
		msg.From = MailConfigFromEmail;
		msg.MailServerUserName = MailConfigUserName;
		msg.MailServerPassWord= MailConfigPassWord;
		msg.Subject = MailSubject;
		// The DateTime is turned into text with the current culture's default format.
		msg.Body = MailBody+"\n"+datenow;


		try
		{
			msg.Send(MailConfigEmailHost,false);  // Send the message !
		}
		finally
		{
			// Any exception from Send still reaches the caller after Close runs.
			msg.Close();
		}

		}
	
	}
}
