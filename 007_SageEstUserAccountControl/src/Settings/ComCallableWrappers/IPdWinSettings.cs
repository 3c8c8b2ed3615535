using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Exposes the digitizer settings to COM clients through a dual interface, on top of the
	/// inherited ILegacySettings members. DispIds run from 1 to 64 without gaps, and scripts may
	/// bind to these numbers, so never reorder or reuse them; a new member takes 65. The color
	/// properties and the type and style index properties are plain integers, and this interface
	/// puts no range on them. XScale and XScaleString are both strings, as are the Y and count
	/// pairs, so callers must read whichever member of a pair they stored and must not assume one
	/// is derived from the other. Button maps are keyed by layout name. CurrentInputMapping holds
	/// one of those layout key names. ClearInputMapping removes the custom maps but does not
	/// restore the defaults. SaveDimensionImage is an int even though its summary reads as a yes or
	/// no choice. PlaySoundEvent takes the event to play, but StopSoundEvent takes no event.
	/// </summary>
	[ComVisible(true)]
	[Guid("2B0C5450-50A5-4176-9F3E-E12AFA5FDE61")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
	public interface IPdWinSettings : ILegacySettings
	{
		//-- Performance Tab
		/// <summary>
		/// Gets or sets the area color in PlanDIGITIZER.
		/// </summary>
        [DispId(1)]
		int AreaColor { get; set; }

		/// <summary>
		/// Gets or sets the color style index.
		/// </summary>
        [DispId(2)]
		int AreaType { get; set; }

		/// <summary>
		/// Gets or sets the last count key hit.
		/// </summary>
        [DispId(3)]
		int LastCountKey { get; set; }

        /// <summary>
        /// Gets or sets the last item definition style.
        /// </summary>
        [DispId(4)]
		int LastStyle { get; set; }

		/// <summary>
		/// Gets or sets the color of the line.
		/// </summary>
        [DispId(5)]
		int LineColor { get; set; }

		/// <summary>
		/// Gets or sets the type style index.
		/// </summary>
        [DispId(6)]
		int LineType { get; set; }

		/// <summary>
		/// Gets or sets the color to use for segment items.
		/// </summary>
        [DispId(7)]
		int SegmentColor { get; set; }

		/// <summary>
		/// Gets or sets the type style index.
		/// </summary>
        [DispId(8)]
		int SegmentType { get; set; }

		//-- Options Tab
		/// <summary>
		/// Sets or gets the number of bars to show on the take-off progress bar.
		/// </summary>
        [DispId(9)]
		int Bars { get; set; }

		/// <summary>
		/// Gets or sets whether to have a black background or not.
		/// </summary>
        [DispId(10)]
		bool BlackBackground { get; set; }

		/// <summary>
		/// Gets or sets whether to confirm the canceling an area.
		/// </summary>
        [DispId(11)]
		bool ConfirmCancel { get; set; }

		/// <summary>
		/// Gets or sets whether to have the confirming tone.
		/// </summary>
        [DispId(12)]
		bool ConfirmingTone { get; set; }

		/// <summary>
		/// Gets or sets what precision to show results as.
		/// </summary>
        [DispId(13)]
		int Decimals { get; set; }

		/// <summary>
		/// Gets or sets whether to always maximize the window when PlanDIGITIZER opens.
		/// </summary>
        [DispId(14)]
		bool ForceMaximize { get; set; }

		/// <summary>
		/// Gets or sets whether to use Imperial or Metric units when taking off.
		/// </summary>
        [DispId(15)]
		bool Imperial { get; set; }

		/// <summary>
		/// Gets or sets whether to show the lat/long coordinates of the mouse cursor
		/// while moving it (requires a calibration).
		/// </summary>
        [DispId(16)]
		bool ShowCoordinates { get; set; }

		/// <summary>
		/// Gets or sets whether to highlight the invalid region when resting on an invalid
		/// region (requires graphics card support).
		/// </summary>
        [DispId(17)]
		bool ShowInvalidRegion { get; set; }

		/// <summary>
		/// Gets or sets whether or not we are using a digitizer.
		/// </summary>
        [DispId(18)]
		bool UsingTabletMenu { get; set; }

		/// <summary>
		/// Gets or sets whether logging is enabled in PlanDIGITIZER.
		/// </summary>
        [DispId(19)]
		bool EnableLogging { get; set; }

		/// <summary>
		/// Gets or sets whether to initialize the Wintab driver when any window has
		/// focus (as opposed to just when PlanDIGITIZER has focus).
		/// </summary>
        [DispId(20)]
		bool InitWinTabOnFocus { get; set; }

		/// <summary>
		/// Gets or sets the last entered area quantity.
		/// </summary>
        [DispId(21)]
		double LastArea { get; set; }

		/// <summary>
		/// Gets or sets the last count.
		/// </summary>
        [DispId(22)]
		double LastCount { get; set; }

		/// <summary>
		/// Gets or sets the last entered line quantity.
		/// </summary>
        [DispId(23)]
		double LastLine { get; set; }

		/// <summary>
		/// Gets or sets the last calculated line segment quantity value.
		/// </summary>
        [DispId(24)]
		double LastLineSegment { get; set; }

		/// <summary>
		/// Gets or sets the last entered perimeter quantity.
		/// </summary>
        [DispId(25)]
		double LastPerimeter { get; set; }

		/// <summary>
		/// Gets or sets the last calculated segment quantity value.
		/// </summary>
        [DispId(26)]
		double LastSegment { get; set; }

		/// <summary>
		/// Gets or sets the last total value.
		/// </summary>
        [DispId(27)]
		double LastTotal { get; set; }

		/// <summary>
		/// Gets or sets the last left screen position.
		/// </summary>
        [DispId(28)]
		int LeftScreenPosition { get; set; }

		/// <summary>
		/// Gets or sets the last top screen position.
		/// </summary>
        [DispId(29)]
		int TopScreenPosition { get; set; }

		/// <summary>
		/// Gets or sets the last screen width.
		/// </summary>
        [DispId(30)]
		int ScreenWidth { get; set; }

		/// <summary>
		/// Gets or sets the last screen height.
		/// </summary>
        [DispId(31)]
		int ScreenHeight { get; set; }

		/// <summary>
		/// Gets or sets whether the last screen is maximized.
		/// </summary>
        [DispId(32)]
		bool ScreenMaximized { get; set; }

		/// <summary>
		/// Gets or sets the last point filter used to optimize the PD file.
		/// </summary>
        [DispId(33)]
		int PointFilter { get; set; }

		/// <summary>
		/// Gets or sets the last PD regversion value.
		/// </summary>
        [DispId(34)]
		string RegVersion { get; set; }

		/// <summary>
		/// Gets or sets whether the toolbar is visible or not.
		/// </summary>
        [DispId(35)]
		bool ToolbarVisible { get; set; }

		/// <summary>
		/// Gets or sets whether to save a dimension image whenever dimension placement is saved automatically.
		/// </summary>
        [DispId(36)]
		int SaveDimensionImage { get; set; }

		/// <summary>
		/// Gets the full path to the tablet menu file.
		/// </summary>
        [DispId(37)]
		string GetFullPathTabletMenuFile();

        /// <summary>
        /// Sets the full path to the tablet menu file.
        /// </summary>
        /// <param name="fullPath">The fully qualified path.</param>
        [DispId(38)]
		void SetFullPathTabletMenuFile(string fullPath);

        /// <summary>
        /// Gets the full path to the log file.
        /// </summary>
        /// <returns>The fully qualified path to the log file.</returns>
        [DispId(39)]
		string GetFullPathLogFile();

        /// <summary>
        /// Gets or sets the last count unit.
        /// </summary>
        [DispId(40)]
		string LastCountUnit { get; set; }

        /// <summary>
        /// Gets or sets the last line unit.
        /// </summary>
        [DispId(41)]
		string LastLineUnit { get; set; }

        /// <summary>
        /// Gets or sets the last continuous line unit.
        /// </summary>
        [DispId(42)]
		string LastContinuousLineUnit { get; set; }

        /// <summary>
        /// Gets or sets the last area unit.
        /// </summary>
        [DispId(43)]
		string LastAreaUnit { get; set; }

        /// <summary>
        /// Gets or sets the last perimeter unit.
        /// </summary>
        [DispId(44)]
		string LastPerimeterAreaUnit { get; set; }

        /// <summary>
        /// Gets or sets the last x scale value, as a string.
        /// </summary>
        [DispId(45)]
		string XScaleString { get; set; }

        /// <summary>
        /// Gets or sets the last x scale value.
        /// </summary>
        [DispId(46)]
		string XScale { get; set; }

        /// <summary>
        /// Gets or sets the last y scale value, as a string.
        /// </summary>
        [DispId(47)]
		string YScaleString { get; set; }

        /// <summary>
        /// Gets or sets the last y scale value.
        /// </summary>
        [DispId(48)]
		string YScale { get; set; }

        /// <summary>
        /// Gets or sets the last count scale value, as a string.
        /// </summary>
        [DispId(49)]
		string CountScaleString { get; set; }

        /// <summary>
        /// Gets or sets the last count scale value.
        /// </summary>
        [DispId(50)]
		string CountScale { get; set; }

		/// <summary>
		/// Removes the button mapping for the given layout.
		/// </summary>
		/// <param name="layoutKeyName">The layout name of the key to remove.</param>
        [DispId(51)]
		void RemoveButtonMapping(string layoutKeyName);

        /// <summary>
        /// Updates the button mapping by layout name.
        /// </summary>
        /// <param name="layoutKeyName">The layout name.</param>
        /// <param name="buttonMap">The digitizer button map value.</param>
        [DispId(52)]
		void UpdateButtonMapping(string layoutKeyName, DigitizerButtonMap buttonMap);

        /// <summary>
        /// Gets a button map based on the key name.
        /// </summary>
        /// <param name="layoutKeyName">The layout key name.</param>
        /// <returns>The digitizer button map.</returns>
        [DispId(53)]
		DigitizerButtonMap GetButtonMap(string layoutKeyName);

        /// <summary>
        /// Gets the list of layout names.
        /// </summary>
        /// <returns>The list of layout names.</returns>
        [DispId(54)]
		string[] GetLayoutNames();

		// -- Input Mapping Tab

        /// <summary>
        /// Gets or sets the current input mapping key, which is the key name of the current digitizer button map object.
        /// </summary>
        [DispId(55)]
		string CurrentInputMapping { get; set; }

		/// <summary>
		/// Clears all the custom button mappings, without resetting to defaults.
		/// </summary>
        [DispId(56)]
		void ClearInputMapping();

        /// <summary>
        /// Gets or sets the last tablet menu position saved.
        /// </summary>
        [DispId(57)]
		RectangleSetting TMenuPosition { get; set; }

        /// <summary>
        /// Gets or sets whether or not this is the FirstDigitizing attempt by this user.
        /// </summary>
        [DispId(58)]
		bool FirstDigitizing { get; set; }

        /// <summary>
        /// Gets or sets whether or not to show the startup help.
        /// </summary>
        [DispId(59)]
		bool ShowStartupHelp { get; set; }

        /// <summary>
        /// Gets the sound event for a given sound event.
        /// </summary>
        /// <param name="soundEvent">The sound event to get.</param>
        /// <returns>The fully qualified path to the sound file.</returns>
        [DispId(60)]
		string GetSoundEvent(DigitizerSoundEvent soundEvent);

        /// <summary>
        /// Sets the sound event.
        /// </summary>
        /// <param name="soundEvent">The digitizer sound event.</param>
        /// <param name="fullPathToFile">The full path to the chosen .wav file.</param>
        [DispId(61)]
		void SetSoundEvent(DigitizerSoundEvent soundEvent, string fullPathToFile);

        /// <summary>
        /// Plays a sound event.
        /// </summary>
        [DispId(62)]
		void PlaySoundEvent(DigitizerSoundEvent soundEvent);

        /// <summary>
        /// Stops a sound event.
        /// </summary>
        [DispId(63)]
		void StopSoundEvent();

        /// <summary>
        /// Removes legacy settings.
        /// </summary>
        [DispId(64)]
		void CleanupLegacySettings();
	}
}
