// Stand-in for the maker's shared framework: the base of the views, with the members that the views call.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// A control drawn by a renderer, with sub-objects in view state, client files, postbacks and callbacks.
	/// </summary>
	public abstract class SmartWebControl : WebControl, IPostBackEventHandler, ICallbackEventHandler
	{
		protected string clientScriptRegisterKey;
		protected string defaultJavaScriptFileName;
		protected string defaultStyleSheetFileName;
		protected string styleInfoName;
		protected string javaScriptFile;
		protected string resourceJavaScript;
		protected internal SmartRenderer renderer;

		private ListDictionary subObjects = new ListDictionary();
		private WebAgent webAgent;
		private Hashtable callbackContext;

		#region Sub-objects and values
		protected internal object GetSubObject(string id)
		{
			return this.subObjects[id];
		}

		protected void SetSubObject(string id, IStateManager subObject)
		{
			this.subObjects[id] = subObject;
			if (this.IsTrackingViewState)
				subObject.TrackViewState();
		}

		/// <summary>Returns the sub-object that the public property named by the id holds.</summary>
		protected virtual IStateManager CreateSubObject(string id)
		{
			PropertyInfo property = this.GetType().GetProperty(id);
			return property == null ? null : property.GetValue(this, null) as IStateManager;
		}

		protected T GetValue<T>(string id, T defaultValue)
		{
			object value = this.ViewState[id];
			return value == null ? defaultValue : (T)value;
		}

		protected void SetValue(string id, object value)
		{
			this.ViewState[id] = value;
		}

		protected override object SaveViewState()
		{
			// The control style keeps a state of its own, which WebControl does not save: it goes with the sub-objects.
			if (this.ControlStyleCreated)
				this.subObjects["ControlStyle"] = this.ControlStyle;

			ArrayList states = new ArrayList();
			foreach (DictionaryEntry entry in this.subObjects)
			{
				object state = ((IStateManager)entry.Value).SaveViewState();
				if (state != null)
					states.Add(new Pair(entry.Key, state));
			}
			object baseState = base.SaveViewState();
			return baseState == null && states.Count == 0 ? null : new Pair(baseState, states);
		}

		protected override void LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			Pair pair = (Pair)savedState;
			base.LoadViewState(pair.First);
			foreach (Pair state in (ArrayList)pair.Second)
			{
				IStateManager subObject = this.CreateSubObject((string)state.First);
				if (subObject != null)
					subObject.LoadViewState(state.Second);
			}
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			foreach (IStateManager subObject in this.subObjects.Values)
				subObject.TrackViewState();
		}
		#endregion

		#region Styles
		/// <summary>A style with no class gets the control's prefix and the id.</summary>
		protected internal void InitializeStyle(string id, System.Web.UI.WebControls.Style style)
		{
			if (style.CssClass.Length == 0)
				style.CssClass = this.ControlPrefix + id;
		}

		protected virtual void InitializeStyles() { }

		protected override void OnInit(EventArgs e)
		{
			this.InitializeStyles();
			base.OnInit(e);
		}

		/// <summary>Tells the designer, where there is one, that the control changed.</summary>
		protected void UpdateDesigner(string id)
		{
			IComponentChangeService service = this.Site == null ? null :
				this.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}

		protected internal virtual string ControlPrefix
		{
			get { return "ig_"; }
		}
		#endregion

		#region Environment and client files
		public WebAgent WebAgent
		{
			get
			{
				if (this.webAgent == null)
					this.webAgent = new WebAgent(this);
				return this.webAgent;
			}
		}

		public bool IsDesignMode
		{
			get { return this.Site != null && this.Site.DesignMode; }
		}

		public WebAgent Client
		{
			get { return this.WebAgent; }
		}

		public virtual string StyleSheetFileName
		{
			get { return this.GetValue<string>("StyleSheetFileName", null); }
			set { this.SetValue("StyleSheetFileName", value); }
		}

		public virtual string JavaScriptFileName
		{
			get { return this.GetValue("JavaScriptFileName", this.defaultJavaScriptFileName); }
			set { this.SetValue("JavaScriptFileName", value); }
		}

		/// <summary>The name of the embedded style sheet for the given name, or null when there is none.</summary>
		protected virtual string GetResourceCss(string cssStyleSheetName)
		{
			return null;
		}

		public virtual Type GetControlType()
		{
			return this.GetType();
		}

		protected abstract SmartRenderer CreateRenderer();

		protected internal void EnsureRenderer()
		{
			if (this.renderer == null)
				this.renderer = this.CreateRenderer();
		}

		/// <summary>
		/// Registers the script once per page, the style sheet and the page's postback function, and sets
		/// up the renderer's styles.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			this.EnsureRenderer();
			ClientScriptManager scripts = this.Page.ClientScript;
			Type type = this.GetControlType();
			string script = this.JavaScriptFileName;
			scripts.RegisterClientScriptInclude(type, this.clientScriptRegisterKey, string.IsNullOrEmpty(script) ?
				scripts.GetWebResourceUrl(type, this.resourceJavaScript) : this.ResolveUrl(script));
			string css = this.GetResourceCss(this.StyleSheetFileName ?? "");
			css = css != null ? scripts.GetWebResourceUrl(type, css) : this.ResolveUrl(this.StyleSheetFileName);
			scripts.RegisterClientScriptBlock(type, this.clientScriptRegisterKey + ".css",
				"<link rel=\"stylesheet\" type=\"text/css\" href=\"" + HttpUtility.HtmlAttributeEncode(css) + "\" />");
			scripts.GetPostBackEventReference(this, "");
			this.renderer.styleContext.initStyles();
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		/// <summary>The control's own tag carries only its id: the renderer puts size and style on the frame.</summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
		}
		#endregion

		#region Postbacks and callbacks
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			this.OnRaisePostBackEvent(eventArgument);
		}

		protected virtual void OnRaisePostBackEvent(string eventArgument) { }

		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			NameValueCollection arguments = HttpUtility.ParseQueryString(eventArgument);
			this.callbackContext = new Hashtable();
			foreach (string key in arguments)
				if (key != null)
					this.callbackContext[key] = arguments[key];
		}

		string ICallbackEventHandler.GetCallbackResult()
		{
			return ((ISmartCallbackRender)this).Render(this.callbackContext).ToString();
		}
		#endregion
	}
}
