/*
 * Produces the week view's HTML and the list of properties written to its client-side script.
 * InitializeStyles resolves the day-area style, lets the base add its styles, registers the
 * caption-header and day-area styles, then closes the style context. RenderContents builds a
 * render context and frame, writes the outer width and height, works out a per-row height from a
 * pixel height, and then renders the frame. WebWeekView's callback Render reaches InitializeStyles
 * through initStyles before it calls RenderContents.
 */
using System;
using System.Collections;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.WebControls;

using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebSchedule
{
	internal class WebWeekViewRenderer : DayOrientedScheduleViewRenderer
	{
		private	const	int		DefaultHeight				=	350;
		private	const	int		DefaultWidth				=	550;

		
		internal const int DefaultCaptionHeight				= 26;
		internal const int DefaultHeaderHeight				= 18;

	
		private WebWeekView View
		{
			get { return this.view as WebWeekView; }
		}

		public WebWeekViewRenderer(WebWeekView view, WebAgent webAgent): base(view, webAgent)
		{
			if (this.view == null)
				this.view = view;
		}
        	
		protected override void InitializeStyles(WebAgent webAgent)
		{
			// Each call starts from an empty context, so calling again through initStyles does not
			// register the styles twice.
			styleContext.Clear();

			// Here initStyles() method of the style context will never be called 
			// because this method gets only called from within the StyleContext.initStyles()
			// method So after changing any style properties at run time, the client will not be 
			// notified 
			//
			if ( webAgent.EnableAppStylingResolved )
				webAgent.InitializeStyleRole( View.WeekViewDayAreaStyle, StyleUtils.Role.DAY_AREA );
			else
				webAgent.InitializeStyle( View.WeekViewDayAreaStyle, StyleUtils.Section.DAY_AREA );

			base.InitializeStyles(webAgent);

			styleContext.AddStyle(typeof(WebWeekViewCaptionHeader), "WeekCaptionHeader", View.CaptionHeaderStyle);
			styleContext.AddStyle(typeof(WebWeekViewDayArea), "DayArea", View.WeekViewDayAreaStyle);		

			styleContext.Close();
		}
     
		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			// These values are appended before the base call adds its own, so they lead the list
			// in this fixed order.
			propertyList.Add(View.CaptionHeaderVisible);
			propertyList.Add(View.EnableAutoActivityDialogResolved);
			propertyList.Add(View.WebScheduleInfo.ClientID);
			propertyList.Add(View.ControlStyle);
			propertyList.Add(View.CaptionHeaderStyle);
			propertyList.Add(View.WeekViewDayAreaStyle);
			propertyList.Add((int)View.NavigationAnimation);
			propertyList.Add(View.Section508Compliant);
            propertyList.Add(View.EnableKeyboardNavigation);
			
			base.RenderControlProperties(propertyList, buffer);
		}
        
		public override void RenderContents( HtmlTextWriter writer )
		{			
			WeekViewRenderContext	renderContext = 
				new WeekViewRenderContext(View, this);			

			WebWeekViewFrame frame = 
				new WebWeekViewFrame(renderContext, null);			
	            
			Unit width = View.Width;

			if (width.IsEmpty)
				width = Unit.Pixel(DefaultWidth);
			
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, width.ToString());

			Unit height = View.Height;

			// A height that is not in pixels is kept only for IE clients; other clients fall back
			// to 350 px. A kept non-pixel height gives rowHeight 0, which skips the row sizing
			// below.
			if (height.IsEmpty || (UnitType.Pixel.Equals(height.Type) == false && false == View.Client.IsIE)) 
				height = Unit.Pixel(DefaultHeight);

			renderContext.rowHeight = UnitType.Pixel.Equals(height.Type) ? (int)height.Value :0;

			if ( renderContext.rowHeight > 0)
			{
				if (View.CaptionHeaderVisible)
					renderContext.rowHeight -= DefaultCaptionHeight;

				// Example: 350 px with the caption shown gives 350 - 26 = 324, and 324 / 3 = 108
				// px per row.
				renderContext.rowHeight = renderContext.rowHeight / 3;

				int minimumRowHeight = DefaultHeaderHeight+5+21;	// 5 - top inner border, 21 defaul appointment height

				// Example: 100 px with the caption shown gives 74 / 3 = 24, which is below 44. The
				// row height is raised to 44 and the height to 44 * 3 + 26 = 158 px.
				if (renderContext.rowHeight < minimumRowHeight)
				{
					renderContext.rowHeight = minimumRowHeight;
					height = Unit.Pixel((minimumRowHeight*3)+(View.CaptionHeaderVisible? DefaultCaptionHeight:0));
				}
			}

			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, height.ToString());	
			
			RenderStyle(writer, View.ControlStyle as Infragistics.WebUI.Shared.Style);

			frame.Render (writer);
		}

		/// <summary>
		/// This lets WebWeekView.Render rebuild the styles for the Navigate, ActiveDaySync and
		/// ActivityUpdate callbacks before it renders the contents.
		/// </summary>
		internal void initStyles(WebAgent webAgent)
		{
			InitializeStyles(webAgent);
		}
	}
}
