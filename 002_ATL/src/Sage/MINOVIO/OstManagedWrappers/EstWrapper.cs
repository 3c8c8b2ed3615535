using System;
using System.Collections.Generic;
using EstimatingEngine;

namespace Sage.MINOVIO.OstManagedWrappers
{
    /// <summary>
    /// The estimating engine as the takeoff integrator uses it: one open estimating database, the
    /// item or assembly selected in it, and one open estimate.
    /// </summary>
    public partial class EstWrapper : IDisposable
    {
        #region Member variables

        private EstimatingDatabase m_estimatingDatabase;

        private eEstimateObjectType m_objectType;

        private EstimatingItem m_selectedItem;

        private EstimatingAssembly m_selectedAssemblyHeader;

        private Estimate m_estimate;

        #endregion

        #region Database

        /// <summary>Reopens the database opened last; false when there is none or it cannot be opened.</summary>
        public bool OpenLastDatabase()
        {
            string folder = EstimatingDatabase.LastDatabase();
            return folder.Length > 0 && OpenDatabase(folder);
        }

        /// <summary>The database folder chosen by the user; "" on cancel.</summary>
        public string SelectDatabaseDialog()
        {
            return EstimatingDatabase.SelectDatabaseDialog();
        }

        /// <summary>Opens the database in the folder, replacing the open one and its selection.</summary>
        public bool OpenDatabase(string databaseFullPath)
        {
            EstimatingDatabase database = EstimatingDatabase.Open(databaseFullPath);
            if (database == null)
            {
                return false;
            }
            m_estimatingDatabase = database;
            m_objectType = eEstimateObjectType.eotNone;
            m_selectedItem = null;
            m_selectedAssemblyHeader = null;
            return true;
        }

        public bool IsDatabaseOpen()
        {
            return m_estimatingDatabase != null;
        }

        /// <summary>The open database's folder; "" when none is open.</summary>
        public string GetDatabasePath()
        {
            return IsDatabaseOpen() ? m_estimatingDatabase.Folder : "";
        }

        /// <summary>"" when the item is not found.</summary>
        public string GetItemDescription(string phase, string item)
        {
            EstimatingItem found = IsDatabaseOpen() ? m_estimatingDatabase.FindItem(phase, item) : null;
            return found == null ? "" : found.Description;
        }

        /// <summary>"" when the assembly is not found.</summary>
        public string GetAssemblyDescription(string assemblyId)
        {
            EstimatingAssembly found = IsDatabaseOpen() ? m_estimatingDatabase.FindAssembly(assemblyId) : null;
            return found == null ? "" : found.Description;
        }

        /// <summary>Formula variables as flat groups of six: name, unit, help, default, min, max.</summary>
        public string[] GetFormulaVariables(string formula)
        {
            return IsDatabaseOpen() ? Flatten(m_estimatingDatabase.GetFormulaVariables(formula)) : new string[0];
        }

        private static string[] Flatten(List<EstimatingVariable> variables)
        {
            var strings = new List<string>();
            foreach (EstimatingVariable variable in variables)
            {
                strings.AddRange(variable.ToArray());
            }
            return strings.ToArray();
        }

        #endregion

        #region Licence and release

        public bool ValidateEplanTakeoffLicense()
        {
            return TakeoffLicense.Validate();
        }

        public void ReleaseEplanTakeoffLicense()
        {
            TakeoffLicense.Release();
        }

        /// <summary>Drops the open estimate unsaved, the selection and the database.</summary>
        public void ReleaseResources()
        {
            m_estimate = null;
            m_objectType = eEstimateObjectType.eotNone;
            m_selectedItem = null;
            m_selectedAssemblyHeader = null;
            m_estimatingDatabase = null;
        }

        #endregion

        #region Selection

        public bool SelectItem(string phase, string item)
        {
            EstimatingItem found = IsDatabaseOpen() ? m_estimatingDatabase.FindItem(phase, item) : null;
            SetSelection(found, null);
            return found != null;
        }

        public bool SelectAssembly(string assemblyId)
        {
            EstimatingAssembly found = IsDatabaseOpen() ? m_estimatingDatabase.FindAssembly(assemblyId) : null;
            SetSelection(null, found);
            return found != null;
        }

        /// <summary>Selects the item picked in the item list; false on cancel (the selection stays).</summary>
        public bool SelectItemDialog()
        {
            EstimatingItem picked = IsDatabaseOpen() ? m_estimatingDatabase.SelectItemDialog() : null;
            if (picked != null)
            {
                SetSelection(picked, null);
            }
            return picked != null;
        }

        /// <summary>Selects the assembly picked in the assembly list; false on cancel (the selection stays).</summary>
        public bool SelectAssemblyDialog()
        {
            EstimatingAssembly picked = IsDatabaseOpen() ? m_estimatingDatabase.SelectAssemblyDialog() : null;
            if (picked != null)
            {
                SetSelection(null, picked);
            }
            return picked != null;
        }

        private void SetSelection(EstimatingItem item, EstimatingAssembly assembly)
        {
            m_selectedItem = item;
            m_selectedAssemblyHeader = assembly;
            m_objectType = item != null ? eEstimateObjectType.eotItem
                : assembly != null ? eEstimateObjectType.eotAssembly : eEstimateObjectType.eotNone;
        }

        public bool IsItemSelected()
        {
            return m_objectType == eEstimateObjectType.eotItem;
        }

        public bool IsAnAssemblySelected()
        {
            return m_objectType == eEstimateObjectType.eotAssembly;
        }

        #endregion

        #region Selected item

        public string GetSelectedItemPhaseCode()
        {
            return IsItemSelected() ? m_selectedItem.Phase : "";
        }

        public string GetSelectedItemItemCode()
        {
            return IsItemSelected() ? m_selectedItem.Code : "";
        }

        public string GetSelectedItemDescription()
        {
            return IsItemSelected() ? m_selectedItem.Description : "";
        }

        public string GetSelectedItemTakeoffUnitDescription()
        {
            return IsItemSelected() ? m_selectedItem.TakeoffUnit : "";
        }

        /// <summary>"" when the item has no formula.</summary>
        public string GetSelectedItemFormula()
        {
            return IsItemSelected() ? m_selectedItem.Formula : "";
        }

        #endregion

        #region Selected assembly

        public string GetSelectedAssemblyId()
        {
            return IsAnAssemblySelected() ? m_selectedAssemblyHeader.Id : "";
        }

        public string GetSelectedAssemblyDescription()
        {
            return IsAnAssemblySelected() ? m_selectedAssemblyHeader.Description : "";
        }

        public string GetSelectedAssemblyUnit()
        {
            return IsAnAssemblySelected() ? m_selectedAssemblyHeader.Unit : "";
        }

        public bool GetSelectedAssemblyHasAsmCalc()
        {
            return IsAnAssemblySelected() && m_selectedAssemblyHeader.HasAsmCalc;
        }

        /// <summary>The assembly's variables as flat groups of six, as GetFormulaVariables.</summary>
        public string[] GetSelectedAssemblyVariables()
        {
            return IsAnAssemblySelected() ? Flatten(m_selectedAssemblyHeader.Variables) : new string[0];
        }

        #endregion

        #region Estimate

        /// <summary>Creates and opens a new estimate file (*.pee) for the open database.</summary>
        public bool CreateEstimate(string estimateFullPath)
        {
            m_estimate = IsDatabaseOpen() ? Estimate.Create(estimateFullPath, m_estimatingDatabase) : null;
            return m_estimate != null;
        }

        public bool OpenEstimate(string estimateFullPath)
        {
            m_estimate = Estimate.Open(estimateFullPath);
            return m_estimate != null;
        }

        public bool EstimateContainsProjectItems(string projectGuid)
        {
            return m_estimate != null && m_estimate.ContainsProjectItems(projectGuid);
        }

        public void RemoveProjectItems(string projectGuid)
        {
            if (m_estimate != null)
            {
                m_estimate.RemoveProjectItems(projectGuid);
            }
        }

        /// <summary>Saves and closes the open estimate.</summary>
        public void CloseReleaseEstimate()
        {
            if (m_estimate != null)
            {
                m_estimate.Save();
                m_estimate = null;
            }
        }

        /// <summary>
        /// Takes off an item into the open estimate. False on an error; true with a non-empty msg
        /// for warnings. nameValuePairs: name, value, ...; an empty value uses the default.
        /// </summary>
        public bool TakeoffItem(string phase, string item, int refNum, string conditionName, bool appendConditionName,
            string conditionGuid, string projectGuid, string[] nameValuePairs, out string msg)
        {
            if (m_estimate == null || !IsDatabaseOpen())
            {
                msg = "Error: no estimate is open." + Environment.NewLine;
                return false;
            }
            return m_estimate.TakeoffItem(m_estimatingDatabase, phase, item, refNum, conditionName, appendConditionName,
                conditionGuid, projectGuid, nameValuePairs, out msg);
        }

        /// <summary>Takes off an assembly into the open estimate; results as for TakeoffItem.</summary>
        public bool TakeoffAssembly(string assemblyId, string conditionName, bool appendConditionName,
            string conditionGuid, string projectGuid, string[] nameValuePairs, out string msg)
        {
            if (m_estimate == null || !IsDatabaseOpen())
            {
                msg = "Error: no estimate is open." + Environment.NewLine;
                return false;
            }
            return m_estimate.TakeoffAssembly(m_estimatingDatabase, assemblyId, conditionName, appendConditionName,
                conditionGuid, projectGuid, nameValuePairs, out msg);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Resources are released only on an explicit Dispose; there is no finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
