using System;
using System.Text.RegularExpressions;
using System.Web;

namespace WebClassOne
{
	/// <summary>
	/// 帖子内容的编码与UBB标签转换
	/// </summary>
	public class UbbReplaceA
	{
		public UbbReplaceA()
		{
		}

		///<summary>
		///保存前编码，文字中的HTML不会被执行
		///</summary>
		public string StrEncode(string str)
		{
			return HttpUtility.HtmlEncode(str);
		}

		public string StrDecode(string str)
		{
			return HttpUtility.HtmlDecode(str);
		}

		///<summary>
		///UBB标签转为HTML：[IMG]、[URL=]、[URL]，换行转为&lt;br&gt;
		///</summary>
		public string UbbReplace(string str)
		{
			RegexOptions opt=RegexOptions.IgnoreCase|RegexOptions.Singleline;
			str=Regex.Replace(str,@"\[IMG\](.+?)\[/IMG\]","<img src=\"$1\" border=\"0\">",opt);
			str=Regex.Replace(str,@"\[URL=(.+?)\](.+?)\[/URL\]","<a href=\"$1\" target=\"_blank\">$2</a>",opt);
			str=Regex.Replace(str,@"\[URL\](.+?)\[/URL\]","<a href=\"$1\" target=\"_blank\">$1</a>",opt);
			return Regex.Replace(str,"\r?\n","<br>");
		}
	}
}
