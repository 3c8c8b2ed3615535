/*
 * Describes one registry operation against a root hive and carries it out when PerformAction is
 * called: create or delete a key, or write, delete or read a value. Every setting is exposed as a
 * string property marked as an XML attribute, so XmlSerializer can rebuild the object through the
 * parameterless constructor. The string setters map hive and action names back to the RegistryKey
 * root and the REGISTRY_ACTION value. All constructors chain to the full one, which routes the
 * hive through the BaseKey setter. PerformAction dispatches on the stored action to one private
 * method. Each method skips its work when a required name is empty and rewraps failures as an
 * ApplicationException, except that DeleteValue ignores ArgumentException; GetData stores what it
 * reads back into the value data.
 */
using System;
using System.Xml.Serialization;
using Sage.Install.SparrowSDK;
using Sage.Install.SparrowSDK.Resources;
using Microsoft.Win32;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    [System.Serializable]
    public class RegistryAction
    {
        private string _sName;
        /// <summary>
        /// Always one of the seven static Registry roots, assigned only by the BaseKey setter, so
        /// it is not null once a constructor has run.
        /// </summary>
        private RegistryKey _rBaseKey;
        private string _sSubKey;
        private string _sValueName;
        private object _oValueData;
        /// <summary>
        /// No constructor sets this; both accessors of AppliesToConfigurations turn null into an
        /// empty string, so the property never returns null.
        /// </summary>
        private string sAppliesToConfigurations;
        private REGISTRY_ACTION _nAction;

        /// <summary>
        /// Default constructor
        /// </summary>
        public RegistryAction() : this("RegistryAction", Registry.CurrentUser, "", REGISTRY_ACTION.do_nothing, "", null)
        {
        }

        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="sName">Name of Object</param>
        /// <param name="inRegistryClass">Base Registry Key</param>
        /// <param name="sSubKey">Target of Action within the registry</param>
        /// <param name="regAction">Action to perform</param>
        public RegistryAction(string sName, RegistryKey inRegistryClass, string sSubKey, REGISTRY_ACTION regAction)
            : this(sName, inRegistryClass, sSubKey, regAction, "", null)
        {
        }

        /// <summary>
        /// Secondary Constructor
        /// </summary>
        /// <param name="sName">Name of Object</param>
        /// <param name="inRegistryClass">Base Registry Key</param>
        /// <param name="sSubKey">Target of Action within the registry</param>
        /// <param name="regAction">Action to perform</param>
        /// <param name="sValueName">The name of the target of action</param>
        public RegistryAction(string sName, RegistryKey inRegistryClass, string sSubKey, REGISTRY_ACTION regAction, string sValueName)
            : this(sName, inRegistryClass, sSubKey, regAction, sValueName, null)
        {

        }

        /// <summary>
        /// Full Constructor
        /// </summary>
        /// <param name="sName">Name of Object</param>
        /// <param name="inRegistryClass">Base Registry Key</param>
        /// <param name="sSubKey">Target of Action within the registry</param>
        /// <param name="regAction">Action to perform</param>
        /// <param name="sValueName">The name of the target of action</param>
        /// <param name="oValueData">Data stored within the target value, if applicable</param>
        public RegistryAction(string sName, RegistryKey inRegistryClass, string sSubKey, REGISTRY_ACTION regAction, string sValueName, object oValueData)
        {
            // == on RegistryKey compares references, so only the exact static root objects pass; a
            // null argument or a key obtained by opening a subkey fails the check and falls back
            // to the current user hive.
            if (IsValidRegistryClass(inRegistryClass))
            {
                // Passing the hive name through the setter derives _rBaseKey from the same string
                // that is serialized, e.g. Registry.LocalMachine becomes "HKEY_LOCAL_MACHINE" and
                // maps back to Registry.LocalMachine.
                BaseKey = inRegistryClass.ToString();

            }
            else
            {
                // "CurrentUser" matches no case in the setter, so it reaches the default branch,
                // which also selects Registry.CurrentUser.
                BaseKey = "CurrentUser";
                
            }

            _sName = sName;
            _sSubKey = sSubKey;
            _nAction = regAction;
            _sValueName = sValueName;
            _oValueData = oValueData;
        }

        /// <summary>
        /// Performs this action if it has one associated.
        /// </summary>
        public void PerformAction()
        {
            // A value outside the listed members, such as default(REGISTRY_ACTION), which is 0,
            // matches no case and returns without touching the registry.
            switch (_nAction)
            {
                case REGISTRY_ACTION.create_key:
                    CreateKey();
                    break;
                case REGISTRY_ACTION.create_value:
                    CreateValue();
                    break;
                case REGISTRY_ACTION.delete_key:
                    DeleteKey();
                    break;
                case REGISTRY_ACTION.delete_value:
                    DeleteValue();
                    break;
                case REGISTRY_ACTION.get_data:
                    GetData();
                    break;
                case REGISTRY_ACTION.set_data:
                    SetData();
                    break;
                case REGISTRY_ACTION.do_nothing:
                    break;
            }

        }


        #region Validate and Format

        /// <summary>
        /// Ensures that the inKey matches a key that's natively managed.
        /// </summary>
        /// <param name="inKey"></param>
        /// <returns></returns>
        private bool IsValidRegistryClass(RegistryKey inKey)
        {
            bool Result = false;

            if (inKey == Registry.ClassesRoot) Result = true;
            if (inKey == Registry.CurrentConfig) Result = true;
            if (inKey == Registry.CurrentUser) Result = true;
            if (inKey == Registry.DynData) Result = true;
            if (inKey == Registry.LocalMachine) Result = true;
            if (inKey == Registry.PerformanceData) Result = true;
            if (inKey == Registry.Users) Result = true;

            return Result;
        }

        /// <summary>
        /// Publicly exposed BaseKey string property, driven by _rBaseKey Registry Value
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public string BaseKey
        {
            // Because the setter stores only one of these seven roots, the getter returns the name
            // that was stored, e.g. "HKEY_USERS" in gives "HKEY_USERS" out.
            get
            {
                // RegistryKey.ToString() returns the full hive name such as "HKEY_LOCAL_MACHINE".
                // When no case matches, the getter returns HKEY_CURRENT_USER.
                switch (_rBaseKey.ToString())
                {
                    case "HKEY_DYN_DATA":
                        return "HKEY_DYN_DATA"; 

                    case "HKEY_CLASSES_ROOT":
                        return "HKEY_CLASSES_ROOT"; 

                    case "HKEY_LOCAL_MACHINE":
                        return "HKEY_LOCAL_MACHINE"; 

                    case "HKEY_USERS":
                        return "HKEY_USERS"; 

                    case "HKEY_PERFORMANCE_DATA":
                        return "HKEY_PERFORMANCE_DATA"; 

                    case "HKEY_CURRENT_CONFIG":
                        return "HKEY_CURRENT_CONFIG"; 

                    case "HKEY_CURRENT_USER":
                        return "HKEY_CURRENT_USER"; 

                    default:
                        return "HKEY_CURRENT_USER";
                 }
            }
            // Matching is exact and case-sensitive; any other text, including null, "" or
            // "CurrentUser", selects Registry.CurrentUser, so an unrecognised hive in XML targets
            // the current user hive without an error.
            set
            {
                switch (value)
                {
                    case "HKEY_DYN_DATA":
                        _rBaseKey = Registry.DynData;
                        break;
                    case "HKEY_CLASSES_ROOT":
                        _rBaseKey = Registry.ClassesRoot;
                        break;
                    case "HKEY_LOCAL_MACHINE":
                        _rBaseKey = Registry.LocalMachine;
                        break;
                    case "HKEY_USERS":
                        _rBaseKey = Registry.Users;
                        break;
                    case "HKEY_PERFORMANCE_DATA":
                        _rBaseKey = Registry.PerformanceData;
                        break;
                    case "HKEY_CURRENT_CONFIG":
                        _rBaseKey = Registry.CurrentConfig;
                        break;
                    case "HKEY_CURRENT_USER":
                        _rBaseKey = Registry.CurrentUser;
                        break;
                    default:
                        _rBaseKey = Registry.CurrentUser;
                        break;
                }
            }
        }

        /// <summary>
        /// Publicly exposed Name string property, driven by _sName
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public string Name
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        /// <summary>
        /// Publicly exposed SubKey string property, driven by _sSubKey
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public string SubKey
        {
            get
            {
                return _sSubKey;
            }
            // Not validated here; an empty subkey makes every action method return without doing
            // anything, while null passes the != "" checks and fails inside the registry call.
            set
            {
                _sSubKey = value;
            }
        }

        /// <summary>
        /// Publicly exposed ValueName string property, driven by _sValueName
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public string ValueName
        {
            get
            {
                return _sValueName;
            }
            // Only the value actions use this; the key actions ignore it, and an empty name makes
            // the value actions skip their work.
            set
            {
                _sValueName = value;
            }
        }
        
        /// <summary>
        /// Publicly exposed ValueData object property, driven by _oValueData
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public string ValueData
        {
            // Data passed to the full constructor or read by GetData may be a non-string object,
            // e.g. an int 5 is reported as "5"; null is reported as "".
            get
            {
                if (_oValueData == null) return "";
                return _oValueData.ToString();
            }
            // A value set here is always a string, so after XML deserialization CreateValue and
            // SetData write a string registry value, whatever type the constructor was given.
            set
            {
                _oValueData = value;
            }
        }

        [XmlAttribute(DataType = "string")]
        public string AppliesToConfigurations
        {
            get
            {
                if (sAppliesToConfigurations == null) sAppliesToConfigurations = "";
                return sAppliesToConfigurations;
            }
            set
            {
                if (value == null)
                {
                    sAppliesToConfigurations = "";
                }
                else
                {
                    sAppliesToConfigurations = value;
                }
            }
        }

        /// <summary>
        /// Registry Action
        /// </summary>
        [XmlAttribute(DataType = "string")]
        public string Action
        {
            // The getter returns the enum member name, e.g. "set_data", which is exactly the text
            // the setter matches, so the action survives a serialize and deserialize round trip.
            get
            {
                return _nAction.ToString();
            }
            set
            {
                // Matching is case-sensitive; text such as "SET_DATA", "" or null turns the object
                // into a do_nothing action rather than failing.
                switch (value)
                {
                    case "create_key":
                        _nAction = REGISTRY_ACTION.create_key;
                        break;
                    case "create_value":
                        _nAction = REGISTRY_ACTION.create_value;
                        break;
                    case "delete_key":
                        _nAction = REGISTRY_ACTION.delete_key;
                        break;
                    case "delete_value":
                        _nAction = REGISTRY_ACTION.delete_value;
                        break;
                    case "get_data":
                        _nAction = REGISTRY_ACTION.get_data;
                        break;
                    case "set_data":
                        _nAction = REGISTRY_ACTION.set_data;
                        break;
                    default:
                        _nAction = REGISTRY_ACTION.do_nothing;
                        break;
                }
            }
        }

        #endregion

        #region Action Methods

        private void CreateKey()
        {
            try
            {
                // An empty subkey is skipped without error, but null is not equal to "" and
                // reaches CreateSubKey, whose failure is rewrapped below.
                if (_sSubKey != "")
                {
                    _rBaseKey.CreateSubKey(_sSubKey);
                }
            }
            catch (Exception Ex)
            {
                // Each action method rethrows this way: the message comes from the resource format
                // filled with the action name and the original message, and the original exception
                // is kept as InnerException.
                throw new ApplicationException(String.Format(Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_2,
                    _nAction, Ex.Message), Ex);
            }
            
        }

        /// <summary>
        /// Writes into an existing subkey and does not create it; OpenSubKey returns null when the
        /// subkey is missing, so the next call throws and the failure is reported through the
        /// wrapper below.
        /// </summary>
        private void CreateValue()
        {
            try
            {
                if (_sSubKey != "" && _sValueName != "")
                {
                    RegistryKey rKey = _rBaseKey.OpenSubKey(_sSubKey, true);
                    // SetValue picks the registry value kind from the object's type and rejects
                    // null data, so an action built without value data fails here.
                    rKey.SetValue(_sValueName, _oValueData);
                }
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(String.Format(Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_2,
                    _nAction, Ex.Message), Ex);
            }
        }

        private void DeleteKey()
        {
            try
            {
                if (_sSubKey != "")
                {
                    // DeleteSubKey fails when the subkey is missing or still has child keys; both
                    // failures come out as the wrapped ApplicationException.
                    _rBaseKey.DeleteSubKey(_sSubKey);
                }
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(String.Format(Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_2,
                    _nAction, Ex.Message), Ex);
            }
        }

        private void DeleteValue()
        {
            try
            {
                if (_sSubKey != "" && _sValueName != "")
                {
                    RegistryKey rKey = _rBaseKey.OpenSubKey(_sSubKey, true);
                    // DeleteValue throws ArgumentException when the value does not exist, and the
                    // catch below ignores it, so deleting an absent value does nothing, while a
                    // missing subkey still fails through the general handler.
                    rKey.DeleteValue(_sValueName);
                }
            }
            catch (System.ArgumentException)
            {
                // No need to throw anything here.
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(String.Format(Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_2,
                    _nAction, Ex.Message), Ex);
            }
        }

        /// <summary>
        /// Reads into _oValueData, where callers see the result through ValueData; a value that
        /// does not exist reads back as null, which ValueData reports as "".
        /// </summary>
        private void GetData()
        {
            try
            {
                if (_sSubKey != "" && _sValueName != "")
                {
                    // The subkey is opened writable although it is only read, so this step needs
                    // the same access rights as a write.
                    RegistryKey rKey = _rBaseKey.OpenSubKey(_sSubKey, true);
                    _oValueData = rKey.GetValue(_sValueName);
                }
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(String.Format(Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_2,
                    _nAction, Ex.Message), Ex);
            }
        }

        /// <summary>
        /// Same steps as CreateValue: set_data and create_value differ only in name, and both need
        /// the subkey to exist already.
        /// </summary>
        private void SetData()
        {
            try
            {
                if (_sSubKey != "" && _sValueName != "")
                {
                    RegistryKey rKey = _rBaseKey.OpenSubKey(_sSubKey, true);
                    rKey.SetValue(_sValueName, _oValueData);
                }
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(String.Format(Resources.Errors.ERROR_APPLYING_REGISTRY_ACTION_2,
                    _nAction, Ex.Message), Ex);
            }
        }
        #endregion




    }

    /// <summary>
    /// Members start at 1, so default(REGISTRY_ACTION), which is 0, names no action; the Action
    /// setter maps its text back to these member names.
    /// </summary>
    public enum REGISTRY_ACTION
    {
        create_key = 1,
        delete_key = 2,
        create_value = 3,
        delete_value = 4,
        set_data = 5,
        get_data = 6,
        do_nothing = 7,
    }
}
