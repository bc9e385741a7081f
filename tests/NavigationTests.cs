/*
 * Tests moving the week view by postback and answering its callbacks. Next and Prev move the
 * active day seven days and re-render the week holding it, with week starts taken from the
 * schedule's FirstDayOfWeek. Callbacks sent to View answer a fragment of table rows for navigation
 * operations, a style list for a styles request, and an empty payload otherwise. Each postback
 * reuses the view state of an earlier render, so settings made only in the first Setup must carry
 * over.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Xunit;
using static WebSchedule.Tests.PageHost;

namespace WebSchedule.Tests
{
	/// <summary>Moving a week by postback, and answering callbacks.</summary>
	public class NavigationTests
	{
		[Fact]
		public void NextAndPrevPostBacksMoveTheActiveDayAWeekAndShowThatWeek()
		{
			string html = Render(page =>
			{
				page.Info.ActiveDayUtc = Day(16);
				page.Info.FirstDayOfWeek = FirstDayOfWeek.Monday;
			});
			// Setup runs in OnLoad on this postback page; the appointment on the 22nd shows only
			// because the rendered week is now 21 to 27 December.
			WeekPage next = new WeekPage { Setup = page => page.Info.Activities.Add(new Appointment { Subject = "Next week", StartDateTimeUtc = Day(22, 9) }) };
			html = Run(next, PostBack(html, "Next"));

			Assert.Equal(Day(23).Value, next.Info.ActiveDayUtc.Value);
			// The frame interval is wider than the rendered week: after moving to the 23rd it runs
			// from the 2nd to the 30th.
			Assert.Equal(Day(2).Value, next.Info.FrameInterval.StartDateUTC.Value);
			Assert.Equal(Day(30).Value, next.Info.FrameInterval.EndDate.Value);
			Assert.Equal("2026-12-21", Dates(html)[0]);
			Assert.Equal("2026-12-23", ActiveDay(html));
			Assert.Contains("Next week", html);

			// An empty argument posts back without navigating, so the active day stays where Next
			// left it.
			html = Run(new WeekPage(), PostBack(html, ""));
			Assert.Equal("2026-12-23", ActiveDay(html));
			html = Run(new WeekPage(), PostBack(html, "Prev"));
			Assert.Equal("2026-12-16", ActiveDay(html));
		}

		[Fact]
		public void NavigationFindsTheWeekStartFromTheFirstDayOfWeek()
		{
			// Sunday the 13th in a week from Wednesday: it starts on the 9th.
			string html = Render(page => { page.Info.ActiveDayUtc = Day(13); page.Info.FirstDayOfWeek = FirstDayOfWeek.Wednesday; });
			SmartDate end = null, start = null;
			WeekPage next = new WeekPage();
			// The page raises postback events before LoadComplete, so the frame is read after Next
			// has moved the day.
			next.LoadComplete += delegate { end = next.Info.FrameInterval.EndDate; };
			Run(next, PostBack(html, "Next"));
			WeekPage prev = new WeekPage();
			prev.LoadComplete += delegate { start = prev.Info.FrameInterval.StartDate; };
			Run(prev, PostBack(html, "Prev"));

			// Next moves the 13th to the 20th, in the Wednesday week of 16 to 22 December, and the
			// frame ends on the 23rd; Prev moves to the 6th, whose week starts Wednesday the 2nd.
			Assert.Equal(Day(23).Value, end.Value);
			Assert.Equal(Day(2).Value, start.Value);
		}

		[Fact]
		public void CallbacksAnswerTheFrameTheStylesOrNothing()
		{
			string html = Render(page => page.Info.ActiveDayUtc = Day(16));
			// Only the __VIEWSTATE pair is kept, so callbacks carry state without a postback event
			// target.
			string viewState = PostBack(html, "").Split('&')[0];
			Func<string, string> callback = parameter =>
				Run(new WeekPage(), viewState + "&__CALLBACKID=View&__CALLBACKPARAM=" + HttpUtility.UrlEncode(parameter));

			string frame = callback("operation=Navigate");
			// A navigation answer is 0, a bar, then only the rows, without the enclosing frame
			// table.
			Assert.Matches("(?s)^0\\|\\s*<tr>.*</tr>\\s*$", frame);
			Assert.Contains("data-date=\"2026-12-16\" class=\"igwv_Day igwv_ActiveDay\"", frame);
			Assert.DoesNotContain("<table class=\"igwv_WeekViewFrame\"", frame);
			Assert.Equal(frame, callback("operation=ActiveDaySync"));
			Assert.Equal(frame, callback("operation=ActivityUpdate"));

			Assert.Equal("0|[[\"WeekCaptionHeader\", \"igwv_CaptionHeaderStyle\", \"\"], [\"DayArea\", \"igwv_DayArea\", \"\"]]",
				callback("requestType=styles"));
			// An unknown operation still answers the 0 prefix with nothing after the bar.
			Assert.Equal("0|", callback("operation=Other"));
		}
	}
}
