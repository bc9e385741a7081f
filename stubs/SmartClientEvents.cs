// Stand-in for the maker's shared framework: the base of the client event containers.
using System.Web.UI;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>Client script handlers, kept by event name in view state.</summary>
	public abstract class SmartClientEvents : IStateManager
	{
		protected object owner;
		private StateBag viewState = new StateBag();

		protected SmartClientEvents(object owner, bool trackViewState)
		{
			this.owner = owner;
			if (trackViewState)
				((IStateManager)this.viewState).TrackViewState();
		}

		protected internal string GetValue(string name, string defaultValue)
		{
			return (string)this.viewState[name] ?? defaultValue;
		}

		protected internal void SetValue(string name, string value)
		{
			this.viewState[name] = value;
		}

		protected internal abstract string[] GetClientEventNameList();

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)this.viewState).IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)this.viewState).LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)this.viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)this.viewState).TrackViewState();
		}
	}
}
