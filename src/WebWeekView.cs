using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Security.Permissions;
using System.IO;
using System.Drawing.Design;
using System.Resources;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;

using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebSchedule
{
	[Designer("Infragistics.WebUI.WebSchedule.Design.WebWeekViewDesigner,Pelvalio.WebUI.WebSchedule.v7.1.Design, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]	
	[ParseChildren(true)]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("WebWeekView")]
	[ToolboxData("<{0}:WebWeekView runat='server'></{0}:WebWeekView>")]	
	[DefaultEvent("")]
	[DefaultProperty("WebScheduleInfoID")]
    public class WebWeekView : DayOrientedScheduleView, ISmartCallbackRender
	{		

		// Default values of some week view properties
		private const string DefaultJavaScriptFileName			= "";
		private const string DefaultStyleSheetFileName			= "";
		private const string FirstVisibleDayId					= "FirstVisibleDay";
		private const string DefaultAppointmentFormatString		= "<START_DATE_TIME> - <END_DATE_TIME>&nbsp;<REMINDER_IMAGE>&nbsp;<RECURRENCE_IMAGE>&nbsp;<VARIANCE_IMAGE>&nbsp;<SUBJECT> (<LOCATION>)";	
		
		private	const	string	WeekViewFrameStyleId		= "WeekViewFrame";
		private	const	string	WeekViewDayAreaStyleId		= "DayArea";
	
		/// <summary>
		/// Sets the script register key, the script and style sheet defaults and the embedded
		/// script resource that the base control uses to emit client files.
		/// </summary>
		public WebWeekView()
		{
			this.clientScriptRegisterKey	= "ig_webweekview";
			this.defaultJavaScriptFileName	= DefaultJavaScriptFileName;
			this.defaultStyleSheetFileName	= DefaultStyleSheetFileName;
			this.styleInfoName				= Infragistics.WebUI.Shared.AppStyling.StyleInfoNames.WebWeekView;
			this.javaScriptFile				= "ig_webweekview.js";
			this.resourceJavaScript			= "Infragistics.WebUI.WebSchedule.js.ig_webweekview.js";
		}

		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			Style controlStyle = new Style(this.IsTrackingViewState);

			InitializeStyle(WeekViewFrameStyleId, controlStyle);

			return controlStyle;
		}

		/// <summary>
		/// Recreates the day area style by id when sub-object state is restored, and defers every
		/// other id to the base class.
		/// </summary>
		protected override IStateManager CreateSubObject(string id)
		{
			if ( id == WeekViewDayAreaStyleId )
				return this.WeekViewDayAreaStyle;

			return base.CreateSubObject(id);
		}


        /// <summary>
        /// Week navigation is taken from the start of the postback argument, "Next" or "Prev",
        /// before the base handler runs, so the base sees the new active day.
        /// </summary>
        protected override void OnRaisePostBackEvent(string eventArgument)
        {
            if (eventArgument.StartsWith("Next"))
                this.MoveNextWeek();
            else if (eventArgument.StartsWith("Prev"))
                this.MovePrevWeek();

            base.OnRaisePostBackEvent(eventArgument);
        }

        #region CreateRenderer
		protected override Infragistics.WebUI.WebControls.SmartRenderer CreateRenderer()
		{

			return new WebWeekViewRenderer(this, this.WebAgent);
		}
        #endregion //CreateRenderer

        #region OnPreRender
		protected override void OnPreRender(EventArgs e)
		{
			// Counts this control among the controls the schedule info serves, before the renderer
			// is made and the base pre-render runs.
			WebScheduleInfo._scriptManagerCountrolCount++;
			this.EnsureRenderer();

			base.OnPreRender(e);
		}
        #endregion //OnPreRender

        #region RenderContents
        /// <summary>
        /// At run time the markup is followed by the control script block and the post data field;
        /// design mode renders the markup only.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            this.EnsureRenderer();

            if (this.renderer != null)
            {
                if (!this.IsDesignMode)
                {
                    renderer.RenderContents(writer);
                    this.WebScheduleInfo.RegisterScriptBlock(renderer.RenderControlScript("WebWeekView").ToString(), false, writer);

                    renderer.RenderPostDataField(writer);
                }
                else
                {
                    renderer.RenderContents(writer);
                }
            }
        }
        #endregion //RenderContents

        #region InitializeStyles
		protected override void InitializeStyles()
		{
			// The day area style gets its design defaults here only in the designer with app
			// styling off.
			if ( false == this.WebAgent.EnableAppStylingResolved && this.WebAgent.IsDesignMode )
			{
				InitializeStyle(WeekViewDayAreaStyleId, this.WeekViewDayAreaStyle);
			}

			base.InitializeStyles();
		}
        #endregion //InitializeStyles	


		#region StyleSheetFileName
		[DefaultValue(DefaultStyleSheetFileName)]
		public override string StyleSheetFileName
		{
			get
			{
				// A null base value is reported as the default so the designer compares it against
				// DefaultValue.
				string styleSheetFileName = base.StyleSheetFileName;
				if (styleSheetFileName == null)
				{
					styleSheetFileName = DefaultStyleSheetFileName;
				}

				return styleSheetFileName;
			}

			set
			{
				base.StyleSheetFileName = value;
			}
		}
		#endregion StyleSheetFileName

		#region JavaScriptFileName
		[DefaultValue(DefaultJavaScriptFileName)]
		public override string JavaScriptFileName
		{
			get
			{
				return base.JavaScriptFileName;
			}

			set
			{
				base.JavaScriptFileName = value;
			}
		}
		#endregion JavaScriptFileName




		#region WeekViewDayAreaStyle
		
		/// <summary>
		/// Specifies the style for the week view day area.
		/// </summary>
		[LocalizedDescription("LC_WebWeekView_P_WeekViewDayAreaStyle")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Style WeekViewDayAreaStyle
		{
			get
			{
				// Created on first access and stored as a sub-object so it takes part in view
				// state.
				Style WeekViewDayAreaStyle = this.GetSubObject(WeekViewDayAreaStyleId) as Style;
				if (WeekViewDayAreaStyle == null)
				{
					WeekViewDayAreaStyle = new Style();

					this.InitializeStyle(WeekViewDayAreaStyleId, WeekViewDayAreaStyle);

					this.SetSubObject(WeekViewDayAreaStyleId, WeekViewDayAreaStyle);
				}

				return WeekViewDayAreaStyle;
			}
		}

		/// <summary>
		/// Returns true if the style has something to persist.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWeekViewDayAreaStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WeekViewDayAreaStyleId ) as Style );
		}

		/// <summary>
		/// Resets the WeekViewDayAreaStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWeekViewDayAreaStyle()
		{
			object style = this.GetSubObject( WeekViewDayAreaStyleId );
			if ( null != style && style is Style )
			{
				((Style)style).Reset();

				// Notify designer to update UI.
				// 
				this.UpdateDesigner( WeekViewDayAreaStyleId );
			}
		}

		#endregion WeekViewDayAreaStyle

		protected override string ControlPrefix
		{
			get { return "igwv_"; }
		}

        #region ClientEvents

		/// <summary>
		/// Returns a collection of events that are hooked up to javascript functions.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LC_WebDayView_P_ClientEvents")]
		[LocalizedCategory("LC_Behavior")]
		public WebWeekViewClientEvents ClientEvents
		{
			get
			{
				WebWeekViewClientEvents clientEvents = this.GetSubObject("ClientEvents") as WebWeekViewClientEvents;
				if (clientEvents == null)
				{
					clientEvents = new WebWeekViewClientEvents(this, this.IsTrackingViewState);
					this.SetSubObject("ClientEvents", clientEvents);
				}
				return clientEvents;
			}
		}
        #endregion //ClientEvents

        #region AppointmentFormatString
		/// <summary>
		/// Format string for appointment text
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The format string could specify text and/or any of the following variables:
		/// <i>&lt;START_DATE_TIME> &lt;END_DATE_TIME> &lt;START_TIME> &lt;END_TIME> </i>
		/// <i>
		/// &lt;SUBJECT> &lt;LOCATION> &lt;TEMPLATE> &lt;REMINDER_IMAGE> &lt;RECURRENCE_IMAGE> &lt;VARIANCE_IMAGE>
		/// &lt;CUSTOM_FIELD_1> ... &lt;CUSTOM_FIELD_4> &lt;URL_1> ... &lt;URL_4>
		/// </i>
		/// </p>
		/// <p class="body">
		/// The following tags are for use in message details:
		/// <i>&lt;MESSAGE_DETAIL> &lt;MESSAGE_TYPE> &lt;SENDER> &lt;SEND_DATE_TIME></i>
		/// </p>
		/// <p class="body">
		/// The following tags are allowed only in WebWeekView and WebDayView: <i>&lt;WEEK_DAY></i>
		/// </p>
		/// <p class="body">
		/// <i>Note:</i> if &lt;TEMPLATE> tag is used then it must be the first tag in the string.
		/// Also, any other tags except for recurrence and variance image tags must not be used together
		/// with the template tag.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LC_WebScheduleView_P_AppointmentFormatString")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultAppointmentFormatString)]
		public string AppointmentFormatString
		{
			get	{ return this.GetValue(AppointmentFormatStringId, DefaultAppointmentFormatString); }
			set	{ this.SetValue(AppointmentFormatStringId, value); }
		}
        #endregion //AppointmentFormatString

        #region AppointmentTooltipFormatString
        /// <summary>
        /// Specifies the tooltip format string for appointments
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The format string could specify text and/or any of the following variables:
        /// <i>&lt;START_DATE_TIME> &lt;END_DATE_TIME> &lt;START_TIME> &lt;END_TIME> </i>
        /// <i>
        /// &lt;SUBJECT> &lt;LOCATION> &lt;TEMPLATE> &lt;REMINDER_IMAGE> &lt;RECURRENCE_IMAGE> &lt;VARIANCE_IMAGE>
        /// &lt;CUSTOM_FIELD_1> ... &lt;CUSTOM_FIELD_4> &lt;URL_1> ... &lt;URL_4>
        /// </i>
        /// </p>
        /// <p class="body">
        /// The following tags are for use in message details:
        /// <i>&lt;MESSAGE_DETAIL> &lt;MESSAGE_TYPE> &lt;SENDER> &lt;SEND_DATE_TIME></i>
        /// </p>
        /// <p class="body">
        /// The following tags are allowed only in WebWeekView and WebDayView: <i>&lt;WEEK_DAY></i>
        /// </p>
        /// <p class="body">
        /// <i>Note:</i> if &lt;TEMPLATE> tag is used then it must be the first tag in the string.
        /// Also, any other tags except for recurrence and variance image tags must not be used together
        /// with the template tag.
        /// </p>
        /// </remarks>
        [DefaultValue(DefaultAppointmentTooltipFormatString)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LC_WebScheduleView_P_AppointmentTooltipFormatString")]
        public string AppointmentTooltipFormatString
        {
			get	{ return this.GetValue(AppointmentTooltipFormatStringId, DefaultAppointmentTooltipFormatString); }
			set	{ this.SetValue(AppointmentTooltipFormatStringId, value); }
        }
        #endregion //AppointmentTooltipFormatString     


        #region Interval Navigation Methods
		/// <summary>
		/// Finds the start of the active week with the same rule as the render context, ends the
		/// frame interval two weeks after that start, and moves the active day forward 7 days.
		/// Example: a Wednesday with firstDay 1 gives a Monday start, and the frame ends 14 days
		/// after it.
		/// </summary>
		private void MoveNextWeek()
		{
			SmartDate  workDateUTC;
			double		firstDay = (int)this.WebScheduleInfo.FirstDayOfWeek;
			double		day = (int)this.WebScheduleInfo.ActiveDayUtc.DayOfWeek;
			
			if (firstDay == (int)FirstDayOfWeek.Default)
				firstDay = (int)this.WebScheduleInfo.FirstDayOfWeekResolved;

			if (firstDay == (int)DayOfWeek.Sunday)
				firstDay = (int)DayOfWeek.Monday;

			if (day == firstDay)
				workDateUTC = this.WebScheduleInfo.ActiveDayUtc;
			else if (day < firstDay)
				workDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(7 - (firstDay - day)));
			else
				workDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(day - firstDay));

			this.WebScheduleInfo.FrameInterval.EndDate		= workDateUTC.AddDays(14);
			this.WebScheduleInfo.ActiveDayUtc				= this.WebScheduleInfo.ActiveDayUtc.AddDays(7);
		}
		
		/// <summary>
		/// Moves the frame start to one week before the active week's start and the active day back
		/// 7 days; the frame end is left alone.
		/// </summary>
		private void MovePrevWeek()
		{
			SmartDate workDateUTC;
			double		firstDay = (int)this.WebScheduleInfo.FirstDayOfWeek;
			double		day = (int)this.WebScheduleInfo.ActiveDayUtc.DayOfWeek;

			if (firstDay == (int)FirstDayOfWeek.Default)
				firstDay = (int)this.WebScheduleInfo.FirstDayOfWeekResolved;

			if (firstDay == (int)DayOfWeek.Sunday)
				firstDay = (int)DayOfWeek.Monday;

			if (day == firstDay)
				workDateUTC = this.WebScheduleInfo.ActiveDayUtc;
			else if (day < firstDay)
				workDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(7 - (firstDay - day)));
			else
				workDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(day - firstDay));

			this.WebScheduleInfo.FrameInterval.StartDate		= workDateUTC.AddDays(-7);
			this.WebScheduleInfo.ActiveDayUtc					= this.WebScheduleInfo.ActiveDayUtc.AddDays(-7);
		}

        #endregion Interval Navigation Methods


		/// <summary>
		/// Keeps a window from 21 days before the active day to 7 days after it, four weeks in all.
		/// </summary>
		protected override bool SetFrameInterval(FrameInterval frameInterval)
		{
			// three weeks circular cache
			frameInterval.StartDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(-21);
			frameInterval.EndDateUTC   = this.WebScheduleInfo.ActiveDayUtc.AddDays(7);
			return true;
		}

        /// <summary>
        /// Only the one embedded default style sheet is served; any other non-empty name returns
        /// null, and an empty name maps to the default.
        /// </summary>
        protected override string GetResourceCss(string cssStyleSheetName)
        {
            if (cssStyleSheetName.Length > 0 &&
                !"Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webweekview.css".Equals(cssStyleSheetName))
            {
                return null;
            }
            return "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webweekview.css";
        }


		public override Type GetControlType()
			{
				return typeof(WebWeekView);
			}


		/// <summary>
		/// Answers callbacks: a "styles" request returns the style array; the Navigate,
		/// ActiveDaySync and ActivityUpdate operations re-render the contents; any other operation
		/// returns an empty writer.
		/// </summary>
		public StringWriter Render(Hashtable context)
        {
			string				operation	= (string)context["operation"];
			StringWriter		writer		= new StringWriter();
			//Added a block to return a array string that hold all the stylenames
			string				requestType = (string)context["requestType"];
			HtmlTextWriter		outWriter;
			string				innerText;
			int					loc;
			int					lastStart;

			if (requestType == "styles")
				return SmartCallback.GetStylesArray(this, this.WebAgent);


			switch (operation)
			{
				case "Navigate":
				case "ActiveDaySync":
				case "ActivityUpdate":
					outWriter = new HtmlTextWriter(writer);
				
					EnsureRenderer();
					SetupFixedImageNames();

					((WebWeekViewRenderer)renderer).initStyles(this.WebAgent);
					renderer.RenderContents(outWriter);
				
					innerText	= writer.ToString();
					writer		= new StringWriter();

					// Strips the opening tag up to the first '>' and everything from the last '<',
					// so only the inner markup of the outer element is returned for the client to
					// swap in.
					loc = innerText.IndexOf(">");
					innerText = innerText.Remove(0, loc + 1) ;
					lastStart = innerText.LastIndexOf("<");
					innerText = innerText.Remove(lastStart, innerText.Length - lastStart);

					writer.Write(innerText);
					break;
			}

			return writer;
		}
	}
}
