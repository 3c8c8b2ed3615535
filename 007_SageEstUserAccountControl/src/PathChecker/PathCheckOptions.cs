/*
 * Holds a set of PathCheckFlags bits and a parent window handle, exposed to COM, that tell the
 * path checker which checks and dialogs to run. Every flag read and write goes through the static
 * GetFlagValue and SetFlagValue helpers, which work on the Options property of any
 * IPathCheckOptions, so the instance overloads and the dialog helpers share one bit logic. The
 * Parent handle is not stored here but passed through to a ParentWindowWrapper, and the copy
 * constructor carries it over along with the flags. Empty and NotificationOption build a new
 * instance on each access, so a caller can change the result without affecting anyone else.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Sage.EstUserAccountControl.Internal;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;

namespace Sage.EstUserAccountControl.PathChecker
{
    /// <summary>
    /// COM clients reach this class only through IPathCheckOptions, because ClassInterfaceType.None
    /// generates no class interface; the Guid and ProgId identify it for registration and late
    /// binding.
    /// </summary>
    [ComVisible(true)]
    [Guid("974A90A3-F896-46d1-B3A3-1E47D6E27EFF")]
    [ProgId("Sage.EstimatingPathCheckOptions")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PathCheckOptions : IPathCheckOptions
    {
        /// <summary>
        /// Returns a new instance on each read, with every flag bit cleared by ResetOptions.
        /// </summary>
        public static PathCheckOptions Empty
        {
            get
            {
                var tmp = new PathCheckOptions();
                tmp.ResetOptions();
                return tmp;
            }
        }

        /// <summary>
        /// Returns a new instance whose only set flag is Notify, because the bits are cleared
        /// before Notify is ORed in.
        /// </summary>
        public static PathCheckOptions NotificationOption
        {
            get
            {
                var tmp = new PathCheckOptions();
                tmp.ResetOptions();
                tmp.SetFlagValue(PathCheckFlags.Notify, true);
                return tmp;
            }
        }




        #region Constructor(s)

        // *********************************************************************
        /// <summary>Default constructor.  No flags are set.</summary>
        // *********************************************************************
        public PathCheckOptions()
        {
        }

        // *********************************************************************
        /// <summary>Copy constructor which sets all internal members to the specified parameter's values</summary>
        // *********************************************************************
        public PathCheckOptions(PathCheckOptions copy)
        {
            // A null copy leaves the defaults in place: no flags and a new wrapper. ParentWindow
            // is assigned before Parent, so the handle is written into the wrapper this instance
            // now holds.
            if (copy != null)
            {
                Options = copy.Options;
                ParentWindow = copy.ParentWindow;
                Parent = copy.Parent;
            }
        }

        /// <summary>
        /// Clears the flags only; the parent window and its handle are kept.
        /// </summary>
        public void ResetOptions()
        {
            m_flags = PathCheckFlags.None;
        }

        #endregion

        #region IPathManagerOptions Implementation

        private PathCheckFlags m_flags = PathCheckFlags.None;
        /// <summary>A flag value to indicate what class and file path validation functions
        /// to execute</summary>
        public PathCheckFlags Options
        {
            get { return m_flags; }
            set { m_flags = value; }
        }

        /// <summary>
        /// Reads and writes the handle on the current ParentWindow, so replacing ParentWindow also
        /// changes what Parent returns.
        /// </summary>
        public IntPtr Parent
        {
            get { return ParentWindow.Handle; }
            set { ParentWindow.Handle = value; }
        }

        private ParentWindowWrapper m_parentWindow = new ParentWindowWrapper();
        internal ParentWindowWrapper ParentWindow
        {
            get { return m_parentWindow; }
            set { m_parentWindow = value; }
        }

        #endregion

        // *********************************************************************
        #region Public Utility Functions

        // *********************************************************************
        /// <summary>Checks to see if the check is occurring for the open/save/browse dialog</summary>
        // *********************************************************************
        internal bool IsCheckForDialog()
        {
            // True when at least one of the three dialog bits is set, whatever other bits are
            // present.
            return (this.GetFlagValue(PathCheckFlags.BrowseFolderDialog) ||
                    this.GetFlagValue(PathCheckFlags.OpenFileDialog) ||
                    this.GetFlagValue(PathCheckFlags.SaveFileDialog));
        }

        // *********************************************************************
        /// <summary>Disables the open/save/browse dialog flag options</summary>
        // *********************************************************************
        internal void ResetDialogFlags()
        {
            // Clears the three dialog bits one at a time and leaves every other bit as it was.
            this.SetFlagValue(PathCheckFlags.BrowseFolderDialog, false);
            this.SetFlagValue(PathCheckFlags.OpenFileDialog, false);
            this.SetFlagValue(PathCheckFlags.SaveFileDialog, false);
        }

        // *********************************************************************
        /// <summary>Gets the value of the enum flag from the member m_flags member</summary>
        // *********************************************************************
        internal bool GetFlagValue(PathCheckFlags value)
        {
            return GetFlagValue(value, this);
        }

        // *********************************************************************
        /// <summary>Gets the value of the enum flag from the member m_flags member</summary>
        // *********************************************************************
        internal static bool GetFlagValue(PathCheckFlags value, IPathCheckOptions options)
        {
            // True only if every bit of value is set, so a combined value needs all of its parts:
            // with Options 0b0101, value 0b0001 gives true and 0b0011 gives false. A value with no
            // bits always gives true.
            return ((options.Options & value) == value);
        }

        // *********************************************************************
        /// <summary>Sets the value of the enum flag by or'ing its value to the m_flags member</summary>
        // *********************************************************************
        internal void SetFlagValue(PathCheckFlags value, bool isEnabled)
        {
            SetFlagValue(value, isEnabled, this);
        }

        // *********************************************************************
        /// <summary>Sets the value of the enum flag by or'ing its value to the m_flags member</summary>
        // *********************************************************************
        internal static void SetFlagValue(PathCheckFlags value, bool isEnabled, IPathCheckOptions options)
        {
            // Works through the interface, so any IPathCheckOptions implementation can be changed;
            // only the bits in value are touched.
            if (isEnabled)
            {
                options.Options |= value;
            }
            else
            {
                // Clearing ANDs with the complement: Options 0b0111 with value 0b0010 becomes
                // 0b0101.
                options.Options = options.Options & ~value;
            }
        }

        #endregion

        #region ToString

        // *********************************************************************
        /// <summary>Determines what flags were set on the string represenatation of this object instance</summary>
        // *********************************************************************
        public override string ToString()
        {
            var output = new System.Text.StringBuilder();

            // Walks every declared PathCheckFlags value and writes one line for each value whose
            // bits are all set. A member equal to zero would always be listed, and a combined
            // member is listed only when all of its parts are set.
            foreach (int item in Enum.GetValues(typeof(PathCheckFlags)))
            {
                var val = (PathCheckFlags)item;
                if (this.GetFlagValue(val))
                {
                    output.AppendLine(string.Format("{0} = Enabled", val.ToString()));
                }
            }
            return output.ToString();
        }

        #endregion
    }
}
