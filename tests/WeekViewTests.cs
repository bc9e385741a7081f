/*
 * Tests the week view's rendered output. This covers seven day cells from the week start and the
 * marked active day. It also covers the caption with navigation buttons, row heights, and
 * appointments limited to the week and ordered by start. Further cases cover script and style
 * links served from embedded resources or named files, formatted appointment text, styles, and
 * design-time output. Each case renders a fresh WeekPage through PageHost; some change the thread
 * culture inside Setup, and Run sets it back to invariant at the next request.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Handlers;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.WebSchedule;
using Xunit;
using static WebSchedule.Tests.PageHost;

namespace WebSchedule.Tests
{
	/// <summary>Rendering the week: the frame, its days, appointments, sizes, client files and styles.</summary>
	public class WeekViewTests
	{
		[Fact]
		public void RendersTheActiveWeekWithItsAppointmentsScriptAndPostDataField()
		{
			string html = Render(page =>
			{
				page.Info.FirstDayOfWeek = FirstDayOfWeek.Monday;
				page.Info.ActiveDayUtc = Day(16);
				page.Info.Activities.Add(new Appointment { Subject = "Later", Location = "B", StartDateTimeUtc = Day(17, 14), Duration = TimeSpan.FromHours(1) });
				page.Info.Activities.Add(new Appointment { Subject = "Months later", StartDateTimeUtc = Day(17, 15).AddDays(149) });
				page.Info.Activities.Add(new Appointment { Subject = "Earlier", Location = "A", StartDateTimeUtc = Day(17, 9), Duration = TimeSpan.FromHours(1) });
				page.Info.Activities.Add(new Appointment { Subject = "Next week", StartDateTimeUtc = Day(23, 9) });
			});

			Assert.Equal(new[] { "2026-12-14", "2026-12-15", "2026-12-16", "2026-12-17", "2026-12-18", "2026-12-19", "2026-12-20" }, Dates(html));
			Assert.Equal("2026-12-16", ActiveDay(html));
			// The caption holds the week range as invariant short dates between the Prev and Next
			// buttons.
			Assert.Contains("data-nav=\"Prev\">&lt;</button>12/14/2026 - 12/20/2026<button type=\"button\" data-nav=\"Next\">", html);
			Assert.Contains("Wednesday, 16 December", html);
			// With no size set, the frame is 550 by 350 pixels.
			Assert.Contains("style=\"width:550px;height:350px;\"", html);
			// Each of three rows gets (350 − 26 for the caption) / 3 = 108 pixels.
			Assert.Contains("height:108px", html);
			Assert.DoesNotContain("Next week", html);
			// Earlier is added after Later yet must render first, so a day's appointments are
			// ordered by start; the title shows the times, the subject and the location in
			// parentheses.
			int earlier = html.IndexOf("title=\"09:00 - 10:00 Earlier (A)\"", StringComparison.Ordinal);
			Assert.True(earlier > 0 && earlier < html.IndexOf("Later (B)", StringComparison.Ordinal));
			Assert.Matches("<script src=\"/?WebResource.axd[^\"]*\" type=\"text/javascript\"></script>", html);
			Assert.Contains("new ig_WebWeekView(\"View\", [true, false, \"Info\", \"igwv_WeekViewFrame\", \"igwv_CaptionHeaderStyle\", \"igwv_DayArea\", 0, false, false, \"View\"], {});", html);
			// This hidden field named View is the one the client posts the active day through.
			Assert.Contains("<input type=\"hidden\" name=\"View\" id=\"View_data\" />", html);
		}

		[Fact]
		public void ServesTheEmbeddedScriptAndStyleSheetOrTheNamedFiles()
		{
			string html = Render(page => { });
			string script = Regex.Match(html, "<script src=\"/?WebResource.axd\\?([^\"]*)\"").Groups[1].Value;
			string css = Regex.Match(html, "<link rel=\"stylesheet\" type=\"text/css\" href=\"/?WebResource.axd\\?([^\"]*)\"").Groups[1].Value;
			// Each link's query goes to the platform resource loader, which must return the
			// embedded script or style sheet; the style href is HTML-encoded in the page, so it is
			// decoded first.
			Assert.Contains("function ig_WebWeekView(id, props, events)", Run(new AssemblyResourceLoader(), script, "WebResource.axd"));
			Assert.Contains(".igwv_DayArea", Run(new AssemblyResourceLoader(), HttpUtility.HtmlDecode(css), "WebResource.axd"));

			html = Render(page => { page.View.JavaScriptFileName = "scripts/week.js"; page.View.StyleSheetFileName = "site.css"; });
			// Named files resolve against the application root, giving /scripts/week.js.
			Assert.Contains("<script src=\"/scripts/week.js\"", html);
			Assert.Contains("href=\"/site.css\"", html);
		}

		[Fact]
		public void TheWeekStartsOnTheFirstDayOfWeekWithSundayCountedAsMonday()
		{
			// Sunday counts as Monday: for Sunday the 20th the week starts Monday the 14th, not
			// the 20th.
			Assert.Equal("2026-12-14", Dates(Render(page => { page.Info.FirstDayOfWeek = FirstDayOfWeek.Sunday; page.Info.ActiveDayUtc = Day(20); }))[0]);
			// A Wednesday start takes Sunday the 13th back to the 9th, and Thursday the 17th back
			// to the 16th.
			Assert.Equal("2026-12-09", Dates(Render(page => { page.Info.FirstDayOfWeek = FirstDayOfWeek.Wednesday; page.Info.ActiveDayUtc = Day(13); }))[0]);
			Assert.Equal("2026-12-16", Dates(Render(page => { page.Info.FirstDayOfWeek = FirstDayOfWeek.Wednesday; page.Info.ActiveDayUtc = Day(17); }))[0]);
			// With FirstDayOfWeek left unset, the culture's Saturday applies, taking Thursday the
			// 17th back to the 12th.
			Assert.Equal("2026-12-12", Dates(Render(page =>
			{
				// The invariant culture is read-only, so a clone is changed instead.
				CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
				culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Saturday;
				Thread.CurrentThread.CurrentCulture = culture;
				page.Info.ActiveDayUtc = Day(17);
			}))[0]);
		}

		[Fact]
		public void RowsShareTheHeightWithAMinimumAndAFallbackOutsideIEAndTablesGetSummaries()
		{
			// Rows stay at least 44 pixels, so a 100-pixel height grows to 26 + 3 × 44 = 158;
			// Section508Compliant adds table summaries and button titles.
			string html = Render(page => { page.View.Height = Unit.Pixel(100); page.View.Section508Compliant = true; });
			Assert.Contains("width:550px;height:158px;", html);
			Assert.Contains("height:44px", html);
			Assert.Contains("summary=\"Week view\"", html);
			Assert.Contains("<button type=\"button\" data-nav=\"Next\" title=\"Next week\">", html);

			// A percentage height renders as 350 pixels, while the pixel width is kept.
			html = Render(page => { page.View.Height = Unit.Percentage(50); page.View.Width = Unit.Pixel(700); });
			Assert.Contains("width:700px;height:350px;", html);

			html = Render(page => page.View.CaptionHeaderVisible = false);
			// Without the caption, 350 / 3 gives 116-pixel rows, and no navigation buttons render.
			Assert.Contains("height:116px", html);
			Assert.DoesNotContain("data-nav", html);
		}

		[Fact]
		public void AppointmentTextFillsEveryTag()
		{
			string html = Render(page =>
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
				page.Info.ActiveDayUtc = Day(17);
				page.View.AppointmentFormatString = "<START_DATE_TIME>|<END_DATE_TIME>|<START_TIME>|<END_TIME>|<SUBJECT>|<LOCATION>|<WEEK_DAY>|<REMINDER_IMAGE>|<URL_1>.";
				page.Info.Activities.Add(new Appointment { Subject = "R&D <b>", Location = "\"Lab\"", StartDateTimeUtc = Day(17, 9), Duration = TimeSpan.FromMinutes(90), EnableReminder = true });
			});
			// A 9:00 start plus 90 minutes ends at 10:30; subject and location are HTML-encoded,
			// the reminder becomes a resource image, and the unset URL tag gives nothing.
			Assert.Matches("12/17/2026 9:00 am\\|12/17/2026 10:30 am\\|9:00 am\\|10:30 am\\|R&amp;D &lt;b&gt;\\|&quot;Lab&quot;\\|Thursday\\|<img src=\"/?WebResource.axd[^\"]*\" alt=\"\" />\\|\\.", html);
			Assert.Contains("title=\"9:00 am - 10:30 am R&amp;D &lt;b> (&quot;Lab&quot;)\"", html);

			html = Render(page => { page.View.TimeLabelFormatString = "HH.mm"; page.View.DayHeaderFormatString = "MMM d"; page.Info.ActiveDayUtc = Day(17); page.Info.Activities.Add(new Appointment { StartDateTimeUtc = Day(17, 21) }); });
			// With no subject, location or duration, start equals end and the parentheses are
			// empty; times follow TimeLabelFormatString.
			Assert.Contains("title=\"21.00 - 21.00  ()\"", html);
			Assert.Matches(">\\s*Dec 17\\s*<", html);
		}

		[Fact]
		public void LongDatePatternLosesTheYearAndTheSeparatorBesideIt()
		{
			Assert.Equal("dddd, MMMM d", WebScheduleInfo.LongDatePatternWithNoYear(new CultureInfo("en-US")));
			Assert.Equal("dddd, d. MMMM", WebScheduleInfo.LongDatePatternWithNoYear(new CultureInfo("de-DE")));
			Assert.Equal("MMMM d., dddd", WebScheduleInfo.LongDatePatternWithNoYear(new CultureInfo("hu-HU")));
		}

		[Fact]
		public void StylesShowOnTheirElementsAndSurvivePostBacks()
		{
			string html = Render(page =>
			{
				page.View.BackColor = Color.Red;
				page.View.CaptionHeaderStyle.ForeColor = Color.Blue;
				page.View.WeekViewDayAreaStyle.CssClass = "myDays";
			});
			// Styles set only on the first render must come back from view state.
			html = Run(new WeekPage(), PostBack(html, ""));
			Assert.Contains("class=\"igwv_WeekViewFrame\" cellspacing=\"0\" cellpadding=\"0\" style=\"width:550px;height:350px;background-color:Red;\"", html);
			Assert.Contains("<td class=\"igwv_CaptionHeaderStyle\" style=\"color:Blue;height:26px;\">", html);
			Assert.Contains("<td class=\"myDays\">", html);

			WebWeekView view = new WebWeekView();
			PropertyDescriptor dayArea = TypeDescriptor.GetProperties(view)["WeekViewDayAreaStyle"];
			view.WeekViewDayAreaStyle.BackColor = Color.Green;
			// The day-area style serializes only while it holds a value, and ResetValue clears it
			// back to empty.
			Assert.True(dayArea.ShouldSerializeValue(view));
			dayArea.ResetValue(view);
			Assert.False(dayArea.ShouldSerializeValue(view));
			Assert.True(view.WeekViewDayAreaStyle.BackColor.IsEmpty);
		}

		/// <summary>
		/// A site that reports design mode and offers no services.
		/// </summary>
		private class DesignSite : ISite
		{
			public IComponent Component { get; set; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			public object GetService(Type serviceType) { return null; }
		}

		[Fact]
		public void DesignModeRendersTheMarkupAloneWithTheDesignActiveDay()
		{
			WeekPage page = new WeekPage();
			page.View.Site = new DesignSite();
			string html = Run(page);
			// Design mode renders the markup without the client script or the hidden data field.
			Assert.DoesNotContain("new ig_WebWeekView", html);
			Assert.DoesNotContain("View_data", html);
			Assert.Contains("<td class=\"igwv_DayArea\">", html);

			// The active day, today, moves to the week's first day, or to the second when today is the first.
			string[] dates = Dates(html);
			string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
			Assert.Equal(dates[today == dates[0] ? 1 : 0], ActiveDay(html));
		}
	}
}
