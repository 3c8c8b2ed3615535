/*
 * Saves and restores UI state and a few options through the inherited settings store, under keys
 * rooted at "settings". A control's settings are addressed by a slash-separated path built from
 * the enclosing form's name, a type prefix and the normalized control name, for example
 * settings/window_F/grid_G/column_C. Window bounds are checked against the current screens before
 * being applied, and splitter positions are rescaled to the current width. Each Set method has a
 * Get counterpart, and the two must build the same path for a value to round-trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Sage.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace OstIntegrator
{    
    internal class OstSettings : Sage.EstUserAccountControl.Settings.LegacySettings
    {
        public const string settingsKey = "settings";
        public const string windowPrefix = "window_";
        public const string gridPrefix = "grid_";
        public const string checkboxPrefix = "checkbox_";
        public const string splitcontainerPrefix = "splitcontainer_";
        public const string columnPrefix = "column_";
        public const string namefilterPrefix = "namefilter_";
        public const string widthKey = "width";
        public const string splitterDistanceKey = "splitterdistance";
        public const string checkedKey = "checked";
        public const string emptynameKey = "emptyname";
        /// <summary>
        /// Values for the authentication setting; GetAuthenticationType falls back to the Windows
        /// value.
        /// </summary>
        public static string authenticationWindows = "Windows";
        public static string authenticationSql = "SQL";
        public static string lastSqlDatasourceKey = "lastsqldatasource";
        public const string authenticationKey = "authentication";
        /// <summary>
        /// Setting names under the settings key, used by the append-condition-name and
        /// skip-zero-conditions options.
        /// </summary>
        public static string appendConditonName = "appendconditionname";
        public static string skipZeroConditions = "skipzeroconditions";

        /// <summary>
        /// Starts from the control's parent, so the control itself is never matched. Returns the
        /// name of the nearest enclosing Form, or an empty string when there is none.
        /// </summary>
        string GetFormContainerName(Control control)
        {
            while (control.Parent != null)
            {
                control = control.Parent;
                if (control is Form)
                {
                    return control.Name;
                }
            }
            return "";
        }
        string GetWindowPath(Control control)
        {
            string path = OstSettings.settingsKey + '/' + OstSettings.windowPrefix +
                PathUtils.Normalize(GetFormContainerName(control));
            return path;
        }
        /// <summary>
        /// A Form gets just its window path. Grids, split containers and check boxes get their type
        /// prefix, and any other control falls under "unknowncontrol" joined directly to its name.
        /// </summary>
        string GetControlPath(Control control)
        {
            string path = GetWindowPath(control);
            string prefix = "unknowncontrol";
            if (control is Form)
            {
                return path;
            }
            if (control is DataGridView)
            {
                prefix = gridPrefix;
            }
            else if (control is SplitContainer)
            {
                prefix = splitcontainerPrefix;
            }
            else if (control is CheckBox)
            {
                prefix = checkboxPrefix;
            }
            return path + '/' + prefix + PathUtils.Normalize(control.Name);
        }
        /// <summary>
        /// Name filters are keyed by their own name rather than by a form: settings/namefilter_
        /// followed by the normalized filter name.
        /// </summary>
        string GetNameFilterPath(NameFilter nameFilter)
        {
            return settingsKey + '/'+ namefilterPrefix +
                PathUtils.Normalize(nameFilter.Name);
        }
        // sanity check on some cockamamie settings not in virtual desktop
        bool ValidateWindowSetting(ref Window windowSetting)
        {
            // Rejects an all-zero or inverted rectangle and accepts one that fits inside any
            // screen. A maximized window that covers a whole screen is snapped to that screen's
            // bounds; for example, maximized bounds (-8,-8)-(1928,1088) over a 1920x1080 screen at
            // the origin become (0,0)-(1920,1080). The ref parameter passes that snap back to the
            // caller.
            if (windowSetting.Left == 0 && windowSetting.Right == 0 && 
                windowSetting.Top == 0 && windowSetting.Bottom == 0)
            {
                return false;
            }
            if (windowSetting.Left >= windowSetting.Right || 
                windowSetting.Top >= windowSetting.Bottom)
            {
                return false;
            }
            Point loc = new Point(windowSetting.Left, windowSetting.Top);
            Size size= new Size(windowSetting.Right-windowSetting.Left, 
                windowSetting.Bottom-windowSetting.Top);
            Rectangle windowRect = new Rectangle(loc, size);
            foreach (Screen screen in  Screen.AllScreens)
            {
                Rectangle screenRect = screen.Bounds;
                if (screenRect.Contains(windowRect))
                {                    
                    return true;
                }
                else if (windowRect.Contains(screen.Bounds) && windowSetting.Style == WindowShowStyle.SW_MAXIMIZE)
                {
                    windowSetting.Left = screen.Bounds.Left;
                    windowSetting.Top = screen.Bounds.Top;
                    windowSetting.Right = screen.Bounds.Right;
                    windowSetting.Bottom = screen.Bounds.Bottom;
                    return true;
                }
            }
            // No screen matched, so the caller leaves the form's current placement unchanged.
            return false;
        }

        public OstSettings() : this(null)
        {
        }
        public OstSettings(UserProfile? profile) : base(EstimatingDataRegistryKey.OBIAnalyticsIntegrator, profile)
        {
        }
        /// <summary>
        /// Records the form's outer bounds as left, top, right and bottom, together with whether it
        /// is maximized.
        /// </summary>
        public void SetWindowSetting(Form window)
        {
            Window windowInfo = new Window();
            windowInfo.Left = window.Location.X;
            windowInfo.Top = window.Location.Y;
            windowInfo.Right = window.Location.X + window.Size.Width;
            windowInfo.Bottom = window.Location.Y + window.Size.Height;
            windowInfo.Style = (window.WindowState == FormWindowState.Maximized) ? WindowShowStyle.SW_MAXIMIZE : WindowShowStyle.SW_NORMAL;
            // The key is built from the form's own name. GetWindowPath would use the name of the
            // enclosing form instead, which is empty for a top-level form.
            string ctrlPath = windowPrefix + PathUtils.Normalize(window.Name);
            SetWindowSetting(settingsKey, ctrlPath, windowInfo);
        }
        /// <summary>
        /// Reads back what SetWindowSetting stored and applies location, size and state only when
        /// ValidateWindowSetting accepts them, using the possibly snapped bounds.
        /// </summary>
        public void GetWindowSetting(ref Form window)
        {
            Window windowInfo = new Window();
            string ctrlPath = OstSettings.windowPrefix + PathUtils.Normalize(window.Name);
            windowInfo = GetWindowSetting(OstSettings.settingsKey, ctrlPath);
            if (ValidateWindowSetting(ref windowInfo))
            {
                window.Location = new Point(windowInfo.Left, windowInfo.Top);
                window.Size = new Size(windowInfo.Right - windowInfo.Left,
                    windowInfo.Bottom - windowInfo.Top);
                window.WindowState = (windowInfo.Style == WindowShowStyle.SW_MAXIMIZE) ?
                    FormWindowState.Maximized : FormWindowState.Normal;
            }
        }
        /// <summary>
        /// Saves the row-header width and each column's width under the grid's path, one entry per
        /// column name.
        /// </summary>
        public void SetGridSetting(DataGridView grid)
        {
            string path = GetControlPath(grid);
            // First the RowHeader width: "column_RowHeaders"
            string columnPath = path + '/' + OstSettings.columnPrefix + "RowHeaders";
            SetIntSetting(columnPath, widthKey, grid.RowHeadersWidth);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                columnPath = path + '/' + OstSettings.columnPrefix +
                    PathUtils.Normalize(column.Name);
                SetIntSetting(columnPath, widthKey, column.Width);
            }
        }
        /// <summary>
        /// Reads widths from the same paths SetGridSetting writes, passing each current width as
        /// the fallback argument.
        /// </summary>
        public void GetGridSetting(ref DataGridView grid)
        {
            string path = GetControlPath(grid);
            // First the RowHeader width: "column_RowHeaders"
            string columnPath = path + '/' + OstSettings.columnPrefix + "RowHeaders";
            grid.RowHeadersWidth = GetIntSetting(columnPath, widthKey, grid.RowHeadersWidth);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                columnPath = path + '/' + OstSettings.columnPrefix + 
                    PathUtils.Normalize(column.Name);
                column.Width = GetIntSetting(columnPath, widthKey, column.Width);
            }
        }
        /// <summary>
        /// Stores the width along with the distance so that the split can later be restored as a
        /// proportion.
        /// </summary>
        public void SetSplitContainerSetting(SplitContainer splitContainer)
        {
            string path = GetControlPath(splitContainer);
            SetIntSetting(path, splitterDistanceKey, splitContainer.SplitterDistance);
            SetIntSetting(path, widthKey, splitContainer.Width);
        }
        /// <summary>
        /// Restores the splitter as a fraction of the saved width: a distance of 200 saved at width
        /// 800 gives 0.25, so at width 1000 the splitter goes to 250. Nothing changes unless both
        /// saved values are positive and the width exceeds the distance.
        /// </summary>
        public void GetSplitContainerSetting(ref SplitContainer splitContainer)
        {
            string path = GetControlPath(splitContainer);
            int splitterDistance = GetIntSetting(path, splitterDistanceKey);
            int width = GetIntSetting(path, widthKey);
            if (width > 0 && splitterDistance > 0 && width > splitterDistance)
            {
                // old distance doesn't work with new form size
                double split = Convert.ToDouble(splitterDistance) / Convert.ToDouble(width);
                splitterDistance = Convert.ToInt32(Math.Round(splitContainer.Width * split));
                splitContainer.SplitterDistance = splitterDistance;
            }
        }
        public void SetCheckBoxSetting(CheckBox checkBox)
        {
            string path = GetControlPath(checkBox);
            SetBoolSetting(path, checkedKey, checkBox.Checked);
        }
        /// <summary>
        /// Returns the stored state instead of applying it, passing the box's current Checked value
        /// as the fallback.
        /// </summary>
        public bool GetCheckBoxSetting(CheckBox checkBox)
        {
            string path = GetControlPath(checkBox);
            return GetBoolSetting(path, checkedKey, checkBox.Checked);
        }
        /// <summary>
        /// Writes one boolean per search string. An empty search string is stored under
        /// "nameisempty" so that it has a non-empty setting name.
        /// </summary>
        public void SetNameFilterSetting(NameFilter nameFilter)
        {
            string path = GetNameFilterPath(nameFilter);
            foreach (KeyValuePair<string, bool> kvp in nameFilter)
            {
                string searchString = kvp.Key;
                if (searchString.Length == 0) searchString = "nameisempty";
                SetBoolSetting(path, searchString, kvp.Value);
            }
        }
        /// <summary>
        /// Takes a snapshot of the keys before assigning through the indexer. Each read maps an
        /// empty key to "nameisempty", matching SetNameFilterSetting, and passes true as the
        /// fallback.
        /// </summary>
        public void GetNameFilterSetting(ref NameFilter nameFilter)
        {
            string path = GetNameFilterPath(nameFilter);
            var searchStrings = nameFilter.Keys.ToList();
            string searchString = "";
            foreach (string s in searchStrings)
            {
                searchString = s;
                if (s.Length == 0) searchString = "nameisempty";
                nameFilter[s] = GetBoolSetting(path, searchString, true);
            }
        }
        /// <summary>
        /// Falls back to authenticationWindows when no type has been saved.
        /// </summary>
        public string GetAuthenticationType()
        {
            string windowsAndSql = GetStringSetting(OstSettings.settingsKey,
                OstSettings.authenticationKey, OstSettings.authenticationWindows);
            return windowsAndSql;
        }
        public void SetAuthenticationType(string type)
        {
            // type is Windows or SQL
            SetStringSetting(OstSettings.settingsKey, OstSettings.authenticationKey, type);
        }
        /// <summary>
        /// "(local)" is the fallback data source.
        /// </summary>
        public string GetLastSqlDataSource()
        {
            string datasource = GetStringSetting(OstSettings.settingsKey,
                OstSettings.lastSqlDatasourceKey, "(local)");
            return datasource;
        }
        public void SetLastSqlDataSource(string datasource)
        {
            SetStringSetting(OstSettings.settingsKey, OstSettings.lastSqlDatasourceKey, datasource);
        }
        public bool GetAppendConditionName()
        {
            bool appendName = GetBoolSetting(OstSettings.settingsKey, OstSettings.appendConditonName, true);
            return appendName;
        }
        public void SetAppendConditionName(bool append)
        {
            SetBoolSetting(OstSettings.settingsKey, OstSettings.appendConditonName, append);
        }
        /// <summary>
        /// Falls back to false, whereas GetAppendConditionName falls back to true.
        /// </summary>
        public bool GetSkipZeroConditions()
        {
            bool zeroIsValue = GetBoolSetting(OstSettings.settingsKey, OstSettings.skipZeroConditions, false);
            return zeroIsValue;
        }
        public void SetSkipZeroConditions(bool append)
        {
            SetBoolSetting(OstSettings.settingsKey, OstSettings.skipZeroConditions, append);
        }
    }
}
