// Settings of the debugger client, kept per user: the text font, the places, sizes and visibility
// of the views and dialogs, and the NC view's column widths. The defaults lay the four views out
// side by side.
using System;
using System.Configuration;

namespace MPDebugClient.Properties
{
	internal sealed partial class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// The one shared instance, wrapped by SettingsBase.Synchronized so reads and writes of its
		/// values are serialized across threads; all code reaches it through Default, as
		/// MPDebugClientForm.OnLoad does for the visibility flags.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Each default is a string that the property type's converter turns into the value on
		/// first read, here Courier New at 9 points; a saved user value takes its place.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Courier New, 9pt")]
		public System.Drawing.Font debuggerTextFont
		{
			get { return (System.Drawing.Font)this["debuggerTextFont"]; }
			set
			{
				// The value is stored before the event fires, so a handler that reads
				// debuggerTextFont gets the new font; assigning through the indexer instead raises
				// no debuggerTextFontChanged.
				this["debuggerTextFont"] = value;
				debuggerTextFontChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Mono's bindings follow a "property name + Changed" event, not PropertyChanged; this one
		/// carries a font chosen in the configuration to the views bound to the setting.
		/// </summary>
		public event EventHandler debuggerTextFontChanged;

		/// <summary>
		/// Top-left corners of the configuration and find dialogs; the two defaults differ only in
		/// y, 150 against 100.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("200, 150")]
		public System.Drawing.Point configurationViewLocation
		{
			get { return (System.Drawing.Point)this["configurationViewLocation"]; }
			set { this["configurationViewLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("200, 100")]
		public System.Drawing.Point findViewLocation
		{
			get { return (System.Drawing.Point)this["findViewLocation"]; }
			set { this["findViewLocation"] = value; }
		}

		/// <summary>
		/// The four default layouts form a two by two grid: PST at (0, 0) and NCI at (560, 0), each
		/// 560 by 340, then NC at (0, 340) and ERR at (560, 340), each 560 by 300, so together they
		/// span 1120 by 640, inside the main window's 1130 by 820 client area.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("0, 0")]
		public System.Drawing.Point PSTWindowLocation
		{
			get { return (System.Drawing.Point)this["PSTWindowLocation"]; }
			set { this["PSTWindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("560, 340")]
		public System.Drawing.Size PSTWindowClientSize
		{
			get { return (System.Drawing.Size)this["PSTWindowClientSize"]; }
			set { this["PSTWindowClientSize"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("560, 0")]
		public System.Drawing.Point NCIWindowLocation
		{
			get { return (System.Drawing.Point)this["NCIWindowLocation"]; }
			set { this["NCIWindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("560, 340")]
		public System.Drawing.Size NCIWindowClientSize
		{
			get { return (System.Drawing.Size)this["NCIWindowClientSize"]; }
			set { this["NCIWindowClientSize"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("0, 340")]
		public System.Drawing.Point NCWindowLocation
		{
			get { return (System.Drawing.Point)this["NCWindowLocation"]; }
			set { this["NCWindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("560, 300")]
		public System.Drawing.Size NCWindowClientSize
		{
			get { return (System.Drawing.Size)this["NCWindowClientSize"]; }
			set { this["NCWindowClientSize"] = value; }
		}

		/// <summary>
		/// ERR shares its x with NCI and its y with NC, so with the defaults it fills the lower
		/// right cell.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("560, 340")]
		public System.Drawing.Point ERRWindowLocation
		{
			get { return (System.Drawing.Point)this["ERRWindowLocation"]; }
			set { this["ERRWindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("560, 300")]
		public System.Drawing.Size ERRWindowClientSize
		{
			get { return (System.Drawing.Size)this["ERRWindowClientSize"]; }
			set { this["ERRWindowClientSize"] = value; }
		}

		/// <summary>
		/// MPDebugClientForm.OnLoad shows a view only where its flag is true; a view left hidden
		/// can still be opened from the View menu.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool pstViewIsVisible
		{
			get { return (bool)this["pstViewIsVisible"]; }
			set { this["pstViewIsVisible"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool nciViewIsVisible
		{
			get { return (bool)this["nciViewIsVisible"]; }
			set { this["nciViewIsVisible"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ncViewIsVisible
		{
			get { return (bool)this["ncViewIsVisible"]; }
			set { this["ncViewIsVisible"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool errViewIsVisible
		{
			get { return (bool)this["errViewIsVisible"]; }
			set { this["errViewIsVisible"] = value; }
		}

		/// <summary>
		/// Widths of the NC list's six columns, numbered 0 to 5 by the name's end; the defaults add
		/// up to 40 + 60 + 60 + 200 + 150 + 150 = 660 pixels, more than the NC view's default
		/// client width of 560.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("40")]
		public int ncListViewWidthColumn0
		{
			get { return (int)this["ncListViewWidthColumn0"]; }
			set { this["ncListViewWidthColumn0"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("60")]
		public int ncListViewWidthColumn1
		{
			get { return (int)this["ncListViewWidthColumn1"]; }
			set { this["ncListViewWidthColumn1"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("60")]
		public int ncListViewWidthColumn2
		{
			get { return (int)this["ncListViewWidthColumn2"]; }
			set { this["ncListViewWidthColumn2"] = value; }
		}

		/// <summary>
		/// Column 3 gets the widest default; the tests read index 3 of an NC row for the output
		/// text, such as N10 G90.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("200")]
		public int ncListViewWidthColumn3
		{
			get { return (int)this["ncListViewWidthColumn3"]; }
			set { this["ncListViewWidthColumn3"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("150")]
		public int ncListViewWidthColumn4
		{
			get { return (int)this["ncListViewWidthColumn4"]; }
			set { this["ncListViewWidthColumn4"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("150")]
		public int ncListViewWidthColumn5
		{
			get { return (int)this["ncListViewWidthColumn5"]; }
			set { this["ncListViewWidthColumn5"] = value; }
		}
	}
}
