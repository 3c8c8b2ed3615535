/*
 * Checks property values against per-name metadata before they are stored, groups job cost
 * commitment item records under a job ID and phase, and supplies a COM-visible message target that
 * caches its data access object. PropertyMetadataArrayList finds metadata by name, and
 * ValidatePropertyValue applies length, type and numeric-range rules, throwing JobCostException at
 * the first rule broken. CommitmentItemRecord keeps one static list of eleven property names that
 * every instance shares, filled on first construction. Commitment collects such records and sorts
 * by job ID, then phase.
 */
using System;
using Microsoft.Win32;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sage.Applications.SDataIntegration
{
    #region PropertyMetadataArrayList Class

    /// <summary>
    /// An ArrayList of PropertyMetadata entries; lookups cast every element to PropertyMetadata, so
    /// an element of any other type makes GetPropertyMetadata throw InvalidCastException.
    /// </summary>
    public class PropertyMetadataArrayList : ArrayList
    {
         public PropertyMetadataArrayList() : base()
         {
         }
         /// <summary>
         /// Linear search in list order using ordinal, case-sensitive string equality on names; it
         /// returns the first match, so a later duplicate name is never reached, and it returns
         /// null when nothing matches.
         /// </summary>
         public PropertyMetadata GetPropertyMetadata(string strPropertyName)
         {
              foreach(Object objPropertyMetadata in this)
              {
                   PropertyMetadata pmPropertyMetadata = (PropertyMetadata)objPropertyMetadata;
                   if(pmPropertyMetadata.m_strName == strPropertyName) return pmPropertyMetadata;
              }
              return null;
         }
         /// <summary>
         /// True only when GetPropertyMetadata finds an entry with exactly this name.
         /// </summary>
         public bool IsValidProperty(string strPropertyName)
         {
              if(GetPropertyMetadata(strPropertyName) == null) return false;
              return true;
         }
         /// <summary>
         /// Checks run in a fixed order: existence, minimum length, maximum length, then
         /// type-specific rules. The first failure throws STOJobCost.JobCostException with a
         /// message naming the property, element and value; a value that passes every check returns
         /// normally.
         /// </summary>
         public void ValidatePropertyValue(string strPropertyName, string strValue, string strElementName)
         {
              PropertyMetadata pmPropertyMetadata = GetPropertyMetadata(strPropertyName);
              if(pmPropertyMetadata == null)
              {
                   string strMessage = string.Format("Attempt made to set undefined '{0}' property on '{1}' element with value '{2}'", strPropertyName, strElementName, strValue);
                   throw new STOJobCost.JobCostException(strMessage);
              }
              if(strValue.Length < pmPropertyMetadata.m_nMinimumLength)
              {
                   string strMessage = string.Format("Attempt made to set '{0}' property on '{1}' element with value '{2}' of length {3} that is less than the minimum length {4}", strPropertyName, strElementName, strValue, strValue.Length, pmPropertyMetadata.m_nMinimumLength);
                   throw new STOJobCost.JobCostException(strMessage);
              }
              // A maximum length of 0 means no upper limit, so a 500-character value passes; with
              // a maximum of 5, the value 'abcdef' (length 6) throws.
              if((pmPropertyMetadata.m_nMaximumLength != 0) && (strValue.Length > pmPropertyMetadata.m_nMaximumLength))
              {
                   string strMessage = string.Format("Attempt made to set '{0}' property on '{1}' element with value '{2}' of length {3} that exceeds maximum length {4}", strPropertyName, strElementName, strValue, strValue.Length, pmPropertyMetadata.m_nMaximumLength);
                   throw new STOJobCost.JobCostException(strMessage);
              }
              // Types without a case in this switch get no check beyond the length rules.
              switch(pmPropertyMetadata.m_eType)
              {
                   case PropertyMetadata.PropertyType.PT_UNDEFINED:
                   {
                        string strMessage = string.Format("Attempt made to set '{0}' property with undefined type on '{1}' element", strPropertyName, strElementName);
                        throw new STOJobCost.JobCostException(strMessage);
                   }
                   case PropertyMetadata.PropertyType.PT_DATE:
                   {
                        // Dates are checked by length only, so any ten-character string passes and
                        // its content is never parsed.
                        if(strValue.Length != 10)
                        {
                             string strMessage = string.Format("Attempt made to set '{0}' property with invalid date '{1}' on '{2}' element", strPropertyName, strValue, strElementName);
                             throw new STOJobCost.JobCostException(strMessage);
                        }
                        break;
                   }
                   case PropertyMetadata.PropertyType.PT_NUMERIC:
                   {
                        // Only digits and '.' are accepted, so a sign or exponent, as in '-5' or
                        // '1e3', is rejected before conversion.
                        foreach(char c in strValue)
                        {
                             if(! ((c == '.') || Char.IsNumber(c)))
                             {
                                  string strMessage = string.Format("Attempt made to set '{0}' property on '{1}' element with non-numeric value '{2}'", strPropertyName, strElementName, strValue);
                                  throw new STOJobCost.JobCostException(strMessage);
                             }
                        }
                        double dCheck = Convert.ToDouble(strValue);
                        // The minimum always applies: with m_dMinimumValue 1, the value '0.5'
                        // throws.
                        if(dCheck < pmPropertyMetadata.m_dMinimumValue)
                        {
                             string strMessage = string.Format("Attempt made to set '{0}' property on '{1}' element with a value '{2}' which is less than the minimum value '{3}'", strPropertyName, strElementName, strValue, pmPropertyMetadata.m_dMinimumValue);
                             throw new STOJobCost.JobCostException(strMessage);
                        }
                        // As with length, a maximum of 0 turns off the upper bound: with a maximum
                        // of 100, '150' throws, but with a maximum of 0 it passes.
                        if((pmPropertyMetadata.m_dMaximumValue != 0) && (dCheck > pmPropertyMetadata.m_dMaximumValue))
                        {
                             string strMessage = string.Format("Attempt made to set '{0}' property on '{1}' element with a value '{2}' which is greater than the maximum value '{3}'", strPropertyName, strElementName, strValue, pmPropertyMetadata.m_dMaximumValue);
                             throw new STOJobCost.JobCostException(strMessage);
                        }
                        break;
                   }
              };
         }
    }

    #endregion

    #region Commitment Class & Sorter

    /// <summary>
    /// Groups commitment item records under one job ID and phase; through CompareTo, instances sort
    /// by job ID and then by phase, for example with ArrayList.Sort.
    /// </summary>
    class Commitment : IComparable
    {
         public string m_strJobID = "";
         public string m_strPhase = "";

         /// <summary>
         /// Records kept in the order they were added; this field is private, so outside code reads
         /// them through CommitmentItemRecords.
         /// </summary>
         ArrayList m_alCommitmentItemRecords = new ArrayList();

         public Commitment(string strJobID, string strPhase)
         {
              m_strJobID = strJobID;
              m_strPhase = strPhase;
         }
         public void AddCommitmentItemRecord(CommitmentItemRecord cirCommitmentItemRecord)
         {
              m_alCommitmentItemRecords.Add(cirCommitmentItemRecord);
         }
         /// <summary>
         /// Copies the list, in list order, into a new typed array of the same length; the foreach
         /// casts each element, so the list must hold only CommitmentItemRecord objects.
         /// </summary>
         static private CommitmentItemRecord[] ConvertCommitmentItemRecordsArrayList(ArrayList alSource)
         {
              CommitmentItemRecord[] CommitmentItemRecords = new CommitmentItemRecord[alSource.Count];
              int nArrayIndex = 0;
              foreach(CommitmentItemRecord cirCommitmentItemRecord in alSource) CommitmentItemRecords[nArrayIndex++] = cirCommitmentItemRecord;
              return CommitmentItemRecords;
         }
         /// <summary>
         /// Each read builds a fresh array, so changing the array does not change the commitment,
         /// though the record objects are the same ones the list holds.
         /// </summary>
         public CommitmentItemRecord[] CommitmentItemRecords
         {
              get
              {
                   return ConvertCommitmentItemRecordsArrayList(m_alCommitmentItemRecords);
              }
         }
         /// <summary>
         /// Orders by job ID and breaks ties by phase, using culture-sensitive string.CompareTo.
         /// ('J1','B') against ('J1','A') compares phases and returns a positive value, while
         /// ('J1','Z') against ('J2','A') returns a negative value from the job IDs alone.
         /// </summary>
         public int CompareTo(object oSource)
         {
              Commitment cSource = (Commitment)oSource;
              if(m_strJobID == cSource.m_strJobID) return m_strPhase.CompareTo(cSource.m_strPhase);
              return m_strJobID.CompareTo(cSource.m_strJobID);
         }
    }
    #endregion

    #region CommitmentItemRecord Class

    /// <summary>
    /// A PropertyHolder whose allowed property names come from one static metadata list, with
    /// m_dQuantity and m_dAmount kept as separate numeric fields beside those properties.
    /// </summary>
    class CommitmentItemRecord : PropertyHolder
    {
         /// <summary>
         /// Static and shared by all instances; it stays empty until the first constructor call
         /// runs InitializeProperties.
         /// </summary>
         private static PropertyMetadataArrayList m_pmalPropertyMetadata = new PropertyMetadataArrayList();

         public const string m_strJobIDPropertyName = "JobID";
         public const string m_strPhasePropertyName = "Phase";
         public const string m_strPhaseDescriptionPropertyName = "PhaseDescription";
         public const string m_strPartNumberPropertyName = "PartNumber";
         public const string m_strDescriptionPropertyName = "Description";
         public const string m_strCostCodePropertyName = "CostCode";
         public const string m_strCostTypePropertyName = "CostType";
         public const string m_strUnitPropertyName = "Unit";
         public const string m_strUnitPricePropertyName = "UnitPrice";
         public const string m_strQuantityPropertyName = "Quantity";
         public const string m_strAmountPropertyName = "Amount";

         public double m_dQuantity = 0.0;
         public double m_dAmount = 0.0;

         public CommitmentItemRecord() : base("")
         {
              InitializeProperties();
         }
         /// <summary>
         /// Copies every property named in the shared metadata from source through GetProperty and
         /// SetProperty; m_dQuantity and m_dAmount are not in that list and keep 0.0 in the copy.
         /// </summary>
         public CommitmentItemRecord(CommitmentItemRecord source) : base("")
         {
              InitializeProperties();
              foreach(PropertyMetadata pmMetadata in m_pmalPropertyMetadata)
              {
                   SetProperty(pmMetadata.m_strName, source.GetProperty(pmMetadata.m_strName) );
              }
         }
         private void InitializeProperties()
         {
              // The Count check makes the fill happen once; later constructions find eleven
              // entries and add nothing, so no duplicate names build up.
              if( m_pmalPropertyMetadata.Count == 0)
              {
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strJobIDPropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strPhasePropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strPhaseDescriptionPropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strPartNumberPropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strDescriptionPropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strCostCodePropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strCostTypePropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUnitPropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUnitPricePropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strQuantityPropertyName)  );
                   m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strAmountPropertyName)  );
              }
         }
         /// <summary>
         /// Returns the shared static list itself rather than a copy, so any change to it affects
         /// every CommitmentItemRecord.
         /// </summary>
         public override PropertyMetadataArrayList GetPropertyMetadataArrayList()
         {
              return m_pmalPropertyMetadata;
         }
    }

    #endregion

}

namespace Sage.Applications.SDataIntegration.SageProjectManagement
{
     /// <summary>
     /// COM-registered message target that reuses one data access object for as long as the server
     /// and company names stay the same.
     /// </summary>
     [Guid("3A47145E-F88D-483C-B9B4-50DA6BE9AE23"), ProgId("Sage.ELNETIA.SPMSDataMessageTarget.v1")]
     [ComVisible(true)]
     public class SDataMessageTarget : Sage.Applications.SDataIntegration.SDataMessageTarget
     {
          /// <summary>
          /// Rebuilds only when nothing is cached or either name differs from the last call. Two
          /// calls with ('S1','C1') return the same instance; a following call with ('S1','C2')
          /// records the new names and creates a new object.
          /// </summary>
          protected override Sage.Applications.SDataIntegration.SDataJobCostDataAccess GetDataAccess(string strServerName, string strCompanyName)
          {
               if(DataAccess == null || strServerName != LastServerName || strCompanyName != LastCompanyName)
               {
                    LastServerName		= strServerName;
                    LastCompanyName		= strCompanyName;
                    DataAccess			= new SDataJobCostDataAccess(strServerName, strCompanyName);
               }
               return DataAccess;
          }
     }

}
