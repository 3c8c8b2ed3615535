// Stand-in for an estimate of the estimating engine. An estimate is a plain XML file (*.pee):
//   <Estimate Database="folder">
//     <Item Phase Code RefNum Description ConditionName ConditionGuid ProjectGuid TakeoffQuantity>
//       <Value Name Value/>...</Item>
//     <Assembly Id Description ConditionName ConditionGuid ProjectGuid><Value Name Value/>...</Assembly>
//   </Estimate>
// Values are written in the invariant culture; each holds a name given or a variable's default.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace EstimatingEngine
{
    public class Estimate
    {
        private XmlDocument m_document;
        private string m_path;

        #region Files

        /// <summary>Creates a new estimate file (".pee" added when the name has no extension); null when it exists or cannot be written.</summary>
        public static Estimate Create(string path, EstimatingDatabase database)
        {
            if (Path.GetExtension(path).Length == 0)
            {
                path += ".pee";
            }
            if (File.Exists(path))
            {
                return null;
            }
            var estimate = new Estimate { m_path = path, m_document = new XmlDocument() };
            var root = estimate.m_document.CreateElement("Estimate");
            root.SetAttribute("Database", database.Folder);
            estimate.m_document.AppendChild(root);
            try
            {
                estimate.Save();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return null;
            }
            return estimate;
        }

        /// <summary>Opens an estimate file; null when it is missing or no estimate.</summary>
        public static Estimate Open(string path)
        {
            var estimate = new Estimate { m_path = path, m_document = new XmlDocument() };
            try
            {
                estimate.m_document.Load(path);
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return null;
            }
            return estimate.m_document.DocumentElement.Name == "Estimate" ? estimate : null;
        }

        public void Save()
        {
            m_document.Save(m_path);
        }

        #endregion

        #region Project lines

        private List<XmlElement> ProjectLines(string projectGuid)
        {
            var lines = new List<XmlElement>();
            foreach (XmlElement line in m_document.DocumentElement.ChildNodes)
            {
                if (string.Equals(line.GetAttribute("ProjectGuid"), projectGuid, StringComparison.OrdinalIgnoreCase))
                {
                    lines.Add(line);
                }
            }
            return lines;
        }

        public bool ContainsProjectItems(string projectGuid)
        {
            return ProjectLines(projectGuid).Count > 0;
        }

        public void RemoveProjectItems(string projectGuid)
        {
            foreach (XmlElement line in ProjectLines(projectGuid))
            {
                m_document.DocumentElement.RemoveChild(line);
            }
        }

        #endregion

        #region Takeoff

        /// <summary>
        /// Adds a takeoff line for an item. False (with the reasons in msg) on an error; true with
        /// a non-empty msg when there were warnings. Pairs are name, value, ...; an empty value
        /// takes the default (1 for the quantity).
        /// </summary>
        public bool TakeoffItem(EstimatingDatabase database, string phase, string code, int refNum, string conditionName,
            bool appendConditionName, string conditionGuid, string projectGuid, string[] nameValuePairs, out string msg)
        {
            var messages = new StringBuilder();
            var item = database.FindItem(phase, code);
            if (item == null)
            {
                msg = "Error: item '" + phase.Trim() + " - " + code.Trim() + "' is not in the estimating database." + Environment.NewLine;
                return false;
            }
            bool hasFormula = item.Formula.Length > 0;
            var variables = hasFormula ? database.GetFormulaVariables(item.Formula) : new List<EstimatingVariable>();
            string quantityName = hasFormula ? "Quantity" : "Takeoff quantity";
            var values = new Dictionary<string, double>();
            bool ok = ResolveValues("item " + phase.Trim() + " - " + code.Trim(), new[] { quantityName }, variables,
                nameValuePairs, messages, values);

            double takeoff = values.ContainsKey(quantityName) ? values[quantityName] : 0;
            if (ok && hasFormula)
            {
                string expression = item.Formula;
                foreach (var variable in variables)
                {
                    expression = expression.Replace("[" + variable.Name + "]",
                        "(" + values[variable.Name].ToString("R", CultureInfo.InvariantCulture) + ")");
                }
                try
                {
                    takeoff *= Convert.ToDouble(new DataTable().Compute(expression, ""), CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    messages.AppendLine("Error: the formula '" + item.Formula + "' cannot be calculated: " + ex.Message);
                    ok = false;
                }
            }

            msg = messages.ToString();
            if (!ok)
            {
                return false;
            }
            var line = AddLine("Item", item.Description, conditionName, appendConditionName, conditionGuid, projectGuid, values);
            line.SetAttribute("Phase", item.Phase);
            line.SetAttribute("Code", item.Code);
            line.SetAttribute("RefNum", refNum.ToString(CultureInfo.InvariantCulture));
            line.SetAttribute("TakeoffQuantity", takeoff.ToString("R", CultureInfo.InvariantCulture));
            return true;
        }

        /// <summary>Adds a takeoff line for an assembly; results as for TakeoffItem.</summary>
        public bool TakeoffAssembly(EstimatingDatabase database, string id, string conditionName, bool appendConditionName,
            string conditionGuid, string projectGuid, string[] nameValuePairs, out string msg)
        {
            var messages = new StringBuilder();
            var assembly = database.FindAssembly(id);
            if (assembly == null)
            {
                msg = "Error: assembly '" + id.Trim() + "' is not in the estimating database." + Environment.NewLine;
                return false;
            }
            var quantityNames = assembly.HasAsmCalc ? new[] { "Quantity" } : new[] { "Assembly quantity", "Quantity" };
            var values = new Dictionary<string, double>();
            bool ok = ResolveValues("assembly " + id.Trim(), quantityNames, assembly.Variables, nameValuePairs, messages, values);
            msg = messages.ToString();
            if (!ok)
            {
                return false;
            }
            var line = AddLine("Assembly", assembly.Description, conditionName, appendConditionName, conditionGuid, projectGuid, values);
            line.SetAttribute("Id", assembly.Id);
            return true;
        }

        private XmlElement AddLine(string kind, string description, string conditionName, bool appendConditionName,
            string conditionGuid, string projectGuid, Dictionary<string, double> values)
        {
            var line = m_document.CreateElement(kind);
            line.SetAttribute("Description", appendConditionName ? description + " - " + conditionName : description);
            line.SetAttribute("ConditionName", conditionName);
            line.SetAttribute("ConditionGuid", conditionGuid);
            line.SetAttribute("ProjectGuid", projectGuid);
            foreach (var pair in values)
            {
                var value = m_document.CreateElement("Value");
                value.SetAttribute("Name", pair.Key);
                value.SetAttribute("Value", pair.Value.ToString("R", CultureInfo.InvariantCulture));
                line.AppendChild(value);
            }
            m_document.DocumentElement.AppendChild(line);
            return line;
        }

        /// <summary>
        /// Gives every quantity and variable its value: the one passed, or the default when none or
        /// "" is passed. A value that is no number (yes/no: y, n, 1, 0) or a missing default is an
        /// error; a name that is no variable, or a value outside min..max, is a warning.
        /// </summary>
        private static bool ResolveValues(string owner, string[] quantityNames, List<EstimatingVariable> variables,
            string[] nameValuePairs, StringBuilder messages, Dictionary<string, double> values)
        {
            var given = new Dictionary<string, string>();
            for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
            {
                given[nameValuePairs[i]] = nameValuePairs[i + 1] ?? "";
            }
            foreach (string name in given.Keys)
            {
                if (Array.IndexOf(quantityNames, name) < 0 && !variables.Exists(v => v.Name == name))
                {
                    messages.AppendLine("Warning: '" + name + "' is no variable of " + owner + "; its value is not used.");
                }
            }

            var all = new List<EstimatingVariable>(Array.ConvertAll(quantityNames, n => new EstimatingVariable(n)));
            all.AddRange(variables);
            bool ok = true;
            foreach (var variable in all)
            {
                string text;
                if (!given.TryGetValue(variable.Name, out text) || text.Trim().Length == 0)
                {
                    text = Array.IndexOf(quantityNames, variable.Name) >= 0 ? "1" : variable.Default;
                }
                double value;
                if (!TryParse(text, variable.IsYesNo, out value))
                {
                    messages.AppendLine(text.Length == 0
                        ? "Error: '" + variable.Name + "' has no value and no default."
                        : "Error: the value '" + text + "' of '" + variable.Name + "' is not valid.");
                    ok = false;
                    continue;
                }
                double limit;
                if ((TryParse(variable.Min, false, out limit) && value < limit) ||
                    (TryParse(variable.Max, false, out limit) && value > limit))
                {
                    messages.AppendLine("Warning: the value " + text + " of '" + variable.Name + "' is outside its range " +
                        variable.Min + " to " + variable.Max + ".");
                }
                values[variable.Name] = value;
            }
            return ok;
        }

        private static bool TryParse(string text, bool yesNo, out double value)
        {
            text = text.Trim();
            if (yesNo && text.Length > 0 && "yYnN".IndexOf(text[0]) >= 0)
            {
                value = char.ToLower(text[0]) == 'y' ? 1 : 0;
                return true;
            }
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ||
                   double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        #endregion
    }
}
