// Stand-in for the maker's shared framework: the shared types that the week view calls, and only those.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>A web style that can start tracking its view state when it is made.</summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		public Style() { }

		public Style(bool trackViewState)
		{
			if (trackViewState)
				this.TrackViewState();
		}

		/// <summary>True when the style is there and has something set.</summary>
		public static bool HasData(Style style)
		{
			return style != null && !style.IsEmpty;
		}
	}

	/// <summary>A date.</summary>
	public class SmartDate
	{
		private DateTime value;

		public SmartDate() { }

		public SmartDate(DateTime value)
		{
			this.value = value;
		}

		public DateTime Value
		{
			get { return this.value; }
		}

		public DayOfWeek DayOfWeek
		{
			get { return this.value.DayOfWeek; }
		}

		public SmartDate AddDays(double days)
		{
			return new SmartDate(this.value.AddDays(days));
		}
	}

	/// <summary>Names of the style sections and roles.</summary>
	public class StyleUtils
	{
		public class Section { public const string DAY_AREA = "DayArea"; }
		public class Role { public const string DAY_AREA = "DayArea"; }
	}

	public class AppStyling
	{
		public class StyleInfoNames { public const string WebWeekView = "WebWeekView"; }
	}

	/// <summary>Names the product whose licence a control needs.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UltraLicenseAttribute : Attribute
	{
		public readonly string ProductName;

		public UltraLicenseAttribute(string productName)
		{
			this.ProductName = productName;
		}
	}

	/// <summary>There is no licence server here: every licence is refused.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance);
			return null;
		}
	}
}
