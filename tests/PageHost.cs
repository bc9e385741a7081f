using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebSchedule.Tests
{
	/// <summary>A page with a schedule and a week view bound to it, as a user builds it.</summary>
	public class WeekPage : Page
	{
		public WebScheduleInfo Info = new WebScheduleInfo { ID = "Info" };
		public WebWeekView View = new WebWeekView { ID = "View", WebScheduleInfoID = "Info" };
		public Action<WeekPage> Setup = page => { };

		public WeekPage()
		{
			this.AppRelativeVirtualPath = "~/Default.aspx";
		}

		protected override void OnInit(EventArgs e)
		{
			HtmlForm form = new HtmlForm { ID = "form" };
			this.Controls.Add(form);
			form.Controls.Add(this.Info);
			form.Controls.Add(this.View);
			base.OnInit(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			this.Setup(this);
			base.OnLoad(e);
		}
	}

	public static class PageHost
	{
		/// <summary>Noon UTC on a day of December 2026, so that the local day is the same in any zone.</summary>
		public static SmartDate Day(int day, int hour = 12)
		{
			return new SmartDate(new DateTime(2026, 12, day, hour, 0, 0, DateTimeKind.Utc));
		}

		/// <summary>Runs the handler in this process for the query, in the invariant culture, and returns what it writes.</summary>
		public static string Run(IHttpHandler handler, string query = "", string path = "Default.aspx")
		{
			AppDomain domain = AppDomain.CurrentDomain;
			domain.SetData(".appPath", domain.BaseDirectory);
			domain.SetData(".appVPath", "/");
			domain.SetData(".hostingVirtualPath", "/");
			domain.SetData(".hostingInstallDir", "/usr/lib/mono/4.5");
			domain.SetData(".appId", "test");
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			StringWriter writer = new StringWriter();
			HttpContext.Current = new HttpContext(new SimpleWorkerRequest(path, query, writer));
			handler.ProcessRequest(HttpContext.Current);
			HttpContext.Current.Response.Flush();
			return writer.ToString();
		}

		public static string Render(Action<WeekPage> setup)
		{
			return Run(new WeekPage { Setup = setup });
		}

		/// <summary>The query that posts the page back to the view with the argument.</summary>
		public static string PostBack(string html, string argument)
		{
			string viewState = Regex.Match(html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
			return "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState) + "&__EVENTTARGET=View&__EVENTARGUMENT=" + argument;
		}

		public static string[] Dates(string html)
		{
			MatchCollection matches = Regex.Matches(html, "data-date=\"([^\"]*)\"");
			string[] dates = new string[matches.Count];
			for (int i = 0; i < dates.Length; i++)
				dates[i] = matches[i].Groups[1].Value;
			Array.Sort(dates);
			return dates;
		}

		public static string ActiveDay(string html)
		{
			return Regex.Match(html, "data-date=\"([^\"]*)\" class=\"igwv_Day igwv_ActiveDay\"").Groups[1].Value;
		}
	}
}
