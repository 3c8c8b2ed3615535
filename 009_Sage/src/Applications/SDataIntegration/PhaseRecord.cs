/*
 * Declares the phase element of a job record as a PropertyHolder with five plain string
 * properties, described by one metadata list shared by every instance.
 */
namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// One PhaseRecord element of a job record.
	/// </summary>
	internal class PhaseRecord : PropertyHolder
	{
		/// <summary>
		/// Static, so all PhaseRecord instances return this same list from
		/// GetPropertyMetadataArrayList.
		/// </summary>
		private static PropertyMetadataArrayList m_pmalPropertyMetadata = new PropertyMetadataArrayList();

		public PhaseRecord() : base("")
		{
			// Only the first constructor call fills the list; later instances see a Count of five
			// and skip this block.
			if (m_pmalPropertyMetadata.Count == 0)
			{
				m_pmalPropertyMetadata.Add(new PropertyMetadata("CostCode"));
				m_pmalPropertyMetadata.Add(new PropertyMetadata("PhaseDescription"));
				m_pmalPropertyMetadata.Add(new PropertyMetadata("FileGenerationDate"));
				m_pmalPropertyMetadata.Add(new PropertyMetadata("PhaseQuantity"));
				m_pmalPropertyMetadata.Add(new PropertyMetadata("UnitDescription"));
			}
		}

		public override PropertyMetadataArrayList GetPropertyMetadataArrayList()
		{
			return m_pmalPropertyMetadata;
		}
	}
}
