/*
 * Command-line host for the SData job-cost integration. The second argument chooses between the
 * Project Management and Enterprise classes, and a single data access built from the server and
 * company serves most verbs. Each verb calls one entry point: setup fields, job-cost data, job
 * lookup, sending an export message, or showing one of the forms. Exit codes are 0 for success, 1
 * for a negative answer such as invalid settings or a missing job, and 2 for bad usage.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using STOJobCost;
using SDI = Sage.Applications.SDataIntegration;
using SPM = Sage.Applications.SDataIntegration.SageProjectManagement;
using SSE = Sage.Applications.SDataIntegration.SageSolvinorEnterprise;

namespace Sage.Example
{
    /// <summary>
    /// The job-cost host's part. The first argument after the verb picks the product: spm or sse.
    /// A server is host:port of the SData server.
    /// </summary>
    static class Program
    {
        const string Usage = @"verbs:
  setup <spm|sse> <server> <company>          set, validate and print the setup fields
  data <spm|sse> <server> <company>           print the job-cost data (companies, jobs, cost codes, categories)
  jobexists <spm|sse> <server> <company> <job>
  send <spm|sse> <server> <messageFile>       send an export message (Proposal, Budget, ...) to the message target
  setupcontrol <spm|sse> <server> <company>   host the setup control in a dialog
  credentials <spm|sse> <server> <company>    show the user credentials form
  selectcompany <spm|sse> <server>            show the company selection";

        /// <summary>
        /// Several verbs show Windows Forms dialogs, which need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Only the product and server are checked here. Each verb reads any further arguments
            // it needs by index.
            if (args.Length < 3 || (args[1] != "spm" && args[1] != "sse"))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            bool bSpm = args[1] == "spm";
            // The company is optional, and selectcompany runs with an empty one. For send, the
            // fourth argument is the message file, which is also passed as the company to a data
            // access that send does not use.
            string strServer = args[2], strCompany = args.Length > 3 ? args[3] : "";
            SDI.SDataJobCostDataAccess access = bSpm ? (SDI.SDataJobCostDataAccess)new SPM.SDataJobCostDataAccess(strServer, strCompany) : new SSE.SDataJobCostDataAccess(strServer, strCompany);
            string strMessage;
            switch (args[0])
            {
                case "setup":
                    // The settings go in as a Settings XML fragment, with both values passed
                    // through JobCostUtilities.EscapeXML before being placed in the attributes.
                    access.SetSetupFields(string.Format("<Settings><Setting Name=\"ServerName\" Value=\"{0}\"/><Setting Name=\"CompanyName\" Value=\"{1}\"/></Settings>",
                        JobCostUtilities.EscapeXML(strServer), JobCostUtilities.EscapeXML(strCompany)));
                    bool bValid = access.ValidateSetupFields(out strMessage);
                    // The setup fields are printed whether or not they are valid. Only the exit
                    // code differs.
                    Console.WriteLine("{0}: {1}\n{2}", bValid ? "valid" : "invalid", strMessage, access.GetSetupFields());
                    return bValid ? 0 : 1;
                case "data":
                    Console.WriteLine(access.GetJobCostData());
                    return 0;
                case "jobexists":
                    bool bExists = access.DoesJobExist(args[4]);
                    Console.WriteLine(bExists ? "exists" : "does not exist");
                    return bExists ? 0 : 1;
                case "send":
                    XmlDocument message = new XmlDocument();
                    // The message file must already contain the ServerName setting of the Setup
                    // group. Its Value is overwritten with the command-line server. If the XPath
                    // finds no such element, SetAttribute is called on null and throws.
                    message.Load(args[3]);
                    ((XmlElement)message.SelectSingleNode(SetupSetting("ServerName"))).SetAttribute("Value", strServer);
                    // The chosen product's message target gets the whole document as text, with
                    // "JobCostExport" as the first argument. Its return string is printed.
                    Sage.Messaging.IMessageTargetWithReturn target = bSpm ? (Sage.Messaging.IMessageTargetWithReturn)new SPM.SDataMessageTarget() : new SSE.SDataMessageTarget();
                    Console.WriteLine(target.ReceiveMessage("JobCostExport", message.OuterXml));
                    return 0;
                case "setupcontrol":
                    return HostSetupControl(bSpm ? (SDI.SDataJobCostSetupControl)new SPM.SDataJobCostSetupControl() : new SSE.SDataJobCostSetupControl(), access);
                case "credentials":
                    // Per the usage text, this shows the credentials form. A second data access is
                    // built around the first with the first flag true, and the setup fields it
                    // holds afterwards are printed.
                    SDI.SDataJobCostDataAccess shown = bSpm ? (SDI.SDataJobCostDataAccess)new SPM.SDataJobCostDataAccess(true, false, access)
                        : new SSE.SDataJobCostDataAccess(true, false, access);
                    Console.WriteLine(shown.GetSetupFields());
                    return 0;
                case "selectcompany":
                    using (SDI.SelectCompanyForm form = bSpm ? (SDI.SelectCompanyForm)new SPM.SelectCompanyForm(access) : new SSE.SelectCompanyForm(access))
                    {
                        // The dialog opens only when the form reports Initialized. A company name
                        // is printed only after OK.
                        if (form.Initialized && form.ShowDialog() == DialogResult.OK)
                            Console.WriteLine(form.CompanyName);
                    }
                    return 0;
            }
            // Unknown verbs fall through to the usage text and exit code 2.
            Console.Error.WriteLine(Usage);
            return 2;
        }

        /// <summary>
        /// Builds the XPath to one named setting in the Setup group of an export message. The name
        /// is placed inside single quotes, so it must not contain an apostrophe.
        /// </summary>
        static string SetupSetting(string strName)
        {
            return "/EstimatingJCtoXML/JCExport/SettingGroups/SettingGroup[@Name='Setup']/Settings/Setting[@Name='" + strName + "']";
        }

        /// <summary>The host's setup dialog: the control in setup mode; OK saves the fields when they are valid.</summary>
        static int HostSetupControl(SDI.SDataJobCostSetupControl control, SDI.SDataJobCostDataAccess access)
        {
            using (Form form = new Form { Text = control.Title, ClientSize = new System.Drawing.Size(600, 130) })
            {
                Button ok = new Button { Text = "OK", Location = new System.Drawing.Point(420, 95) };
                // OK saves and closes only when the control accepts its data. With invalid data
                // the dialog stays open.
                ok.Click += (s, e) => { if (control.IsDataValid(true)) { control.SaveFieldsToDataAccess(); form.DialogResult = DialogResult.OK; } };
                form.Controls.Add(control);
                form.Controls.Add(ok);
                // Before the dialog opens, the control gets the data access, is put in setup mode
                // and is refreshed, in that order.
                control.SetDataAccessInterface(access);
                control.SetSetupMode(true);
                control.UpdateUI();
                // Prints the dialog result and then the data access's setup fields, which show
                // whether OK saved anything.
                Console.WriteLine("{0}\n{1}", form.ShowDialog(), access.GetSetupFields());
            }
            return 0;
        }
    }
}
