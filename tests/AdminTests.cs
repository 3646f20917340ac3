/*
 * Drives the back office through Web sessions and checks the outcome in the Admin_Infor table
 * through Db. Admins are seeded straight into the table by NewAdmin with a known password, and
 * LoggedIn signs one in through the check-code form, which CheckCode reads from the image. The
 * tests cover refused logins, the redirect to login, the home links and logout, the mailed
 * temporary password, changing a password, adding, editing and deleting admins, and refusal for an
 * admin whose channel list lacks XYZASP. Every seeded name comes from Db.Unique, so rows left by
 * earlier runs never collide.
 */
using System;
using System.Text.RegularExpressions;
using System.Web.Security;
using Xunit;

namespace Cymevio.Tests
{
	/// <summary>Back office: log in, home, passwords, admin accounts, help.</summary>
	public class AdminTests
	{
		/// <summary>
		/// Gives the 32-character hex MD5 digest that AdminWord holds in full, unlike Db.AddUser,
		/// which keeps only the middle 16 characters of the same digest for forum users.
		/// </summary>
		static string Md5(string pass)
		{
			return FormsAuthentication.HashPasswordForStoringInConfigFile(pass, "MD5");
		}

		/// <summary>An admin (mail name@localhost) with the given power and channels; the password is "pw" + name.</summary>
		static string NewAdmin(int power, string channels)
		{
			string name = Db.Unique("a");
			// AdminManage takes a comma-separated list of channel codes, as the edit test's
			// expected "XYZASP,D10" shows.
			Db.Exec("insert into Admin_Infor(AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage) values(@p0,@p1,@p2,@p3,@p4)",
				name, Md5("pw" + name), name + "@localhost", power, channels);
			return name;
		}

		/// <summary>
		/// Asserting mainboard.aspx here makes a misread check code fail at login rather than later
		/// in the test.
		/// </summary>
		static Web LoggedIn(int power, string channels, out string name)
		{
			name = NewAdmin(power, channels);
			var web = new Web();
			web.AdminLogin(name, "pw" + name);
			Assert.EndsWith("/AboutAdmin/mainboard.aspx", web.Url.AbsolutePath);
			return web;
		}

		/// <summary>The name of the channel check box for a channel code.</summary>
		static string Box(Web web, string code)
		{
			// Channel boxes are named managelist$N and carry the channel code as their value. The
			// regex returns the name of the box whose value is the code, so Submit can tick it. It
			// returns an empty string when no box matches.
			return Regex.Match(web.Html, "name=\"(managelist\\$\\d+)\" value=\"" + code + "\"").Groups[1].Value;
		}

		static int Id(string name)
		{
			return Convert.ToInt32(Db.Scalar("select AdminId from Admin_Infor where AdminCount=@p0", name));
		}

		[Fact]
		public void LoginNeedsTheCheckCodeShown()
		{
			string name = NewAdmin(0, "D10");
			var web = new Web();
			web.Get("AboutAdmin/login.aspx");
			string code = CheckCode.Read(web.Bytes("AboutAdmin/imagecome.aspx"));
			// Adds one and wraps to four digits, so the result is always a different four-digit
			// code: "0427" gives "0428", and "9999" gives "0000".
			string wrong = ((int.Parse(code) + 1) % 10000).ToString("D4");
			web.Submit("login1$Button1", "login1$username", name, "login1$password", "pw" + name, "login1$check", wrong);
			Assert.Contains("验证码输入错误", web.Html);
			// A new image is fetched before the second attempt, so the code submitted is the one
			// most recently drawn for this session.
			code = CheckCode.Read(web.Bytes("AboutAdmin/imagecome.aspx"));
			web.Submit("login1$Button1", "login1$username", name, "login1$password", "pw" + name, "login1$check", code);
			Assert.EndsWith("/AboutAdmin/mainboard.aspx", web.Url.AbsolutePath);
			// Requests come from the test machine itself, so the recorded last-login address is
			// the loopback one.
			Assert.Equal("127.0.0.1", Db.Scalar("select AdminLastLoginIp from Admin_Infor where AdminCount=@p0", name));
		}

		/// <summary>Images turned off: no code was drawn for this visit, so none is accepted.</summary>
		[Fact]
		public void LoginWithoutTheCheckCodeImageIsRefused()
		{
			string name = NewAdmin(0, "D10");
			var web = new Web();
			web.Get("AboutAdmin/login.aspx");
			// imagecome.aspx is never fetched, so no code exists for this session and any guess is
			// refused.
			web.Submit("login1$Button1", "login1$username", name, "login1$password", "pw" + name, "login1$check", "1234");
			Assert.Contains("验证码输入错误", web.Html);
		}

		[Fact]
		public void WrongPasswordStaysOnLogin()
		{
			string name = NewAdmin(0, "D10");
			var web = new Web();
			web.AdminLogin(name, "nope");
			Assert.EndsWith("/AboutAdmin/login.aspx", web.Url.AbsolutePath);
			// The login form is rendered again, with its check-code field.
			Assert.Contains("login1$check", web.Html);
		}

		[Fact]
		public void PageWithoutLoginGoesToLogin()
		{
			var web = new Web();
			// Web follows redirects, so Url is where the site finally sent the request.
			web.Get("AboutAdmin/Admin/admin_admin.aspx");
			Assert.EndsWith("/AboutAdmin/login.aspx", web.Url.AbsolutePath);
		}

		[Fact]
		public void HomeLinksTheBackOfficeAndLogoutEndsTheSession()
		{
			string name;
			var web = LoggedIn(0, "XYZASP", out name);
			foreach (var link in new[] { "Admin/admin_admin.aspx", "Admin/admin_admin_passedit.aspx", "AdminBBS/admin_bbs_main.aspx",
				"AdminBBS/admin_bbs_user.aspx", "AdminHelp/admin_help.aspx", "logout.aspx" })
				Assert.Contains("href=\"" + link + "\"", web.Html);
			web.Get("AboutAdmin/Admin/admin_admin.aspx");
			Assert.Contains(name, web.Html);
			// After logout the same admin page redirects to login again.
			web.Get("AboutAdmin/logout.aspx");
			web.Get("AboutAdmin/Admin/admin_admin.aspx");
			Assert.EndsWith("/AboutAdmin/login.aspx", web.Url.AbsolutePath);
		}

		[Fact]
		public void ForgottenPasswordMailsOneThatLogsIn()
		{
			string name = NewAdmin(0, "D10");
			var web = new Web();
			web.Get("AboutAdmin/AdminPanel/admin_forget.aspx");
			web.Submit("Button1", "username", name);
			Assert.Contains("密码取回成功", web.Html);
			// Reads the newest mail to the admin's address from the mail directory and takes the
			// six word characters that follow the label.
			string temp = Regex.Match(Db.Mail(name + "@localhost"), "验证码为:(\\w{6})").Groups[1].Value;
			// A fresh session carries no cookies from the forgotten-password visit, so the login
			// stands on the mailed code alone.
			web = new Web();
			web.AdminLogin(name, temp);
			Assert.EndsWith("/AboutAdmin/mainboard.aspx", web.Url.AbsolutePath);
		}

		[Fact]
		public void ChangeMyPassword()
		{
			string name;
			var web = LoggedIn(0, "", out name);
			web.Get("AboutAdmin/Admin/admin_admin_passedit.aspx");
			web.Submit("Button1", "wordo", "bad", "wordn", "new1", "wordnr", "new1");
			Assert.Contains("旧密码输入错误", web.Html);
			// Submit posts the form of the current page, and the failed attempt left a result
			// page, so the form is loaded again before the second try.
			web.Get("AboutAdmin/Admin/admin_admin_passedit.aspx");
			web.Submit("Button1", "wordo", "pw" + name, "wordn", "new1", "wordnr", "new1");
			Assert.Contains("密码修改成功", web.Html);
			// The new password is stored as its full MD5 digest.
			Assert.Equal(Md5("new1"), Db.Scalar("select AdminWord from Admin_Infor where AdminCount=@p0", name));
		}

		[Fact]
		public void AddEditAndDeleteAnAdmin()
		{
			string me;
			var web = LoggedIn(0, "XYZASP", out me);
			string name = Db.Unique("n");
			web.Get("AboutAdmin/Admin/admin_admin_add.aspx");
			web.Submit("Button1", "count", name, "word", "pw" + name, "email", name + "@localhost", "power", "0", Box(web, "D10"), "D10");
			Assert.Contains("管理员添加成功", web.Html);
			var row = Db.Query("select AdminWord,AdminPower,AdminManage from Admin_Infor where AdminCount=@p0", name).Rows[0];
			Assert.Equal(Md5("pw" + name), row[0]);
			Assert.Equal(0, Convert.ToInt32(row[1]));
			Assert.Equal("D10", row[2]);

			web.Get("AboutAdmin/Admin/admin_admin.aspx");
			Assert.Contains("admin_admin_edit.aspx?id=" + Id(name), web.Html);
			web.Get("AboutAdmin/Admin/admin_admin_edit.aspx?id=" + Id(name));
			Assert.Contains("checked", web.Html);
			// Checked boxes are carried over by FormFields, so D10 stays ticked and XYZASP is
			// added. The word field is not sent, which is why the password is expected unchanged.
			web.Submit("Button1", "email", "new" + name + "@localhost", "power", "2", Box(web, "XYZASP"), "XYZASP");
			Assert.Contains("管理员编辑成功", web.Html);
			row = Db.Query("select AdminWord,AdminPower,AdminManage,AdminEmail from Admin_Infor where AdminCount=@p0", name).Rows[0];
			Assert.Equal(Md5("pw" + name), row[0]);
			Assert.Equal(2, Convert.ToInt32(row[1]));
			Assert.Equal("XYZASP,D10", row[2]);
			Assert.Equal("new" + name + "@localhost", row[3]);

			// Opening the delete page removes nothing; only posting Button1 deletes the row, as
			// the two checks around it show.
			web.Get("AboutAdmin/Admin/admin_admin_del.aspx?id=" + Id(name));
			Assert.NotNull(Db.Scalar("select AdminId from Admin_Infor where AdminCount=@p0", name));
			web.Submit("Button1");
			Assert.Contains("删除成功", web.Html);
			Assert.Null(Db.Scalar("select AdminId from Admin_Infor where AdminCount=@p0", name));
		}

		/// <summary>The super admin may be the only senior admin: a normal admin can still be deleted.</summary>
		[Fact]
		public void DeleteANormalAdmin()
		{
			string me;
			var web = LoggedIn(0, "XYZASP", out me);
			string name = NewAdmin(0, "D10");
			web.Get("AboutAdmin/Admin/admin_admin_del.aspx?id=" + Id(name));
			Assert.NotNull(Db.Scalar("select AdminId from Admin_Infor where AdminCount=@p0", name));
			web.Submit("Button1");
			Assert.Contains("删除成功", web.Html);
			Assert.Null(Db.Scalar("select AdminId from Admin_Infor where AdminCount=@p0", name));
		}

		[Fact]
		public void NormalAdminWithoutXyzaspIsRefused()
		{
			string me;
			// This admin's channel list lacks XYZASP, so the delete page sends the request back to
			// login and the row survives.
			var web = LoggedIn(0, "D10", out me);
			string name = NewAdmin(0, "D10");
			web.Get("AboutAdmin/Admin/admin_admin_del.aspx?id=" + Id(name));
			Assert.EndsWith("/AboutAdmin/login.aspx", web.Url.AbsolutePath);
			Assert.NotNull(Db.Scalar("select AdminId from Admin_Infor where AdminCount=@p0", name));
		}

		[Fact]
		public void HelpPage()
		{
			// A new session with no login still reaches the help page.
			var web = new Web();
			web.Get("AboutAdmin/AdminHelp/admin_help.aspx");
			Assert.Contains("验证码", web.Html);
		}
	}
}
