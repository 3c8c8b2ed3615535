/*
 * Gathers string keys for use within the assembly; being const, each value is copied into the code
 * that uses it when that code is compiled.
 */
namespace Sage.Data.ELNETIA
{
	internal sealed class InternalConstants
	{
		public const string FileName = "FILENAME";

		public const string FileId = "FILE_ID";

		public const string Extension = "EXTENSION";

		public const string SectionPunctuation = "CNPUNCT";

		public const string Section = "SECTION";

		public const string SectionLength = "CSLEN";

		public const string FieldCode = "FLDCODE";
		
		/// <summary>
		/// This key is mixed case, unlike the upper-case ones above it.
		/// </summary>
		public const string CorrespondenceCode = "CorrespondenceCode";
		
		public const string Formatted = "Formatted";

		public const string SectionNumber = "SectionNumber";

		public const string Description = "DESCRIPTION";

		public const string AlphaChoice = "AlphaChoice";
	}
}
