using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;

[assembly: WebResource("Infragistics.WebUI.WebSchedule.js.ig_webweekview.js", "text/javascript")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webweekview.css", "text/css")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.reminder.gif", "image/gif")]

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// The schedule that the views show: the active day, the first day of the week and the activities.
	/// </summary>
	public class WebScheduleInfo : Control
	{
		internal static int _scriptManagerCountrolCount;

		private FrameInterval frameInterval = new FrameInterval();
		private ArrayList activities = new ArrayList();

		/// <summary>The active day, kept in view state; today unless set.</summary>
		public SmartDate ActiveDayUtc
		{
			get
			{
				object day = this.ViewState["ActiveDayUtc"];
				return day == null ? this.UtcToday : new SmartDate((DateTime)day);
			}
			set { this.ViewState["ActiveDayUtc"] = value.Value; }
		}

		public FirstDayOfWeek FirstDayOfWeek
		{
			get
			{
				object day = this.ViewState["FirstDayOfWeek"];
				return day == null ? FirstDayOfWeek.Default : (FirstDayOfWeek)day;
			}
			set { this.ViewState["FirstDayOfWeek"] = value; }
		}

		public DayOfWeek FirstDayOfWeekResolved
		{
			get { return CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek; }
		}

		public FrameInterval FrameInterval
		{
			get { return this.frameInterval; }
		}

		/// <summary>The appointments to show; the page adds them on each request.</summary>
		public ArrayList Activities
		{
			get { return this.activities; }
		}

		public bool EnableAutoActivityDialog
		{
			get { return false; }
		}

		public SmartDate UtcToday
		{
			get { return new SmartDate(DateTime.UtcNow.Date); }
		}

		/// <summary>The time in the server's local zone.</summary>
		public SmartDate ConvertUtcToTimeZoneTime(SmartDate utc)
		{
			return new SmartDate(DateTime.SpecifyKind(utc.Value, DateTimeKind.Utc).ToLocalTime());
		}

		/// <summary>The culture's long date pattern without the year and the separator beside it.</summary>
		public static string LongDatePatternWithNoYear(CultureInfo culture)
		{
			return Regex.Replace(culture.DateTimeFormat.LongDatePattern, @"[^\w']*y+$|y+[^\w']*", "");
		}

		/// <summary>Writes the script into the writer, or registers it among the page's startup scripts.</summary>
		public void RegisterScriptBlock(string script, bool startup, HtmlTextWriter writer)
		{
			if (startup)
				this.Page.ClientScript.RegisterStartupScript(typeof(WebScheduleInfo), script, script, true);
			else
				writer.Write("<script type=\"text/javascript\">" + script + "</script>");
		}
	}

	public class Appointment
	{
		public string Subject { get; set; } = "";
		public string Location { get; set; } = "";
		public SmartDate StartDateTimeUtc { get; set; }
		public TimeSpan Duration { get; set; }
		public bool EnableReminder { get; set; }
	}

	/// <summary>The dates that a view keeps at hand; the UTC names are the same two values.</summary>
	public class FrameInterval
	{
		public SmartDate StartDate { get; set; }
		public SmartDate EndDate { get; set; }

		public SmartDate StartDateUTC
		{
			get { return this.StartDate; }
			set { this.StartDate = value; }
		}

		public SmartDate EndDateUTC
		{
			get { return this.EndDate; }
			set { this.EndDate = value; }
		}
	}
}
