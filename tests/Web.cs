using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Cymevio.Tests
{
	/// <summary>A browser session on the running site (CYM_URL): cookies, redirects and ASP.NET form post-backs.</summary>
	public class Web
	{
		public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("CYM_URL") + "/");
		public readonly CookieContainer Cookies = new CookieContainer();
		public Uri Url = Root;
		public string Html = "";
		public HttpStatusCode Status;

		/// <summary>GETs a path under the web root (or relative to the current page with "./"), following redirects.</summary>
		public string Get(string path)
		{
			return Send("GET", new Uri(path.StartsWith("./") ? Url : Root, path), null, null);
		}

		public byte[] Bytes(string path)
		{
			var request = Request("GET", new Uri(Root, path));
			using (var response = Response(request))
			using (var memory = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(memory);
				return memory.ToArray();
			}
		}

		/// <summary>Posts the current page's form back as a browser would: every field as the page has it,
		/// the given name/value pairs over them, and the button pressed (its name; an image button as "name.x").</summary>
		public string Submit(string button, params string[] fields)
		{
			return SubmitFiles(button, fields);
		}

		/// <summary>Runs a __doPostBack(target, argument) link of the current page (pager links, link buttons).</summary>
		public string PostBack(string target, string argument, params string[] fields)
		{
			return SubmitFiles(null, fields.Concat(new[] { "__EVENTTARGET", target, "__EVENTARGUMENT", argument }).ToArray());
		}

		/// <summary>Like Submit, with files: name, file name, content.</summary>
		public string SubmitFiles(string button, string[] fields, params Tuple<string, string, byte[]>[] files)
		{
			var form = Regex.Match(Html, "<form[^>]*>", RegexOptions.IgnoreCase).Value;
			var values = FormFields();
			for (int i = 0; i < fields.Length; i += 2)
				values[fields[i]] = fields[i + 1];
			if (button != null && button.EndsWith(".x"))
			{
				values[button] = "1";
				values[button.Substring(0, button.Length - 1) + "y"] = "1";
			}
			else if (button != null)
			{
				var input = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>").Value;
				values[button] = Decode(Attr(input, "value") ?? "");
			}
			var action = new Uri(Url, Decode(Attr(form, "action") ?? Url.PathAndQuery));
			if (files.Length == 0)
			{
				var body = string.Join("&", values.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value)));
				return Send("POST", action, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body));
			}
			string boundary = "----cymevio" + Guid.NewGuid().ToString("N");
			var data = new MemoryStream();
			Action<string> write = s => { var b = Encoding.UTF8.GetBytes(s); data.Write(b, 0, b.Length); };
			foreach (var p in values)
				write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + p.Key + "\"\r\n\r\n" + p.Value + "\r\n");
			foreach (var f in files)
			{
				write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Item1 + "\"; filename=\"" + f.Item2
					+ "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
				data.Write(f.Item3, 0, f.Item3.Length);
				write("\r\n");
			}
			write("--" + boundary + "--\r\n");
			return Send("POST", action, "multipart/form-data; boundary=" + boundary, data.ToArray());
		}

		public static Tuple<string, string, byte[]> File(string name, string fileName, byte[] content)
		{
			return Tuple.Create(name, fileName, content);
		}

		/// <summary>The value of a cookie the site set, or null.</summary>
		public string Cookie(string name)
		{
			var cookie = Cookies.GetCookies(Root)[name];
			return cookie == null ? null : HttpUtility.UrlDecode(cookie.Value);
		}

		/// <summary>Logs in through the forum header on index.aspx.</summary>
		public string Login(string user, string pass, string keep = "0")
		{
			Get("WebSource/BBS/index.aspx");
			return Submit("Indexhead1$LoginHavier", "Indexhead1$username", user, "Indexhead1$password", pass, "Indexhead1$CookieDate", keep);
		}

		/// <summary>Logs in to the back office, reading the check-code image as a person would.</summary>
		public string AdminLogin(string user, string pass)
		{
			Get("AboutAdmin/login.aspx");
			string code = CheckCode.Read(Bytes("AboutAdmin/imagecome.aspx"));
			return Submit("login1$Button1", "login1$username", user, "login1$password", pass, "login1$check", code);
		}

		/// <summary>The fields of the current page's form as a browser would send them (no buttons, no files).</summary>
		public Dictionary<string, string> FormFields()
		{
			var values = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
			{
				string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
				if (name == null || type == "submit" || type == "image" || type == "button" || type == "file" || type == "reset")
					continue;
				if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "checked", RegexOptions.IgnoreCase))
					continue;
				values[name] = Decode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
			}
			foreach (Match m in Regex.Matches(Html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
				values[Attr(m.Groups[1].Value, "name")] = Decode(m.Groups[2].Value.TrimStart('\r', '\n'));
			foreach (Match m in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				var options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().Select(o => o.Value).ToList();
				var chosen = options.FirstOrDefault(o => Regex.IsMatch(o, "selected", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
				if (chosen != null)
					values[Attr(m.Groups[1].Value, "name")] = Decode(Attr(chosen, "value") ?? "");
			}
			values.Remove("__EVENTTARGET");
			values.Remove("__EVENTARGUMENT");
			return values;
		}

		private static string Attr(string tag, string name)
		{
			var m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
			return m.Success ? (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
		}

		private static string Decode(string s)
		{
			return HttpUtility.HtmlDecode(s);
		}

		private static string Raw(string header)
		{
			return Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(header));
		}

		private HttpWebRequest Request(string method, Uri url)
		{
			var request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = method;
			request.CookieContainer = Cookies;
			request.AllowAutoRedirect = false;
			request.Timeout = 120000;
			return request;
		}

		private HttpWebResponse Response(HttpWebRequest request)
		{
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response != null)
			{
				return (HttpWebResponse)e.Response;
			}
		}

		private string Send(string method, Uri url, string contentType, byte[] body)
		{
			for (int hop = 0; hop < 10; hop++)
			{
				var request = Request(method, url);
				if (body != null)
				{
					request.ContentType = contentType;
					using (var stream = request.GetRequestStream())
						stream.Write(body, 0, body.Length);
				}
				using (var response = Response(request))
				{
					Status = response.StatusCode;
					Url = url;
					// the site sends non-ASCII redirect targets and cookies raw, in UTF-8, as browsers read them
					foreach (Cookie cookie in Cookies.GetCookies(Root))
						if (cookie.Value.Any(c => c >= 0x80) && cookie.Value.All(c => c <= 0xFF))
							cookie.Value = Raw(cookie.Value);
					if ((int)Status >= 300 && (int)Status < 400)
					{
						url = new Uri(url, Raw(response.Headers["Location"]));
						method = "GET";
						body = null;
						continue;
					}
					using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
						return Html = reader.ReadToEnd();
				}
			}
			throw new InvalidOperationException("too many redirects from " + url);
		}
	}

	/// <summary>The test database (CYM_DB, through the SQL Server stand-in): test data and checks.</summary>
	public static class Db
	{
		public static readonly string ConnectionString = Environment.GetEnvironmentVariable("CYM_DB");

		/// <summary>Runs SQL with @p0, @p1... bound to the arguments.</summary>
		public static DataTable Query(string sql, params object[] args)
		{
			using (var conn = new SqlConnection(ConnectionString))
			{
				var table = new DataTable();
				new SqlDataAdapter(Command(conn, sql, args)).Fill(table);
				return table;
			}
		}

		public static object Scalar(string sql, params object[] args)
		{
			var table = Query(sql, args);
			return table.Rows.Count == 0 ? null : table.Rows[0][0];
		}

		public static int Exec(string sql, params object[] args)
		{
			using (var conn = new SqlConnection(ConnectionString))
			{
				conn.Open();
				return Command(conn, sql, args).ExecuteNonQuery();
			}
		}

		private static SqlCommand Command(SqlConnection conn, string sql, object[] args)
		{
			var command = new SqlCommand(sql, conn);
			for (int i = 0; i < args.Length; i++)
				command.Parameters.AddWithValue("@p" + i, args[i]);
			return command;
		}

		/// <summary>A name no other test uses.</summary>
		public static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>A forum user whose password is stored as registration stores it.</summary>
		public static string AddUser(string pass = "secret1", int level = 0, int post = 100)
		{
			string name = Unique("u");
			string md5 = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pass, "MD5");
			Exec("insert into User_Infor(UserCount,UserPassword,UserEmail,UserLevel,UserPost) values(@p0,@p1,@p2,@p3,@p4)",
				name, md5.Substring(8, md5.Length - 16), name + "@localhost", level, post);
			return name;
		}

		public static int AddBoard(string manager = "")
		{
			string title = Unique("board");
			Exec("insert into Main_Type(MainTitle,MainContent,MainManager) values(@p0,@p1,@p2)", title, "about " + title, manager);
			return Convert.ToInt32(Scalar("select MainId from Main_Type where MainTitle=@p0", title));
		}

		/// <summary>A topic (parent 0) or a reply (parent = topic id) on a board.</summary>
		public static int AddArticle(int board, string author, string title, string content, int parent = 0)
		{
			Exec("insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType,ArticleParent) values(@p0,@p1,@p2,@p3,@p4)",
				title, content, author, board, parent);
			return Convert.ToInt32(Scalar("select max(ArticleId) from Article_List where ArticleAuthor=@p0", author));
		}

		/// <summary>The newest mail sent to an address (as the mail sink keeps it), or null.</summary>
		public static string Mail(string to)
		{
			return Directory.GetFiles(Environment.GetEnvironmentVariable("CYM_MAIL")).OrderByDescending(f => f)
				.Select(f => System.IO.File.ReadAllText(f)).FirstOrDefault(m => m.StartsWith("To: " + to + "\n"));
		}
	}
}
