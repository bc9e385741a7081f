using System;
using System.Drawing.Design;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;
using System.ComponentModel;

namespace Infragistics.WebUI.WebSchedule
{
	#region WebCalendarViewClientEvents Class

	/// <summary>
	/// Container class for WebCalendar client side events
	/// </summary>
	public class WebCalendarViewClientEvents : SmartClientEvents
	{
		/// <summary>
		/// Only the owning control creates this container; trackViewState tells the base class
		/// whether changes made now should be recorded in view state.
		/// </summary>
		internal WebCalendarViewClientEvents( object owner, bool trackViewState ) : base( owner, trackViewState ) { }

		/// <summary>
		/// Slot order is load-bearing: each property reads and writes by fixed index, so inserting
		/// or reordering names shifts which handler a property maps to. These strings are also the
		/// keys under which the values are stored in view state, so renaming one orphans values
		/// already saved under the old key.
		/// </summary>
		static private readonly string[] clientNames = { "initialize", "navigate", "renderday", "click", "dblclick", "mousedown", "mouseup" };

		/// <summary>
		/// Assembly-qualified name resolved only by the designer; it must match the design
		/// assembly's name, version and key exactly, or the property falls back to the plain string
		/// editor.
		/// </summary>
		private const string ClientSideEventEditorType = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v7.1, Version=7.1.20071.40, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		// documentation
		/// <summary>
		/// Event is fired by the client upon CalendarView load
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_Initialize" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string Initialize
		{
			get
			{
				// An unset handler reads back as an empty string, never null, which agrees with
				// the DefaultValue of "" so the designer does not persist it.
				return base.GetValue( clientNames[0], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[0], value );
			}
		}

		// documentation
		/// <summary>
		/// Event is fired when a navigate action takes place
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_Navigate" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView, oEvent, date" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string Navigate
		{
			get
			{
				// The ClientSideEventArguments text above lists the parameter names the editor
				// offers for a generated handler; keep it in step with what the script passes.
				return base.GetValue( clientNames[1], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[1], value );
			}
		}

		// documentation
		/// <summary>
		/// Event is fired by the client upon rendering of a day in the calendar
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_RenderDay" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView, oEvent, day" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string RenderDay
		{
			get
			{
				// Runs for every day the calendar renders, so the handler is called many times per
				// view rather than once.
				return base.GetValue( clientNames[2], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[2], value );
			}
		}

		// documentation
		/// <summary>
		/// Event is fired by the client upon a single click on an object
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_Click" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView, oEvent, element" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string Click
		{
			get
			{
				return base.GetValue( clientNames[3], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[3], value );
			}
		}

		// documentation
		/// <summary>
		/// Event is fired by the client upon a double click on an object
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_DblClick" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView, oEvent, element" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string DblClick
		{
			get
			{
				return base.GetValue( clientNames[4], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[4], value );
			}
		}

		// documentation
		/// <summary>
		/// Event is fired by the client upon a mousedown on an object
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_MouseDown" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView, oEvent, element" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string MouseDown
		{
			get
			{
				return base.GetValue( clientNames[5], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[5], value );
			}
		}

		// documentation
		/// <summary>
		/// Event is fired by the client upon a mouseup on an object
		/// </summary>
		/// <remarks>
		/// <p class="body">When handling this client event, the WebCalendarView object will be sent in the oCalendarView argument.</p>
		/// </remarks>
		[LocalizedDescription( "LC_WebCalendarViewClientEvents_P_MouseUp" )]
		[Editor( ClientSideEventEditorType, typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "oCalendarView, oEvent, element" )]
		[NotifyParentProperty( true )]
		[DefaultValue( "" )]
		public string MouseUp
		{
			get
			{
				return base.GetValue( clientNames[6], string.Empty );
			}
			set
			{
				base.SetValue( clientNames[6], value );
			}
		}

		/// <summary>
		/// Hands the base class the same array used as storage keys, so the set of enumerated
		/// events always matches the properties. The array itself is returned, so a caller that
		/// modifies it changes the keys for every instance.
		/// </summary>
		protected override string[] GetClientEventNameList()
		{
			return clientNames;
		}
	}

	#endregion // WebCalendarViewClientEvents Class
}
