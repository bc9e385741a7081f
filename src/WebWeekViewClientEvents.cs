/*
 * Stores the names of the client-side JavaScript handlers for seven week-view events: initialize,
 * navigate next, navigate previous, click, double click, mouse down and mouse up. Each property
 * reads and writes its handler through the base GetValue and SetValue, using its entry in
 * clientNames as the key. GetClientEventNameList hands the base class that same array, so the list
 * it walks and the stored keys always match. WebWeekView's ClientEvents getter creates one
 * instance lazily and keeps it as a sub-object.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using System.Drawing.Design;

namespace Infragistics.WebUI.WebSchedule
{
	public class WebWeekViewClientEvents : SmartClientEvents
	{
		/// <summary>
		/// Each property is bound to its key by array index, from Initialize at 0 through MouseUp
		/// at 6. Inserting or reordering entries here changes which stored handler each property
		/// reads and writes.
		/// </summary>
		private static readonly string[] clientNames = new string[] { "initialize",
																	   "navigatenext",
																	   "navigateprevious",
																	   "click",
																	   "dblclick",
																	   "mousedown",
																	   "mouseup"
																	 };

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create it. WebWeekView
		/// passes itself and its current IsTrackingViewState flag.
		/// </summary>
		internal WebWeekViewClientEvents(object owner, bool trackViewState):base(owner, trackViewState)
		{
		}

		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_Initialize")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string Initialize
		{
			// An unset handler reads as an empty string, which matches the DefaultValue("")
			// attribute above.
			get { return this.GetValue(clientNames[0],string.Empty); }
			set { this.SetValue(clientNames[0],value); }
		}

		/// <summary>
		/// The two navigation events declare numberOfDays as a handler argument. The mouse and
		/// click events declare element in its place.
		/// </summary>
		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_NavigateNext")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView, oEvent, numberOfDays")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string NavigateNext
		{
			get { return this.GetValue(clientNames[1],string.Empty); }
			set { this.SetValue(clientNames[1],value); }
		}

		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_NavigatePrevious")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView, oEvent, numberOfDays")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string NavigatePrevious
		{
			get { return this.GetValue(clientNames[2],string.Empty); }
			set { this.SetValue(clientNames[2],value); }
		}

		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_Click")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView, oEvent, element")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string Click
		{
			get { return this.GetValue(clientNames[3],string.Empty); }
			set { this.SetValue(clientNames[3],value); }
		}

		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_DblClick")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView, oEvent, element")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string DblClick
		{
			get { return this.GetValue(clientNames[4],string.Empty); }
			set { this.SetValue(clientNames[4],value); }
		}

		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_MouseDown")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView, oEvent, element")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string MouseDown
		{
			get { return this.GetValue(clientNames[5],string.Empty); }
			set { this.SetValue(clientNames[5],value); }
		}

		[NotifyParentProperty(true)]
        [LocalizedDescription("LC_WebWeekViewClientEvents_P_MouseUp")]
		[DefaultValue("")]
		[ClientSideEventArguments("oWeekView, oEvent, element")]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string MouseUp
		{
			get { return this.GetValue(clientNames[6],string.Empty); }
			set { this.SetValue(clientNames[6],value); }
		}

		protected override string[] GetClientEventNameList()
		{
			// The static array is returned itself, the same one the properties use as keys, so the
			// names the base class enumerates match the stored values.
			return clientNames;
		}
	}
}
