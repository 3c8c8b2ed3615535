// Stand-in for the estimating engine's database. A database is a folder holding one file,
// EstimatingDatabase.xml:
//   <EstimatingDatabase>
//     <Variables><Variable Name Unit Help Default Min Max/>...</Variables>   (formula variables)
//     <Items><Item Phase Code Description TakeoffUnit Formula/>...</Items>
//     <Assemblies><Assembly Id Description Unit HasAsmCalc="true|false"><Variable .../>...</Assembly></Assemblies>
//   </EstimatingDatabase>
// The last database opened is kept in <ApplicationData>/EstimatingEngine/LastDatabase.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace EstimatingEngine
{
    public class EstimatingDatabase
    {
        public const string FileName = "EstimatingDatabase.xml";

        public string Folder { get; private set; }
        public List<EstimatingItem> Items { get; private set; }
        public List<EstimatingAssembly> Assemblies { get; private set; }
        public List<EstimatingVariable> Variables { get; private set; }

        private static string LastDatabaseFile
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "EstimatingEngine"), "LastDatabase.txt");
            }
        }

        #region Opening

        /// <summary>
        /// Loads the database in the folder and records it as the last one opened. Null when the
        /// folder holds no readable database file.
        /// </summary>
        public static EstimatingDatabase Open(string folder)
        {
            var database = new EstimatingDatabase
            {
                Folder = folder,
                Items = new List<EstimatingItem>(),
                Assemblies = new List<EstimatingAssembly>(),
                Variables = new List<EstimatingVariable>()
            };
            var document = new XmlDocument();
            try
            {
                document.Load(Path.Combine(folder, FileName));
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return null;
            }
            foreach (XmlElement element in document.SelectNodes("/EstimatingDatabase/Variables/Variable"))
            {
                database.Variables.Add(EstimatingVariable.Load(element));
            }
            foreach (XmlElement element in document.SelectNodes("/EstimatingDatabase/Items/Item"))
            {
                database.Items.Add(EstimatingItem.Load(element));
            }
            foreach (XmlElement element in document.SelectNodes("/EstimatingDatabase/Assemblies/Assembly"))
            {
                database.Assemblies.Add(EstimatingAssembly.Load(element));
            }

            Directory.CreateDirectory(Path.GetDirectoryName(LastDatabaseFile));
            File.WriteAllText(LastDatabaseFile, folder);
            return database;
        }

        /// <summary>The folder of the last database opened; "" when none was recorded.</summary>
        public static string LastDatabase()
        {
            return File.Exists(LastDatabaseFile) ? File.ReadAllText(LastDatabaseFile).Trim() : "";
        }

        /// <summary>A folder browser; "" on cancel.</summary>
        public static string SelectDatabaseDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select the estimating database folder.";
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : "";
            }
        }

        #endregion

        #region Look-ups

        public EstimatingItem FindItem(string phase, string code)
        {
            return Items.Find(i => i.Phase.Trim() == phase.Trim() && i.Code.Trim() == code.Trim());
        }

        public EstimatingAssembly FindAssembly(string id)
        {
            return Assemblies.Find(a => a.Id.Trim() == id.Trim());
        }

        /// <summary>
        /// The variables a formula uses ([Name] in the formula), in order of first use, with their
        /// definitions from the database (only the name when it has none).
        /// </summary>
        public List<EstimatingVariable> GetFormulaVariables(string formula)
        {
            var variables = new List<EstimatingVariable>();
            foreach (Match match in Regex.Matches(formula, @"\[([^\]]+)\]"))
            {
                string name = match.Groups[1].Value;
                if (!variables.Exists(v => v.Name == name))
                {
                    variables.Add(Variables.Find(v => v.Name == name) ?? new EstimatingVariable(name));
                }
            }
            return variables;
        }

        #endregion

        #region Pickers

        /// <summary>The item picked in a list of the database's items; null on cancel.</summary>
        public EstimatingItem SelectItemDialog()
        {
            var rows = Items.ConvertAll(i => new[] { i.Phase, i.Code, i.Description, i.TakeoffUnit });
            int index = PickerDialog.Pick("Select Item", new[] { "Phase", "Item", "Description", "Unit" }, rows);
            return index < 0 ? null : Items[index];
        }

        /// <summary>The assembly picked in a list of the database's assemblies; null on cancel.</summary>
        public EstimatingAssembly SelectAssemblyDialog()
        {
            var rows = Assemblies.ConvertAll(a => new[] { a.Id, a.Description, a.Unit });
            int index = PickerDialog.Pick("Select Assembly", new[] { "Assembly", "Description", "Unit" }, rows);
            return index < 0 ? null : Assemblies[index];
        }

        #endregion
    }
}
