using System;
using System.Collections;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Builds the per-render state for one week view: the first date of the shown week, the day
	/// header format, the active day and the row height set later by the renderer.
	/// </summary>
	internal class WeekViewRenderContext: RenderContextBase, System.Collections.IComparer
	{
		internal SmartDate		firstDate;
		internal string			dayFormat;
		internal DateTime		activeDay;

		private	bool			section508Compliant;

		internal int			rowHeight;
		internal int			designTimeRow = -1;
				
		internal bool			isWeekend;
		

		#region constructor
		internal WeekViewRenderContext(WebWeekView view, WebWeekViewRenderer renderer)
		{
			this.View		= view;
			this.Renderer	= renderer;
 
			this.activeDay = 
				view.WebScheduleInfo.ConvertUtcToTimeZoneTime(view.WebScheduleInfo.ActiveDayUtc).Value.Date;

			// Day numbers follow DayOfWeek, Sunday 0 to Saturday 6; FirstDayOfWeek.Default (7) is
			// resolved through FirstDayOfWeekResolved, and Sunday is turned into Monday.
			double	firstDay = (int)view.WebScheduleInfo.FirstDayOfWeek;
			double	day = (int)activeDay.DayOfWeek;
			
			if (firstDay == (int)FirstDayOfWeek.Default)
				firstDay = (int)view.WebScheduleInfo.FirstDayOfWeekResolved;

			if (firstDay == (int)DayOfWeek.Sunday)
				firstDay = (int)DayOfWeek.Monday;

			firstDate = new SmartDate(activeDay);

			// Steps back to the start of the week. Example: firstDay 1 and a Wednesday (3) go back
			// 2 days; a Sunday (0) goes back 7 - (1 - 0) = 6 days to the Monday before.
			if (day > firstDay)
				firstDate = firstDate.AddDays(-(day - firstDay));
			else if (day < firstDay)
				firstDate = firstDate.AddDays(-(7 - (firstDay - day)));

			// In design mode, when the active day is today, it is moved so it never falls on the
			// same day as the week's first date.
			if (this.View.IsDesignMode)
			{
				if (this.activeDay == this.firstDate.Value)
				{
					//special handling since to avoid start day of week and alternate start day from getting the same day
					if (this.activeDay == view.WebScheduleInfo.UtcToday.Value.Date)
						this.activeDay  = this.firstDate.AddDays(1).Value;
				}
				else
				{
					//special handling since design active day starts today
					if (this.activeDay == view.WebScheduleInfo.UtcToday.Value.Date)
						this.activeDay = this.firstDate.Value;
				}
			}

			// The view's time pattern is reset on every render so a format string changed since
			// the last render takes effect; an empty one falls back to the default pattern.
			view.timePatternToLower = false;
			view.timePattern = view.TimeLabelFormatString;

			if (view.timePattern.Length == 0)
				view.InitTimePattern(TimeDisplayFormat.Default);

			this.dayFormat = view.DayHeaderFormatString;

			if (this.dayFormat.Length == 0)
				dayFormat = WebScheduleInfo.LongDatePatternWithNoYear(view.CultureInfoResolved);

			section508Compliant	= view.Section508Compliant;
		}
		#endregion constructor


		public	SmartDate		FirstDate	
		{
			get {return this.firstDate;}
		}


		public WebWeekView View
		{
			get { return base.View as WebWeekView; }
			set { base.View = value; }
		}

		internal WebWeekViewRenderer Renderer
		{
			get { return base.Renderer as WebWeekViewRenderer; }
			set { base.Renderer = value; }
		}

		/// <summary>
		/// Compares two DateTime values by whole minutes: ticks / 1000 / 60 would give minutes only
		/// at 10,000 ticks per millisecond, so each step here is 6 ms.
		/// </summary>
		int System.Collections.IComparer.Compare(object x, object y)
        {
			return Math.Sign((((DateTime)x).Ticks - ((DateTime)y).Ticks)/1000/60);
        }

		internal bool Section508Compliant
		{
			get	{ return this.section508Compliant; }
		}


	}
}
