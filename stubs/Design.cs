// Stand-in for the maker's design-time attributes: each keeps the name or key that it is given.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Design
{
	/// <summary>The arguments that a client event handler receives.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ClientSideEventArgumentsAttribute : Attribute
	{
		public readonly string Arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.Arguments = arguments;
		}
	}

	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key) { }
	}

	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(key) { }
	}
}
