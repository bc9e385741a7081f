/*
 * Writes the week view as nested HTML tables. WebWeekViewFrame opens the outer table, and the
 * caption header, when visible, and the day area each write their rows into it; all read the same
 * WeekViewRenderContext for the first date, active day, row height, day format and options. The
 * day area sorts the schedule's appointments once, lays the seven days out in three rows and scans
 * the appointments for each day. Around the weekend cell it sets the context's isWeekend flag,
 * which RenderDay reads to halve the height.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// The week view's table: the caption row, when it is visible, above the day area. Each part takes
	/// the style that the renderer's style context keeps for its type.
	/// </summary>
	internal class WebWeekViewFrame
	{
		protected WeekViewRenderContext	context;
		protected WebWeekViewFrame		parent;

		internal WebWeekViewFrame(WeekViewRenderContext context, WebWeekViewFrame parent)
		{
			this.context	= context;
			this.parent		= parent;
		}

		internal virtual void Render(HtmlTextWriter writer)
		{
			// The table stays open while the child frames write their rows and is closed below, so
			// every child must close each tag it opens.
			this.RenderBeginTable(writer, "Week view");

			if (this.context.View.CaptionHeaderVisible)
				new WebWeekViewCaptionHeader(this.context, this).Render(writer);

			new WebWeekViewDayArea(this.context, this).Render(writer);

			writer.RenderEndTag();
		}

		protected void RenderBeginTable(HtmlTextWriter writer, string summary)
		{
			// These attributes wait on the writer and go onto the table that RenderBeginTag opens
			// next, together with any attribute a caller added just before this call.
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");

			if (this.context.Section508Compliant)
				writer.AddAttribute("summary", summary);

			writer.RenderBeginTag(HtmlTextWriterTag.Table);
		}

		protected void RenderStyle(HtmlTextWriter writer)
		{
			// GetType gives the runtime class, so the caption header and the day area each look up
			// their own style entry rather than the base frame's.
			this.context.Renderer.RenderStyle(writer, this.context.Renderer.styleContext.GetStyle(this.GetType()));
		}
	}

	/// <summary>The caption row: the week's first and last date between the previous and next buttons.</summary>
	internal class WebWeekViewCaptionHeader : WebWeekViewFrame
	{
		internal WebWeekViewCaptionHeader(WeekViewRenderContext context, WebWeekViewFrame parent) : base(context, parent) { }

		internal override void Render(HtmlTextWriter writer)
		{
			CultureInfo culture = this.context.View.CultureInfoResolved;

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The row is already open, so the style and the height added next go onto the cell,
			// not the row.
			this.RenderStyle(writer);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, WebWeekViewRenderer.DefaultCaptionHeight + "px");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			this.RenderButton(writer, "Prev", "&lt;", "Previous week");
			// The range spans seven days, FirstDate through FirstDate plus six, both in the
			// culture's short date format; the whole text is encoded.
			writer.Write(HttpUtility.HtmlEncode(this.context.FirstDate.Value.ToString("d", culture) + " - " +
				this.context.FirstDate.AddDays(6).Value.ToString("d", culture)));
			this.RenderButton(writer, "Next", "&gt;", "Next week");

			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private void RenderButton(HtmlTextWriter writer, string navigation, string text, string title)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			// Prev or Next in data-nav is what tells the two buttons apart in the markup.
			writer.AddAttribute("data-nav", navigation);

			if (this.context.Section508Compliant)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, title);

			writer.RenderBeginTag(HtmlTextWriterTag.Button);
			// The text is written unencoded, so the entity &lt; shows as <.
			writer.Write(text);
			writer.RenderEndTag();
		}
	}

	/// <summary>
	/// Three rows of two columns: days 1-3 on the left, 4-5 on the right, days 6 and 7 sharing the last cell.
	/// </summary>
	internal class WebWeekViewDayArea : WebWeekViewFrame
	{
		/// <summary>
		/// Parallel to items: starts[i] is the local start of items[i].
		/// </summary>
		private DateTime[]		starts;
		private Appointment[]	items;

		internal WebWeekViewDayArea(WeekViewRenderContext context, WebWeekViewFrame parent) : base(context, parent) { }

		internal override void Render(HtmlTextWriter writer)
		{
			WebScheduleInfo info = this.context.View.WebScheduleInfo;

			// The appointments in start order, by local start.
			this.items	= (Appointment[])info.Activities.ToArray(typeof(Appointment));
			// The ToArray call above throws unless every entry of Activities is an Appointment.
			this.starts	= new DateTime[this.items.Length];
			for (int i = 0; i < this.items.Length; i++)
				this.starts[i] = info.ConvertUtcToTimeZoneTime(this.items[i].StartDateTimeUtc).Value;
			// Sorts starts and items together, comparing starts through the context as IComparer,
			// so the pairs stay aligned and RenderDay lists each day's appointments in that order.
			Array.Sort(this.starts, this.items, this.context);

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The style goes on the cell since the row is already open; the width added next waits
			// for the inner table.
			this.RenderStyle(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			this.RenderBeginTable(writer, "Days of the week");

			// Row 0 pairs day 0 with day 3, row 1 pairs day 1 with day 4, and row 2 pairs day 2
			// with a cell that stacks days 5 and 6.
			for (int row = 0; row < 3; row++)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				this.RenderDay(writer, row);

				if (row < 2)
					this.RenderDay(writer, row + 3);
				else
				{
					// Set only while the two weekend days render, so RenderDay halves their
					// height: a row height of 121 gives each 60 by integer division.
					this.context.isWeekend = true;
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
					this.RenderBeginTable(writer, "Weekend");
					for (int day = 5; day < 7; day++)
					{
						writer.RenderBeginTag(HtmlTextWriterTag.Tr);
						this.RenderDay(writer, day);
						writer.RenderEndTag();
					}
					writer.RenderEndTag();
					writer.RenderEndTag();
					// Reset so that no later day is halved.
					this.context.isWeekend = false;
				}

				writer.RenderEndTag();
			}

			// Closes the inner days table, the cell and the row of the outer table.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>A day's cell: its header, then its appointments; the active day is marked.</summary>
		private void RenderDay(HtmlTextWriter writer, int index)
		{
			WebWeekView	view	= this.context.View;
			// An index from 0 to 6 counts days from FirstDate.
			DateTime	date	= this.context.FirstDate.AddDays(index).Value;
			int			height	= this.context.isWeekend ? this.context.rowHeight / 2 : this.context.rowHeight;

			// Written in the invariant yyyy-MM-dd form that LoadPostData parses back.
			writer.AddAttribute("data-date", date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			// Exact DateTime equality, so the mark appears only when activeDay and the computed
			// date also share the same time of day.
			writer.AddAttribute(HtmlTextWriterAttribute.Class, date == this.context.activeDay ? "igwv_Day igwv_ActiveDay" : "igwv_Day");
			// A height of zero, as when a weekend row height of 1 halves to 0, leaves the cell
			// without a height style.
			if (height > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, height + "px");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute(HtmlTextWriterAttribute.Class, "igwv_DayHeader");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.Write(HttpUtility.HtmlEncode(date.ToString(this.context.dayFormat, view.CultureInfoResolved)));
			writer.RenderEndTag();

			for (int i = 0; i < this.items.Length; i++)
			{
				// Every day scans all appointments in their sorted order, so each day lists its
				// own by start; a date with a time of day other than midnight matches none.
				if (this.starts[i].Date != date)
					continue;

				writer.AddAttribute(HtmlTextWriterAttribute.Class, "igwv_Appointment");
				// Decoded because FormatAppointment encodes subject and location, while the writer
				// encodes the title attribute itself.
				writer.AddAttribute(HtmlTextWriterAttribute.Title,
					HttpUtility.HtmlDecode(view.FormatAppointment(view.AppointmentTooltipFormatString, this.items[i])));
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				// Written raw, since the formatted text is already HTML with encoded values and
				// possibly the reminder image.
				writer.Write(view.FormatAppointment(view.AppointmentFormatString, this.items[i]));
				writer.RenderEndTag();
			}

			writer.RenderEndTag();
		}
	}
}
