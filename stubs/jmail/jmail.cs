// Stand-in for the jmail COM mail component (jmail.Message / jmail.MessageClass):
// only the members the site calls; it really sends through System.Net.Mail to "host" or "host:port".
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace jmail
{
	public interface Message
	{
		bool Silent { get; set; }
		bool Logging { get; set; }
		string Charset { get; set; }
		string From { get; set; }
		string MailServerUserName { get; set; }
		string MailServerPassWord { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		void AddRecipient(string email, string name, string pgpKey);
		bool Send(string mailServer, bool enque);
		void Close();
	}

	public class MessageClass : Message
	{
		private readonly MailAddressCollection recipients = new MailAddressCollection();
		public bool Silent { get; set; }
		public bool Logging { get; set; }
		public string Charset { get; set; }
		public string From { get; set; }
		public string MailServerUserName { get; set; }
		public string MailServerPassWord { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }

		public void AddRecipient(string email, string name, string pgpKey)
		{
			recipients.Add(new MailAddress(email, name));
		}

		/// <summary>
		/// The enque argument is ignored and every call sends at once over SMTP, whereas jmail with
		/// enque true leaves the message in a queue for later delivery.
		/// </summary>
		public bool Send(string mailServer, bool enque)
		{
			string[] hostPort = mailServer.Split(':');
			Encoding encoding = string.IsNullOrEmpty(Charset) ? Encoding.UTF8 : Encoding.GetEncoding(Charset);
			using (MailMessage mail = new MailMessage { From = new MailAddress(From), Subject = Subject, Body = Body,
				SubjectEncoding = encoding, BodyEncoding = encoding })
			using (SmtpClient smtp = new SmtpClient(hostPort[0], hostPort.Length > 1 ? int.Parse(hostPort[1]) : 25))
			{
				foreach (MailAddress to in recipients)
					mail.To.Add(to);
				if (!string.IsNullOrEmpty(MailServerUserName))
					smtp.Credentials = new NetworkCredential(MailServerUserName, MailServerPassWord);
				try
				{
					smtp.Send(mail);
					return true;
				}
				catch (SmtpException)
				{
					if (!Silent)
						throw;
					return false;
				}
			}
		}

		public void Close()
		{
			recipients.Clear();
		}
	}
}
