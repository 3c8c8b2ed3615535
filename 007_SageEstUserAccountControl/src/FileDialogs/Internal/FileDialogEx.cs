using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sage.Assertion;
using Sage.Configuration;
using Sage.PInvoke;
using Reg = Sage.Configuration.EstimatingDataRegistry;
using DialogBoxResult = System.Windows.Forms.DialogResult;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
    /// <summary>
    /// Wraps the Win32 GetSaveFileName dialog so the code can hide standard controls and relabel
    /// buttons through a hook procedure.
    /// </summary>
    internal class FileDialogEx
    {   
        /// <summary>
        /// Launch the actual custom dialog, this is the only public method (besides properties).
        /// </summary>
        /// <returns></returns>
        public DialogBoxResult ShowDialog()
        {
            OPENFILENAME ofn = new OPENFILENAME();
            // lStructSize must be set from the marshalled size before anything else, because the
            // dialog checks it to pick the structure version.
            ofn.lStructSize = Marshal.SizeOf(ofn);
            
            // Win32 expects description/pattern pairs separated by NUL and ended by a double NUL. For example,
            // ".xls|Excel" becomes "Excel\0*.xls\0", and the marshaller adds the final terminator.
            ofn.lpstrFilter = BuildWin32Filter(m_Filter) + '\0';
            // The 512 spaces give the dialog buffer room to write a longer chosen path back.
            // nMaxFile must equal this padded length.
            ofn.lpstrFile = m_FileName + new string(' ', 512);
            ofn.nMaxFile = ofn.lpstrFile.Length;
            
            // The title buffer is padded the same way so the returned file title fits.
            ofn.lpstrFileTitle = System.IO.Path.GetFileName(m_FileName) + new string(' ', 512);
            ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
            
            ofn.lpstrTitle = "Save file as";
            ofn.lpstrDefExt = m_DefaultExt;
            // Owning the dialog by the active form makes it modal to that form. This needs an
            // active form at the time of the call.
            ofn.hwndOwner = Form.ActiveForm.Handle;  // Assign the modal FileOpenDialog to the parent form.
            m_ActiveScreen = Screen.FromControl(Form.ActiveForm);

            // To ensure the hook procedure is called, specify the OFN_ENABLEHOOK flag in the Flags member.
            // The OFN_EXPLORER flag determines which version of the dialog box you get. See documentation for the OPENFILENAME structure
            // for information about additional flags which can be specified in the Flags member.
            ofn.Flags = (int)(OpenFileDialogFlags.OFN_OVERWRITEPROMPT |
                              OpenFileDialogFlags.OFN_HIDEREADONLY |
                              OpenFileDialogFlags.OFN_ENABLEHOOK |
                              OpenFileDialogFlags.OFN_PATHMUSTEXIST |
                              OpenFileDialogFlags.OFN_NOTESTFILECREATE |
                              OpenFileDialogFlags.OFN_EXPLORER);
         
            // Set up the hook procedure which is actually a function call back to us.
            ofn.lpfnHook = new OFNHookProcDelegate(HookProc);
            // Outside the NT platform family, the trailing 12 bytes of the newer structure are
            // dropped, so older comdlg versions accept the size.
            const int rawDataOffset = 12;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                ofn.lStructSize = ofn.lStructSize - rawDataOffset; // Earlier versions of 98 and certain NT don't support this raw data - same situation with 95
            }

            // A false result means either the user cancelled or an error occurred.
            // CommDlgExtendedError tells the two apart.
            if (!Sage.PInvoke.COMDLG32.GetSaveFileName(ref ofn)) // Call this function to display the "save as" dialog box and get our responses into ofn.
            {
                int err = Sage.PInvoke.COMDLG32.CommDlgExtendedError();

                // A nonzero code is a real dialog failure and is thrown. Zero means the user
                // cancelled.
                if (err != 0)
                {
                    throw new ApplicationException("Couldn't show file open dialog - " + err);
                }
                return DialogBoxResult.Cancel;
            }

            // The result holds the path the dialog wrote back, followed by whatever remains of the
            // buffer contents.
            m_FileName = ofn.lpstrFile;
            return DialogBoxResult.OK;
        }


        private static string BuildWin32Filter(string filter)
        {
            string[] parts = filter.Split('|');
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                sb.Append(parts[i + 1]).Append('\0').Append('*').Append(parts[i]).Append('\0');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Filters as File Extensions ".*" (asterisk denotes All Files) 
        /// <example>
        /// m_Filter = ".xlsx|Excel|.xls|Excel97-2003|.*|All Files";
        /// </example>
        /// <remarks>
        /// See (Excel Extensions for description: https://support.office.com/en-us/article/Excel-specifications-and-limits-E5D1A7FB-5056-4508-A549-518D126A5E5A?CorrelationId=313fead6-ebc0-4fca-92a9-e97cd7bb1732&amp;ui=en-US&amp;rs=en-US&amp;ad=US);
        /// </remarks>
        /// </summary>
        public string Filter
        {
            get
            {
                return m_Filter;
            }
            set
            {
                m_Filter = value;
            }
        }

        public string FileName
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }
        }

        public string DefaultExt
        {
            get
            {
                return m_DefaultExt;
            }
            set
            {
                m_DefaultExt = value;
            }
        }

        public string OkButtonText
        {
            get
            {
                return m_okButtonText;
            }
            set
            {
                m_okButtonText = value;
            }
        }

        public string CancelButtonText
        {
            get
            {
                return m_cancelButtonText;
            }
            set
            {
                m_cancelButtonText = value;
            }
        }
        public bool ShowOkButton
        {
            get
            {
                return m_showOkButton;
            }
            set
            {
                m_showOkButton = value;
            }
        }

        public bool ShowCancelButton
        {
            get
            {
                return m_showCancelButton;
            }
            set
            {
                m_showCancelButton = value;
            }
        }

        public bool ShowFilename
        {
            get
            {
                return m_showFilename;
            }
            set
            {
                m_showFilename = value;
            }
        }

        public bool ShowFolders
        {
            get
            {
                return m_showFolders;
            }
            set
            {
                m_showFolders = value;
            }
        }

        public bool ShowFilesOfType
        {
            get
            {
                return m_showFilesOfType;
            }
            set
            {
                m_showFilesOfType = value;
            }
        }

        public bool ShowDrives
        {
            get
            {
                return m_showDrives;
            }
            set
            {
                m_showDrives = value;
            }
        }

        public bool ShowHelp
        {
            get
            {
                return m_showHelp;
            }
            set
            {
                m_showHelp = value;
            }
        }

        public bool ShowReadOnly
        {
            get
            {
                return m_showReadOnly;
            }
            set
            {
                m_showReadOnly = value;
            }
        }

        public bool ShowNetworkButton
        {
            get
            {
                return m_showNetworkButton;
            }
            set
            {
                m_showNetworkButton = value;
            }
        }

        /// <summary>
        /// These start empty, so an unset filter becomes a single NUL, and an unset default
        /// extension adds none.
        /// </summary>
        private string m_Filter = "";

        private string m_DefaultExt = "";

        private string m_FileName = "";

        /// <summary>
        /// Every control is shown by default. HookProc hides only the ones switched off.
        /// </summary>
        private bool m_showOkButton = true;

        private bool m_showCancelButton = true;

        private bool m_showFilename = true;

        private bool m_showFolders = true;

        private bool m_showFilesOfType = true;

        private bool m_showDrives = true;

        private bool m_showHelp = true;

        private bool m_showReadOnly = true;

        private bool m_showNetworkButton = true;

        /// <summary>
        /// Control ids below are the standard common-dialog template ids. They are looked up on the
        /// dialog's parent window.
        /// </summary>
        const int WM_USER = 0x0400;

        // buttons
        const int BFFM_SETOKTEXT = (WM_USER + 105); // 0x0469 = 1129
        const int IDOK = 0x1;
        const int IDCANCEL = 0x2;

        // static texts
        const int stc3 = 0x442; // file 'name' need to display this to get 'Text in edt1 above'
        const int edt1 = 0x480; // file 'name'
        const int stc1 = 0x440; // folders 'look in'
        const int lst2 = 0x461; // folders 'list'
        const int stc2 = 0x441; // Files of type

        // dropdowns
        const int cmb1 = 0x470; // Files of type (hidden because of the new way explorer handles the file extension) - LISTBOX COMBO
        const int stc4 = 0x443; // Drive 'type'
        const int cmb2 = 0x471; // Drive name - LISTBOX AS COMBO (drop box type list when clicked - 'select' action required)

        // buttons
        const int pshHelp = 0xf;
        // check disable file extension hides - filter textboxes - 'Preview pane' is the only thing that disappears if there is no file type
        // hide combo1 + update static for ext types.
        const int chx1 = 0x410; // Read Only - Open as 'read-only'
        const int psh14 = 0x40d; // 'Network' - browse
        // make sure resize is turned off to handle this - hide scrolls and show scroll when the dropdown is the only indicator showing on the form.

        const int SWP_NOSIZE = 0x0001;
        const int SWP_NOMOVE = 0x0002;
        const int SWP_NOZORDER = 0x0004;

        private Screen m_ActiveScreen;

        /// <summary>
        /// Null or empty means the cancel caption is left unchanged.
        /// </summary>
        private string m_okButtonText;

        private string m_cancelButtonText;

        
        /// <summary>
        /// Handle the hook procedure callback to customize the child window.
        /// </summary>
        int HookProc(int hdlg, int msg, int wParam, int lParam)
        {
            //Looking for an open message
            WindowsMessages wm = (WindowsMessages) msg;

            // Customizing happens once, on WM_INITDIALOG, after the dialog's child controls exist.
            if (wm == WindowsMessages.WM_INITDIALOG)
            {
                // With OFN_EXPLORER the hook receives a child dialog, so the standard controls
                // belong to its parent.
                IntPtr parentHandle = User32.GetParent((IntPtr) hdlg);
                //
                // MOVE-RESIZE-REMOVE ELEMENTS HERE...
                //
                if (!this.ShowOkButton)
                {
                    int okHandle = User32.GetDlgItem(parentHandle, IDOK);
                    User32.ShowWindow(new IntPtr(okHandle), ShowWindowCommand.SW_HIDE); 
                }
                if (!this.ShowCancelButton)
                {
                    int cancelHandle = User32.GetDlgItem(parentHandle, IDCANCEL);
                    User32.ShowWindow(new IntPtr(cancelHandle), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowFilename)
                {
                    // Both the label and the edit box are hidden, so no orphaned caption is left
                    // behind.
                    int fileLabel = User32.GetDlgItem(parentHandle, stc3);
                    User32.ShowWindow(new IntPtr(fileLabel), ShowWindowCommand.SW_HIDE);
                    int fileEntry= User32.GetDlgItem(parentHandle, edt1);
                    User32.ShowWindow(new IntPtr(fileEntry), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowFolders)
                {
                    int foldersLabel = User32.GetDlgItem(parentHandle, stc1);
                    User32.ShowWindow(new IntPtr(foldersLabel), ShowWindowCommand.SW_HIDE);
                    int folderLabel = User32.GetDlgItem(parentHandle, lst2);
                    User32.ShowWindow(new IntPtr(folderLabel), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowFilesOfType)
                {
                    int filesTypeLabel = User32.GetDlgItem(parentHandle, stc2);
                    User32.ShowWindow(new IntPtr(filesTypeLabel), ShowWindowCommand.SW_HIDE);
                    int filesTypeContent = User32.GetDlgItem(parentHandle, cmb1);
                    User32.ShowWindow(new IntPtr(filesTypeContent), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowDrives)
                {
                    int foldersLabel = User32.GetDlgItem(parentHandle, stc4);
                    User32.ShowWindow(new IntPtr(foldersLabel), ShowWindowCommand.SW_HIDE);
                    int drivesContent = User32.GetDlgItem(parentHandle, cmb2);
                    User32.ShowWindow(new IntPtr(drivesContent), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowHelp)
                {
                    int helpButton = User32.GetDlgItem(parentHandle, pshHelp);
                    User32.ShowWindow(new IntPtr(helpButton), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowReadOnly)
                {
                    int readOnlyBox = User32.GetDlgItem(parentHandle, chx1);               
                    User32.ShowWindow(new IntPtr(readOnlyBox), ShowWindowCommand.SW_HIDE);
                }
                if (!this.ShowNetworkButton)
                {
                    int networkButton = User32.GetDlgItem(parentHandle, psh14);
                    User32.ShowWindow(new IntPtr(networkButton), ShowWindowCommand.SW_HIDE);
                }

                // Only the cancel caption is applied. OkButtonText is stored but is not sent to
                // the dialog here.
                if(!string.IsNullOrEmpty(this.CancelButtonText))
                {
                    User32.SetDlgItemText(parentHandle, IDCANCEL, this.CancelButtonText);
                }
            }

            // Returning 0 lets the dialog carry on with its default handling of every message.
            return 0;
        }
    }
}
