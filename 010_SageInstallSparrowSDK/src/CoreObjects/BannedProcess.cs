/*
 * Holds one process rule: a process name, how a match is to be handled, and the failure and advice
 * messages to report. IsRunning takes a snapshot of the machine's processes and compares names
 * without regard to case. The handling is stored as a BANNED_PROC_HANDLING value but is read and
 * written as text through the Handling XML attribute, so the name, handling and messages
 * round-trip as attributes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    [Serializable ]
    public class BannedProcess
    {
        private String _sName;
        private String _sFailureMessage;
        private String _sAdviceMessage;
        private BANNED_PROC_HANDLING _eHandling;
        
        #region "Constructors"

        public BannedProcess()
        {
            _sName = "NoName";
            _eHandling = BANNED_PROC_HANDLING.LOG_ONLY;
            _sFailureMessage = "Default Failure Message.";
            _sAdviceMessage = "Default Advice Message";
        }
        /// <summary>
        /// Runs the parameterless constructor first, then replaces every default with the arguments
        /// as given. A null name is kept as null, and IsRunning then throws inside its try and
        /// reports false.
        /// </summary>
        public BannedProcess( String sName,
                                 BANNED_PROC_HANDLING eHandling,
                                 String sFailureMessage,
                                 String sAdviceMessage) : this()
                                    
        {
            _sName = sName;
            _eHandling = eHandling;
            _sFailureMessage = sFailureMessage;
            _sAdviceMessage = sAdviceMessage;
        }

        #endregion
        
        
        public BANNED_PROC_HANDLING GetHandlingType()
        {
            return _eHandling;
        }

        public Boolean IsRunning()
        {
            Boolean bRet;
            try
            {
                bRet = false;
                Process[] processArray = Process.GetProcesses();
                foreach (Process p in processArray)
                {
                    // Process names come without an extension, so a configured name matches with
                    // or without ".exe" or ".dll", and case is ignored. For example, "Setup.EXE"
                    // matches a process named "setup" because "setup" + ".exe" equals "setup.exe".
                    if (p.ProcessName.ToLower() == _sName.ToLower() ||
                        p.ProcessName.ToLower() + ".exe" == _sName.ToLower() ||
                        p.ProcessName.ToLower() + ".dll" == _sName.ToLower())
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while taking the snapshot or reading a name ends the whole scan
                // with false, even if a later process would have matched.
                bRet = false;
            }
            return bRet;
        }
        #region "XML Attribute Properties"
        [XmlAttribute(DataType = "string")]
        public String Name
        {
            get { return _sName; }
            set { _sName = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String Handling
        {
            get 
            {
                return _eHandling.ToString(); 
            }
            set 
            {
                // Only the exact upper-case names match, which is the same text the getter
                // returns. Anything else, such as "retry" or null, leaves the current handling
                // unchanged.
                switch (value)
                {
                    case "RETRY":
                        _eHandling = BANNED_PROC_HANDLING.RETRY;
                        break;
                    case "ABORT":
                        _eHandling = BANNED_PROC_HANDLING.ABORT;
                        break;
                    case "LOG_ONLY":
                        _eHandling = BANNED_PROC_HANDLING.LOG_ONLY;
                        break;
                }
            }
        }
        [XmlAttribute(DataType = "string")]
        public String FailureMessage
        {
            get { return _sFailureMessage; }
            set { _sFailureMessage = value; }
        }
        [XmlAttribute(DataType = "string")]
        public String AdviceMessage
        {
            get { return _sAdviceMessage; }
            set { _sAdviceMessage = value; }
        }
        #endregion

    }

}
