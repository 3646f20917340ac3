// Stand-in for the third-party Wuqi.Webdiyer.AspNetPager web control (not served on NuGet):
// only the members the site uses. It renders the page links and reports the page that was clicked,
// by post-back, or by "?page=N" links when UrlPaging is set.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
	public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

	public class PageChangedEventArgs : EventArgs
	{
		public PageChangedEventArgs(int newPageIndex)
		{
			NewPageIndex = newPageIndex;
		}

		public int NewPageIndex { get; private set; }
	}

	public class AspNetPager : WebControl, IPostBackEventHandler
	{
		public event PageChangedEventHandler PageChanged;

		private T Get<T>(string key, T fallback)
		{
			object value = ViewState[key];
			return value == null ? fallback : (T)value;
		}

		public int RecordCount { get { return Get("RecordCount", 0); } set { ViewState["RecordCount"] = value; } }
		public int PageSize { get { return Get("PageSize", 10); } set { ViewState["PageSize"] = value; } }
		public int CurrentPageIndex { get { return Get("CurrentPageIndex", 1); } set { ViewState["CurrentPageIndex"] = value; } }
		public string CustomInfoText { get { return Get("CustomInfoText", ""); } set { ViewState["CustomInfoText"] = value; } }
		public bool UrlPaging { get { return Get("UrlPaging", false); } set { ViewState["UrlPaging"] = value; } }

		public int PageCount
		{
			get { return PageSize <= 0 ? 0 : (RecordCount + PageSize - 1) / PageSize; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			int page;
			if (UrlPaging && int.TryParse(Page.Request.QueryString["page"], out page) && page > 0)
				OnPageChanged(page);
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			OnPageChanged(int.Parse(eventArgument));
		}

		protected virtual void OnPageChanged(int newPageIndex)
		{
			if (PageChanged != null)
				PageChanged(this, new PageChangedEventArgs(newPageIndex));
		}

		private string PageLink(int page)
		{
			if (!UrlPaging)
				return Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString(), true);
			var query = HttpUtility.ParseQueryString(Page.Request.Url.Query);
			query["page"] = page.ToString();
			return Page.Request.Path + "?" + query;
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write(CustomInfoText);
			for (int page = 1; page <= PageCount; page++)
			{
				writer.Write(" ");
				if (page == CurrentPageIndex)
				{
					writer.Write("<b>" + page + "</b>");
					continue;
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Href, PageLink(page));
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(page);
				writer.RenderEndTag();
			}
		}
	}
}
