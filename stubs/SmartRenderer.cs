// Stand-in for the maker's shared framework: renderers, their style context, callbacks and the browser agent.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>Draws a SmartWebControl and the script that creates its client object.</summary>
	public abstract class SmartRenderer
	{
		public SmartWebControl smartWebControl;
		public StyleContext styleContext;

		protected SmartRenderer(SmartWebControl smartWebControl, WebAgent webAgent)
		{
			this.smartWebControl = smartWebControl;
			this.styleContext = new StyleContext(this, webAgent);
		}

		public virtual void RenderContents(HtmlTextWriter writer) { }

		protected internal virtual void InitializeStyles(WebAgent webAgent) { }

		/// <summary>Adds the values that the client object reads by position; the base adds the UniqueID.</summary>
		protected internal virtual void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			propertyList.Add(this.smartWebControl.UniqueID);
		}

		/// <summary>Returns <c>new ig_name("clientID", [properties], {"event": "handler", …});</c>.</summary>
		public string RenderControlScript(string name)
		{
			ArrayList properties = new ArrayList();
			StringBuilder buffer = new StringBuilder();
			this.RenderControlProperties(properties, buffer);
			buffer.Append("new ig_").Append(name).Append("(").Append(ToScript(this.smartWebControl.ClientID)).Append(", [");
			for (int i = 0; i < properties.Count; i++)
				buffer.Append(i > 0 ? ", " : "").Append(ToScript(properties[i]));
			buffer.Append("], {");
			SmartClientEvents events = this.smartWebControl.GetSubObject("ClientEvents") as SmartClientEvents;
			string separator = "";
			if (events != null)
				foreach (string eventName in events.GetClientEventNameList())
				{
					string handler = events.GetValue(eventName, string.Empty);
					if (handler.Length > 0)
					{
						buffer.Append(separator).Append(ToScript(eventName)).Append(": ").Append(ToScript(handler));
						separator = ", ";
					}
				}
			return buffer.Append("});").ToString();
		}

		private static string ToScript(object value)
		{
			if (value is bool)
				return (bool)value ? "true" : "false";
			if (value is int || value is double)
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is System.Web.UI.WebControls.Style)
				value = ((System.Web.UI.WebControls.Style)value).CssClass;
			return "\"" + HttpUtility.JavaScriptStringEncode((string)value) + "\"";
		}

		/// <summary>The hidden field that the client script writes into and the control reads on postback.</summary>
		public void RenderPostDataField(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.smartWebControl.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.smartWebControl.ClientID + "_data");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		/// <summary>Puts the style's class and CSS, less width and height, on the next tag.</summary>
		public void RenderStyle(HtmlTextWriter writer, Style style)
		{
			if (style == null)
				return;
			if (style.CssClass.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, style.CssClass);
			CssStyleCollection css = style.GetStyleAttributes(this.smartWebControl);
			foreach (string key in css.Keys)
				if (key != "width" && key != "height")
					writer.AddStyleAttribute(key, css[key]);
		}
	}

	/// <summary>The styles of a renderer's elements, by element type and by name.</summary>
	public class StyleContext
	{
		private SmartRenderer renderer;
		private WebAgent webAgent;
		internal ArrayList entries = new ArrayList();
		private Hashtable stylesByElement;

		public StyleContext(SmartRenderer renderer, WebAgent webAgent)
		{
			this.renderer = renderer;
			this.webAgent = webAgent;
		}

		public void Clear()
		{
			this.entries.Clear();
			this.stylesByElement = null;
		}

		public void AddStyle(Type element, string name, Style style)
		{
			this.entries.Add(new object[] { element, name, style });
		}

		/// <summary>Ends the list of styles: from now on they are found by element type.</summary>
		public void Close()
		{
			this.stylesByElement = new Hashtable();
			foreach (object[] entry in this.entries)
				this.stylesByElement[entry[0]] = entry[2];
		}

		public Style GetStyle(Type element)
		{
			if (this.stylesByElement == null)
				this.initStyles();
			return (Style)this.stylesByElement[element];
		}

		public void initStyles()
		{
			this.renderer.InitializeStyles(this.webAgent);
		}
	}

	public interface ISmartCallbackRender
	{
		StringWriter Render(Hashtable context);
	}

	public class SmartCallback
	{
		/// <summary>A script array of [name, cssClass, cssText] for each style of the control's renderer.</summary>
		public static StringWriter GetStylesArray(SmartWebControl control, WebAgent webAgent)
		{
			control.EnsureRenderer();
			control.renderer.InitializeStyles(webAgent);
			StringWriter writer = new StringWriter();
			writer.Write("[");
			string separator = "";
			foreach (object[] entry in control.renderer.styleContext.entries)
			{
				Style style = (Style)entry[2];
				writer.Write("{0}[\"{1}\", \"{2}\", \"{3}\"]", separator, HttpUtility.JavaScriptStringEncode((string)entry[1]),
					HttpUtility.JavaScriptStringEncode(style.CssClass),
					HttpUtility.JavaScriptStringEncode(style.GetStyleAttributes(control).Value ?? ""));
				separator = ", ";
			}
			writer.Write("]");
			return writer;
		}
	}

	/// <summary>What the control knows of its design host and of the browser that asks for it.</summary>
	public class WebAgent
	{
		private SmartWebControl control;

		public WebAgent(SmartWebControl control)
		{
			this.control = control;
		}

		public bool IsDesignMode
		{
			get { return this.control.IsDesignMode; }
		}

		/// <summary>There is no app-styling library here.</summary>
		public bool EnableAppStylingResolved
		{
			get { return false; }
		}

		public bool IsIE
		{
			get { return HttpContext.Current != null && HttpContext.Current.Request.Browser.Browser == "IE"; }
		}

		public void InitializeStyle(Style style, string section)
		{
			this.control.InitializeStyle(section, style);
		}

		public void InitializeStyleRole(Style style, string role)
		{
			this.control.InitializeStyle(role, style);
		}
	}
}
