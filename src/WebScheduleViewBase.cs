/*
 * Supplies the base that the schedule views share: it finds the WebScheduleInfo by ID in its
 * naming container, keeps its options in view state through GetValue and SetValue, and turns
 * appointments into text. Before rendering, OnPreRender lets the subclass fill the schedule's
 * shared FrameInterval and fetches the reminder image URL. InitTimePattern must also have run
 * before FormatAppointment, since both feed its tag replacement. On postback, a date posted under
 * the control's key is parsed and stored as the schedule's active day. DayOrientedScheduleView
 * adds the caption header options, and the renderer and render-context classes carry the view to
 * the drawing code.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebSchedule
{
	public enum NavigationAnimation { None }

	public enum TimeDisplayFormat { Default }

	/// <summary>
	/// The base of the schedule views: the schedule they show, their formats, and the active day posted
	/// back by the client.
	/// </summary>
	public abstract class WebScheduleViewBase : SmartWebControl, IPostBackDataHandler
	{
		protected const string AppointmentFormatStringId			= "AppointmentFormatString";
		protected const string AppointmentTooltipFormatStringId		= "AppointmentTooltipFormatString";
		/// <summary>
		/// With the en-US short time pattern h:mm tt, a 90-minute appointment starting at 9:00
		/// local time with subject Review and location Room 1 gives "9:00 am - 10:30 am Review
		/// (Room 1)".
		/// </summary>
		protected const string DefaultAppointmentTooltipFormatString	= "<START_TIME> - <END_TIME> <SUBJECT> (<LOCATION>)";

		/// <summary>
		/// Set by InitTimePattern and read by FormatTime; until then it is null, and
		/// DateTime.ToString then falls back to the general format.
		/// </summary>
		internal string		timePattern;
		internal bool		timePatternToLower;
		/// <summary>
		/// Set only in SetupFixedImageNames during pre-render, so the REMINDER_IMAGE tag needs
		/// formatting to happen after OnPreRender.
		/// </summary>
		internal string		reminderImageUrl;

		public string WebScheduleInfoID
		{
			get { return this.GetValue("WebScheduleInfoID", ""); }
			set { this.SetValue("WebScheduleInfoID", value); }
		}

		public WebScheduleInfo WebScheduleInfo
		{
			// Looked up on every access, not cached; null when no control with that ID sits in the
			// same naming container or when it is not a WebScheduleInfo.
			get { return this.NamingContainer.FindControl(this.WebScheduleInfoID) as WebScheduleInfo; }
		}

		public NavigationAnimation NavigationAnimation
		{
			get { return this.GetValue("NavigationAnimation", NavigationAnimation.None); }
			set { this.SetValue("NavigationAnimation", value); }
		}

		public bool Section508Compliant
		{
			get { return this.GetValue("Section508Compliant", false); }
			set { this.SetValue("Section508Compliant", value); }
		}

		public bool EnableKeyboardNavigation
		{
			get { return this.GetValue("EnableKeyboardNavigation", false); }
			set { this.SetValue("EnableKeyboardNavigation", value); }
		}

		public string TimeLabelFormatString
		{
			get { return this.GetValue("TimeLabelFormatString", ""); }
			set { this.SetValue("TimeLabelFormatString", value); }
		}

		public string DayHeaderFormatString
		{
			get { return this.GetValue("DayHeaderFormatString", ""); }
			set { this.SetValue("DayHeaderFormatString", value); }
		}

		public bool EnableAutoActivityDialogResolved
		{
			get { return this.WebScheduleInfo.EnableAutoActivityDialog; }
		}

		public CultureInfo CultureInfoResolved
		{
			// The current thread's culture, so every format here follows the culture the request
			// runs under.
			get { return CultureInfo.CurrentCulture; }
		}

		/// <summary>The culture's short time; lower case where it shows AM/PM.</summary>
		internal void InitTimePattern(TimeDisplayFormat format)
		{
			this.timePattern = this.CultureInfoResolved.DateTimeFormat.ShortTimePattern;
			// A t in the pattern, as in h:mm tt, is the AM/PM designator; FormatTime then
			// lowercases the whole time, giving 9:00 am.
			this.timePatternToLower = this.timePattern.Contains("t");
		}

		protected abstract bool SetFrameInterval(FrameInterval frameInterval);

		internal void SetupFixedImageNames()
		{
			this.reminderImageUrl = this.Page.ClientScript.GetWebResourceUrl(typeof(WebScheduleViewBase),
				"Infragistics.WebUI.WebSchedule.Images.reminder.gif");
		}

		protected override void OnPreRender(EventArgs e)
		{
			// The subclass fills the FrameInterval shared through the schedule before the base
			// pre-render runs; its bool result is not used.
			this.SetFrameInterval(this.WebScheduleInfo.FrameInterval);
			this.SetupFixedImageNames();
			base.OnPreRender(e);
		}

		/// <summary>
		/// The text of an appointment: each tag of the format string is replaced by its value; tags with
		/// no data here show nothing.
		/// </summary>
		internal string FormatAppointment(string format, Appointment appointment)
		{
			// Start is the UTC start moved into the server's local zone, and end adds the duration
			// to that local start, so 23:30 plus one hour ends at 0:30 the next day.
			DateTime start = this.WebScheduleInfo.ConvertUtcToTimeZoneTime(appointment.StartDateTimeUtc).Value;
			DateTime end = start + appointment.Duration;
			// Only upper-case letters, digits and underscores form a tag: <start_time> stays as
			// written, and an unknown tag such as <ROOM> becomes empty.
			return Regex.Replace(format, "<([A-Z_0-9]+)>", delegate(Match tag)
			{
				switch (tag.Groups[1].Value)
				{
					case "START_DATE_TIME":	return start.ToString("d", this.CultureInfoResolved) + " " + this.FormatTime(start);
					case "END_DATE_TIME":	return end.ToString("d", this.CultureInfoResolved) + " " + this.FormatTime(end);
					case "START_TIME":		return this.FormatTime(start);
					case "END_TIME":		return this.FormatTime(end);
					// Subject and location are HTML-encoded and the reminder tag yields an img
					// element, so the whole result is HTML.
					case "SUBJECT":			return HttpUtility.HtmlEncode(appointment.Subject);
					case "LOCATION":		return HttpUtility.HtmlEncode(appointment.Location);
					case "WEEK_DAY":		return start.ToString("dddd", this.CultureInfoResolved);
					case "REMINDER_IMAGE":	return appointment.EnableReminder ? "<img src=\"" + HttpUtility.HtmlAttributeEncode(this.reminderImageUrl) + "\" alt=\"\" />" : "";
					default:				return "";
				}
			});
		}

		private string FormatTime(DateTime time)
		{
			string text = time.ToString(this.timePattern, this.CultureInfoResolved);
			return this.timePatternToLower ? text.ToLower() : text;
		}

		/// <summary>A local date that the client posts in the control's field becomes the active day.</summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			DateTime day;
			// Only exact yyyy-MM-dd in the invariant culture is accepted, the form RenderDay
			// writes as data-date. The parsed day has unspecified kind, so ToUniversalTime treats
			// it as server-local: midnight in a zone two hours ahead of UTC becomes 22:00 UTC the
			// day before. A missing or malformed value leaves the active day as it was.
			if (DateTime.TryParseExact(postCollection[postDataKey], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
				this.WebScheduleInfo.ActiveDayUtc = new SmartDate(day.ToUniversalTime());
			// Returning false means ASP.NET never calls RaisePostDataChangedEvent for this
			// control.
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent() { }
	}

	public abstract class DayOrientedScheduleView : WebScheduleViewBase
	{
		public bool CaptionHeaderVisible
		{
			get { return this.GetValue("CaptionHeaderVisible", true); }
			set { this.SetValue("CaptionHeaderVisible", value); }
		}

		/// <summary>The style of the caption header, kept as a sub-object so it takes part in view state.</summary>
		public Style CaptionHeaderStyle
		{
			get
			{
				// Created on first read and stored as a sub-object under the property's own name,
				// so later reads return the same instance with its settings.
				Style captionHeaderStyle = this.GetSubObject("CaptionHeaderStyle") as Style;
				if (captionHeaderStyle == null)
				{
					captionHeaderStyle = new Style();
					this.InitializeStyle("CaptionHeaderStyle", captionHeaderStyle);
					this.SetSubObject("CaptionHeaderStyle", captionHeaderStyle);
				}
				return captionHeaderStyle;
			}
		}
	}

	internal class DayOrientedScheduleViewRenderer : SmartRenderer
	{
		protected DayOrientedScheduleView view;

		public DayOrientedScheduleViewRenderer(DayOrientedScheduleView view, WebAgent webAgent) : base(view, webAgent)
		{
			this.view = view;
		}
	}

	internal class RenderContextBase
	{
		public WebScheduleViewBase View { get; set; }

		public SmartRenderer Renderer { get; set; }
	}
}
