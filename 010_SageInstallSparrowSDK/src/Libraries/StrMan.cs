using System;
using System.Text.RegularExpressions;
using System.Reflection;


namespace Sage.Install.SparrowSDK.Libraries
{
    /// <summary>
    /// Static table of bracketed placeholder names and their values, filled once by the static
    /// constructor and shared by every caller in the process.
    /// </summary>
    public sealed class StrMan
    {
        #region Private Definitions

        /// <summary>
        /// Index of the last used slot, so -1 means empty and the count is nVarMax + 1. AddVariable
        /// stops at 99, matching the 100 rows below.
        /// </summary>
        private static int nVarMax = -1;

        private static string[,] sVariables = new string[100, 2];

 
        #endregion

        public StrMan()
        {
        }

        /// <summary>
        /// Built-in paths are added before the registry-derived names. Because AddVariable ignores
        /// duplicates, a property with the same name as a built-in cannot override it.
        /// </summary>
        static StrMan()
        {
            // Startup built-in Variables.
            AddVariable("[ExecutingAssemblyPath]", StdLib.ExecutingAssemblyPath());
            AddVariable("[CommonProgramFiles]", StdLib.CommonProgramFilesPath());
            AddVariable("[WindowsPath]", StdLib.WindowsPath());

            // Startup RegistryAnalyzer Named Keys
            string Key;
            string Val;
            tsRegistryAnalyzer RegAnalyze = new tsRegistryAnalyzer();
            Type aType = RegAnalyze.GetType();
           
            // Find all PropertyInfo attributes for the class.
            PropertyInfo[] pInfo = aType.GetProperties();
            // Each public property of tsRegistryAnalyzer becomes a variable named "[" + property
            // name + "]". A property whose getter throws or returns null is skipped by the empty
            // catch.
            foreach ( PropertyInfo Prop in pInfo)
            {
                // Grab key / val pairs for each attribute
                Key = "";
                Val = "";
                try
                {
                    Key = Prop.Name.ToString();
                    Val = Prop.GetValue(RegAnalyze, null).ToString();
                    // Initialized is excluded so it never appears as a placeholder.
                    if (Key != "Initialized")
                    {
                        AddVariable( "[" + Key + "]", Val);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns the last index, not the count: one variable gives 0, an empty table gives -1.
        /// The setter discards its value.
        /// </summary>
        public int VariableCount
        {
            set {}
            get { return nVarMax; }
        }

        /// <summary>
        /// Short form of ExpandVariables
        /// </summary>
        /// <param name="sInputString"></param>
        public static string ExpVar(string sInputString)
        {
            return ExpandVariables(sInputString);
        }

        /// <summary>
        /// Expands embedded Variables
        /// </summary>
        /// <param name="sInputString"></param>
        public static string ExpandVariables(string sInputString)
        {
            string RetString = sInputString;
            
            try
            {
                string sReplacement;

                // Matches a '[' and ']' pair with at least one character between them and no
                // brackets inside. For example, "[[A]]" yields only "[A]".
                Regex r = new Regex("\\[[^\\[\\]]+\\]", RegexOptions.Singleline);
                // Matches are taken from the input, not from the partly replaced result, so a
                // value that itself contains "[X]" is not expanded again. Unknown names are
                // replaced with "", because GetVariable returns "" when not found.
                foreach (Match m in r.Matches(sInputString))
                {
                    sReplacement = GetVariable(m.ToString());
                    RetString = StrMan.Replace(RetString, m.ToString(), sReplacement);
                }
            }
            catch { RetString = sInputString; }

            return RetString;    
        }

        #region Variables

        /// <summary>
        /// Add Variable to global VariableGrid
        /// </summary>
        /// <param name="sVariableName">Name of the variable, including the brackets.  Sample:  "[Output]"</param>
        /// <param name="sVariableValue">Value of the variable.  Sample:  "T:\Build_Outputs\PMDAutomator"</param>
        public static bool AddVariable(string sVariableName, string sVariableValue)
        {
            bool Result = false;

            // New names are added only while fewer than 100 exist. A duplicate or overflow returns
            // false and leaves the table unchanged.
            if ((StrMan.nVarMax < 99) && !DoesVariableExist(sVariableName))
            {
                // Pre-increment claims the next slot before the name is stored. The value goes
                // into the same row on the next line.
                StrMan.sVariables[++StrMan.nVarMax, 0] = sVariableName;
                StrMan.sVariables[StrMan.nVarMax, 1] = sVariableValue;

                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Expands the specified expression to its value (if found).  Returns an empty string when not found.
        /// </summary>
        /// <param name="sVariableName">Variables must always start with "[" and end with "]"</param>
        public static string GetVariable(string sVariableName)
        {
            string Result = "";

            try
            {
                // Validations
                int CurInd = GetVariableIndex(sVariableName);
                // A name is found only if the exact, case-sensitive text including the brackets
                // matches.
                if ( 0 <= CurInd) Result = StrMan.sVariables[CurInd, 1];
            }
            catch(Exception)
            {
            }

            return Result;

        }

        /// <summary>
        /// Set the variable value if it exists
        /// </summary>
        /// <param name="sVariableName">Name of the variable, including the brackets.  Sample:  "[Output]"</param>
        /// <param name="sVariableValue">Value of the variable.  Sample:  "T:\Build_Outputs\PMDAutomator"</param>
        /// <returns></returns>
        public static bool SetVariable(string sVariableName, string sVariableValue)
        {
            bool Result = false;

            try
            {
                // Validations
                int CurInd = GetVariableIndex(sVariableName);

                // Updates in place if the name exists. Otherwise it is added, and that can fail
                // once the table is full.
                if (0 <= CurInd)
                {
                    StrMan.sVariables[CurInd, 1] = sVariableValue;
                    Result = true;
                }
                else
                {
                    // Add new if doesn't exist
                    Result = AddVariable(sVariableName, sVariableValue);
                }
            }
            catch (Exception)
            {
            }

            return Result;
        }

        /// <summary>
        /// Find out if a variable exists that is within the specified variables array.
        /// </summary>
        /// <param name="sVariableName"></param>
        /// <returns></returns>
        public static bool DoesVariableExist(string sVariableName)
        {
            bool Result = false;

            try
            {
                if (0 <= GetVariableIndex(sVariableName)) Result = true;
            }
            catch (Exception)
            {
            }

            return Result;
        }

        /// <summary>
        /// Returns -1 for a null or empty name or one without surrounding brackets, since Substring
        /// throws and the catch maps that to -1.
        /// </summary>
        private static int GetVariableIndex(string sVariableName)
        {
            int CurInd = -1;

            try
            {
                // Validation - name must start with a '[' and end with ']'
                if ((sVariableName.Substring(0, 1) == "[") && (sVariableName.Substring(sVariableName.Length - 1, 1) == "]"))
                {
                    // Search
                    for (int i = 0; i <= nVarMax; i++)
                    {
                        if (sVariableName == sVariables[i, 0])
                        {
                            CurInd = i;

                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                CurInd = -1;
            }

            return CurInd;
        }

        #endregion


        /// <summary>
        /// String.Replace() doesn't work for whatever reason.
        /// </summary>
        /// <param name="sOriginalString"></param>
        /// <param name="sSubString"></param>
        /// <param name="sReplacement"></param>
        /// <returns></returns>
        public static string Replace(string sOriginalString, string sSubString, string sReplacement)
        {
            try
            {
                // Compose Result
                string sResult = "";

                // Each pass keeps the text before the match plus the replacement, then searches
                // only the remainder. Replacement text is never rescanned, so a replacement
                // containing sSubString cannot loop. With sSubString "" the index stays 0 forever,
                // and the loop never ends.
                for (int i = sOriginalString.IndexOf(sSubString); i != -1; i = sOriginalString.IndexOf(sSubString))
                {
                    sResult = sResult + sOriginalString.Substring(0, i) + sReplacement;
                    sOriginalString = sOriginalString.Substring(i + sSubString.Length);
                }
                // Add Remainder
                if (sOriginalString.Length > 0)
                {
                    sResult = sResult + sOriginalString;
                }
                return sResult;
            }
            catch
            {
                // On an exception this returns the remainder being scanned, not the full original
                // string.
                return sOriginalString;
            }
        }

    }
}
