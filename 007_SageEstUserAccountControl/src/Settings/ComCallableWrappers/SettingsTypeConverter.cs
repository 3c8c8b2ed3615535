/*
 * Converts the settings wrapper types, three Sage.PInvoke structs and byte arrays to and from
 * strings for the TypeConverter machinery. IsCustomSettingsType is the shared list that
 * CanConvertFrom and CanConvertTo consult. ConvertFrom picks a parser by the type of the context's
 * instance, while ConvertTo picks a serializer by the runtime type of the value. Byte arrays
 * round-trip as Base64, and anything not matched goes to the base TypeConverter.
 */
namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	using Sage.PInvoke; // for structs

	// we have to build this to be a non-COm-visible class so that its not registered and we dont have to worry about alternate CLSID
	internal class SettingsTypeConverter : System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Uses exact type equality, so a type derived from a listed type does not match.
		/// </summary>
		static bool IsCustomSettingsType(System.Type t)
		{
			if(
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.Window) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.Grid) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.Text) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.Snapin) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.SnapinContainer) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.ButtonBar) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.FilterLayout) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.ColorSettings) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.FontSettings) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.PenSettings) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.PointSetting) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.RectangleSetting) ||
				t == typeof(Sage.EstUserAccountControl.Settings.ComCallableWrappers.WindowPlacementSetting) ||
				t == typeof(Sage.PInvoke.POINT) ||
				t == typeof(Sage.PInvoke.Rect) ||
				t == typeof(Sage.PInvoke.WINDOWPLACEMENT) ||
				t == typeof(byte[])
				)
			{
				return true;
			}
			return false;
		}

		public override bool CanConvertFrom(
			ITypeDescriptorContext context,
			Type sourceType)
		{
			// Listed types are accepted here, and every other source type is decided by the base
			// converter.
			if( IsCustomSettingsType(sourceType) ) { return true; } 
			return base.CanConvertFrom (context,sourceType);
		}


		public override bool CanConvertTo(
			ITypeDescriptorContext context, 
			Type destinationType)
		{
			if( IsCustomSettingsType(destinationType) ) { return true; } 
			return base.CanConvertTo(context,destinationType);
		}

		public override object ConvertFrom(
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value)
		{
			// Only string input is parsed here. value and context must be non-null, because
			// GetType and context.Instance are read without checks.
			if( value.GetType() == typeof(string) )
			{
				// The parser is chosen by the object being described, not by the string, so the
				// same text parses differently for different instances. The checks run in the
				// order written, and the first match returns.
				if( context.Instance is Snapin ) { return Snapin.Parse(value as string); }
				if( context.Instance is SnapinContainer ) { return SnapinContainer.Parse(value as string); }
				if( context.Instance is ButtonBar ) { return ButtonBar.Parse(value as string); }
				if( context.Instance is FilterLayout ) { return FilterLayout.Parse(value as string); }
				if( context.Instance is Window ) { return Window.Parse(value as string); }
				if( context.Instance is Grid ) { return Grid.Parse(value as string); }
				if( context.Instance is Text ) { return Text.Parse(value as string); }
				if( context.Instance is ColorSettings ) { return ColorSettings.Parse(value as string); }
				if( context.Instance is FontSettings ) { return FontSettings.Parse(value as string); }
				if( context.Instance is PenSettings ) { return PenSettings.Parse(value as string); }
				if( context.Instance is PointSetting ) { return PointSetting.Parse(value as string); }
				if( context.Instance is RectangleSetting ) { return RectangleSetting.Parse(value as string); }
				if( context.Instance is WindowPlacementSetting ) { return WindowPlacementSetting.Parse(value as string); }
				// Convert.FromBase64String throws a FormatException if the text is not valid
				// Base64.
				if( context.Instance is byte[] ) { return Convert.FromBase64String(value as string); }
			}
			// Non-string input, and strings whose context instance matches none of the types
			// above, are handled by the base converter.
			return base.ConvertFrom (context, culture, value);
		}

			
		public override object ConvertTo( 
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value,
			Type destinationType)
		{
			// Only string targets are handled here, and only for non-null values of a listed type.
			// Anything else goes to the base converter.
			if( destinationType == typeof(string) && value != null  && IsCustomSettingsType(value.GetType())) 
			{
				if( value is Snapin ) { return Snapin.Convert(value as Snapin); }
				if( value is SnapinContainer ) { return SnapinContainer.Convert(value as SnapinContainer); }
				if( value is ButtonBar ) { return ButtonBar.Convert(value as ButtonBar); }
				if( value is FilterLayout ) { return FilterLayout.Convert(value as FilterLayout); }
				if( value is Window ) { return Window.Convert(value as Window); }
				if( value is Grid ) { return Grid.Convert(value as Grid); }
				if( value is Text ) { return Text.Convert(value as Text); }
				if( value is ColorSettings ) { return ColorSettings.Convert(value as ColorSettings); }
				if( value is FontSettings ) { return FontSettings.Convert(value as FontSettings); }
				if( value is PenSettings ) { return PenSettings.Convert(value as PenSettings); }
				if( value is PointSetting ) { return PointSetting.Convert(value as PointSetting); }
				if( value is RectangleSetting ) { return RectangleSetting.Convert(value as RectangleSetting); }
				if( value is WindowPlacementSetting ) { return WindowPlacementSetting.Convert(value as WindowPlacementSetting); }
				// For example, the bytes 1, 2, 3 become "AQID".
				if( value is byte[] ) { return Convert.ToBase64String(value as byte[]); }
				// Reached for POINT, Rect and WINDOWPLACEMENT, which are in the list but have no
				// serializer above, so their own ToString result is returned.
				return value.ToString();
			}
			return base.ConvertTo( context,	culture, value, destinationType );
		}
	}
}
