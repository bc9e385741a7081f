/*
 * Tests that the week view's client-side settings survive a request cycle. Handler names and
 * keyboard navigation set on a first render must still appear in the control script after a
 * postback built from that render's view state. A date posted under the view's name must set the
 * active day before a Next argument moves it. The calendar view's client events must round-trip
 * through view state and list their names in a fixed order.
 */
using System;
using System.Reflection;
using System.Web.UI;
using Infragistics.WebUI.WebSchedule;
using Xunit;
using static WebSchedule.Tests.PageHost;

namespace WebSchedule.Tests
{
	/// <summary>The client events, the control script and the active day that the client posts.</summary>
	public class ClientTests
	{
		[Fact]
		public void HandlersReachTheControlScriptAndSurvivePostBacks()
		{
			string html = Run(new WeekPage { Setup = page =>
			{
				page.View.ClientEvents.Click = "onClick";
				page.View.ClientEvents.NavigateNext = "onNext";
				page.View.EnableKeyboardNavigation = true;
			}});
			// This page has no Setup, so the handlers in its output can only come from the first
			// render's view state.
			html = Run(new WeekPage(), PostBack(html, ""));
			Assert.Contains("false, true, \"View\"], {\"navigatenext\": \"onNext\", \"click\": \"onClick\"});", html);
		}

		[Fact]
		public void ADayPostedByTheClientBecomesTheActiveDayBeforeNavigation()
		{
			string html = Run(new WeekPage { Setup = page => page.Info.ActiveDayUtc = Day(16) });
			WeekPage posted = new WeekPage();
			// The extra View pair stands for the field the client fills; posting the 18th over an
			// active day of the 16th makes the 18th active.
			html = Run(posted, PostBack(html, "") + "&View=2026-12-18");
			Assert.Equal("2026-12-18", ActiveDay(html));
			// The active day is kept in UTC, so it is converted back to the schedule's zone, where
			// it must read midnight of 18 December.
			Assert.Equal(new DateTime(2026, 12, 18), posted.Info.ConvertUtcToTimeZoneTime(posted.Info.ActiveDayUtc).Value);

			// Posting the 14th with Next gives the 21st, a week after the posted day rather than
			// after the 18th held in view state, so the posted day is applied before navigation.
			html = Run(new WeekPage(), PostBack(html, "Next") + "&View=2026-12-14");
			Assert.Equal("2026-12-21", ActiveDay(html));
		}

		[Fact]
		public void CalendarViewClientEventsKeepTheirHandlersByNameInViewState()
		{
			// The events class is built through a non-public two-argument constructor, here given
			// null and true.
			Func<WebCalendarViewClientEvents> create = () => (WebCalendarViewClientEvents)Activator.CreateInstance(typeof(WebCalendarViewClientEvents),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null, true }, null);
			WebCalendarViewClientEvents events = create();
			events.Initialize = "a"; events.Navigate = "b"; events.RenderDay = "c"; events.Click = "d";
			events.DblClick = "e"; events.MouseDown = "f"; events.MouseUp = "g";

			WebCalendarViewClientEvents loaded = create();
			((IStateManager)loaded).LoadViewState(((IStateManager)events).SaveViewState());
			Assert.Equal("a b c d e f g", string.Join(" ", loaded.Initialize, loaded.Navigate, loaded.RenderDay, loaded.Click, loaded.DblClick, loaded.MouseDown, loaded.MouseUp));
			// An unset handler reads as an empty string, not null.
			Assert.Equal("", create().RenderDay);

			// GetClientEventNameList is non-public and is invoked by reflection; it gives
			// lowercase names in the order the properties are set above.
			string[] names = (string[])typeof(WebCalendarViewClientEvents).GetMethod("GetClientEventNameList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(events, null);
			Assert.Equal(new[] { "initialize", "navigate", "renderday", "click", "dblclick", "mousedown", "mouseup" }, names);
		}
	}
}
