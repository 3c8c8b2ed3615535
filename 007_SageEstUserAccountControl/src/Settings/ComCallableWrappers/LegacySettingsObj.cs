/*
 * Wraps an ILegacySettings reference in a struct. ToString falls back to a fixed label when no
 * settings object is held, as in a default-constructed value.
 */
namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	public struct LegacySettingsObj
	{
		private ILegacySettings m_legacySetting;

		public LegacySettingsObj( ILegacySettings settings ) 
		{ 
			m_legacySetting = settings;
		}
		public ILegacySettings Settings { get{return m_legacySetting; } }	
		public override string ToString()
		{
			if( m_legacySetting != null )
			{
				return m_legacySetting.ToString();
			}
			return "Unknown App Settings";
		}
	}
}
