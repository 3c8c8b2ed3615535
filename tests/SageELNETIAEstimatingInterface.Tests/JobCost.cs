/*
 * Sets up the job-cost side for the interface tests. OpenCompany builds a fresh SQLite database
 * from the shared schema plus a test's rows, registers it as the session's company folder and
 * returns the folder, which Query uses to read that database back. WithServer and NewWrapper put a
 * new PECOMServerClass into the wrapper's private server field. Call and Set reach public members
 * by reflection.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Interop.PEDataObj;
using Mono.Data.Sqlite;
using Sage.AOF;
using Sage.Data.ELNETIA;

namespace SageELNETIAEstimatingInterface.Tests
{
    /// <summary>
    /// A company whose job-cost database holds the schema and the rows a test gives, opened as the
    /// session; and the estimating server put behind PEComWrapper's licence check.
    /// </summary>
    public static class JobCost
    {
        public static string OpenCompany(string rowsSql)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Company " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "JobCost.db")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // Schema and rows run as one batch, so the rows must follow every CREATE they rely
                // on.
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JobCost.sql")) + rowsSql;
                command.ExecuteNonQuery();
            }
            // Registers the new folder as the company data folder of the global session value.
            new WorkingSet().AddValue(Constants.Session, new ELNETIASession { Company = "Acme", CompanyDataFolder = folder }, WorkingSetScope.Global);
            return folder;
        }

        public static DataTable Query(string folder, string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "JobCost.db")))
            using (var adapter = new SqliteDataAdapter(sql, connection))
            {
                var table = new DataTable();
                // Fill opens and closes the connection itself.
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Gives a PEComWrapper (the object itself or the one a form holds in m_peCom) the stand-in server.</summary>
        public static object WithServer(object owner)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo held = owner.GetType().GetField("m_peCom", flags);
            // With no m_peCom field the owner is treated as the wrapper; a null m_peCom value
            // makes the next line throw.
            object wrapper = held != null ? held.GetValue(owner) : owner;
            wrapper.GetType().GetField("m_pecomServer", flags).SetValue(wrapper, new PECOMServerClass());
            // Returns the owner rather than the wrapper, so callers can cast it back to the type
            // they passed.
            return owner;
        }

        public static object NewWrapper()
        {
            // The wrapper type is looked up by name in StartPEWin's assembly and created with
            // nonPublic set, which allows a non-public parameterless constructor.
            return WithServer(Activator.CreateInstance(typeof(Sage.ELNETIA.EstimatingInterface.StartPEWin).Assembly
                .GetType("Sage.ELNETIA.EstimatingInterface.PEComWrapper"), true));
        }

        public static object Call(object target, string name, params object[] args)
        {
            // GetMethod by name finds only public methods and throws when the name is overloaded.
            return target.GetType().GetMethod(name).Invoke(target, args);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name).SetValue(target, value);
        }
    }
}
