using System;
using System.Xml;
using System.Xml.Serialization;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    /// <summary>
    /// Class to allow for the definition and creation of customized dialogs
    /// that will be created and shown to capture additional information
    /// needed for an installation
    /// </summary>
    [Serializable ]
    public class CustomDialog
    {
        /// <summary>Name of the dialog</summary>
        private String sName;
        /// <summary>Stage type when the dialog will show</summary>
        private String sDisplayStage;
        /// <summary>Type of Dialog to Show</summary>
        private String sDialogType;
        /// <summary>Caption of the Dialog or Window</summary>
        private String sCaption;
        /// <summary>Text of dialog box</summary>
        private String sDialogText;
        /// <summary>Buttons to Show: NONE, YES/NO ...etc</summary>
        private String sButtons;
        /// <summary>Name of variable for which we are storing response</summary>
        private String sVariableName;
        /// <summary>Value of the variable that will be filled in</summary>
        private String sVariableValue;
        /// <summary>Does dialog have to exists to proceed with process</summary>
        private Boolean bMustExist;
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomDialog()
        {

        }
        public CustomDialog(
            String Name,
            String DisplayStage,
            String DialogType,
            String Caption,
            String DialogText,
            String Buttons,
            String VariableName,
            String VariableValue,
            Boolean MustExist)
        {
            // Goes through the Name property; the other values are written straight to their
            // fields, and all of them are stored as given.
            this.Name = Name;
            this.sDisplayStage = DisplayStage;
            this.sDialogType = DialogType;
            this.sCaption = Caption;
            this.sDialogText = DialogText;
            this.sButtons = Buttons;
            this.sVariableName = VariableName;
            this.sVariableValue = VariableValue;
            this.bMustExist = MustExist;
        }
        /// <summary>Name of the dialog</summary>
        [XmlAttribute(DataType = "string")]
        public String Name
        {
            get { return sName; }
            set { sName = value; }
        }
        /// <summary>Stage type when the dialog will show</summary>
        [XmlAttribute(DataType = "string")]
        public String DisplayStage
        {
            get { return sDisplayStage; }
            set { sDisplayStage = value; }
        }
        /// <summary>Dialog Type: YESNO, INPUTBOX, ...</summary>
        [XmlAttribute(DataType = "string")]
        public String DialogType
        {
            get { return sDialogType; }
            set { sDialogType = value; }
        }
        /// <summary>Caption of the Dialog </summary>
        [XmlAttribute(DataType = "string")]
        public String Caption
        {
            get { return sCaption; }
            set { sCaption = value; }
        }
        /// <summary>Dialog text displayed in the form</summary>
        [XmlAttribute(DataType = "string")]
        public String DialogText
        {
            get { return sDialogText; }
            set { sDialogText = value; }
        }
        /// <summary>Dialog buttons to show</summary>
        [XmlAttribute(DataType = "string")]
        public String Buttons
        {
            get { return sButtons; }
            set { sButtons = value; }
        }
        /// <summary>Variable Name to find response</summary>
        [XmlAttribute(DataType = "string")]
        public String VariableName
        {
            get { return sVariableName; }
            set { sVariableName = value; }
        }
        /// <summary>Value for which variable is set</summary>
        [XmlAttribute(DataType = "string")]
        public String VariableValue
        {
            get { return sVariableValue; }
            set { sVariableValue = value; }
        }
        /// <summary>
        /// Serialized as an XML boolean ("true"/"false"), while the other settings are free text.
        /// </summary>
        [XmlAttribute(DataType = "boolean")]
        public bool MustExist
        {
            get { return bMustExist; }
            set { bMustExist = value; }

        }
    }
}
