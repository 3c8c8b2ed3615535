// Stand-in for the estimating application's main window (class "PrecisionFrame"): it takes the command line
// NOCHAIN "user" "pwd" "estimate", makes itself findable (Sage.PInvoke.User32.FindWindow), opens the estimates
// asked for on the message board, answers there, and logs each step to <ApplicationData>/Sage/Estimating/PeWin.log.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Sage.Messaging;

namespace EstimatingApplication
{
    public class PrecisionFrame : Form, IMessageTargetWithReturn
    {
        private const string OpenEstimateMessageId = "Estimating.OpenEstimate";
        private const string EstimateOpenedMessageId = "EstimatingInterface.EstimateOpened";
        private readonly Label m_estimate = new Label { Dock = DockStyle.Fill };
        private readonly string m_windowFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Windows", "PrecisionFrame");

        public static string LogFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Estimating", "PeWin.log"); }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Log("start " + string.Join(" | ", args));
            Application.Run(new PrecisionFrame(args.Length == 4 && args[0] == "NOCHAIN" ? args[3] : string.Empty));
        }

        public PrecisionFrame(string estimate)
        {
            Text = "Estimating";
            m_estimate.Text = estimate;
            Controls.Add(m_estimate);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SystemMessageBoardFactory.LocalMessageBoardTargetCache.AddRunningTarget(OpenEstimateMessageId, this);
            Directory.CreateDirectory(Path.GetDirectoryName(m_windowFile));
            File.WriteAllText(m_windowFile, Handle.ToInt64() + " " + System.Diagnostics.Process.GetCurrentProcess().Id);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            File.Delete(m_windowFile);
            base.OnFormClosed(e);
        }

        public string ReceiveMessage(string strMessageType, object message)
        {
            XElement open = XElement.Parse((string)message);
            string estimate = (string)open.Attribute("Path");
            Log("open " + estimate + " new=" + (string)open.Attribute("New") + " descriptions=" + (string)open.Attribute("CustomDescriptions"));
            BeginInvoke(new Action(() => m_estimate.Text = estimate));
            string targetId = (string)open.Attribute("TargetId");
            new System.Threading.Thread(() =>
            {
                string responses = SystemMessageBoardFactory.LocalMessageBoardChannel.SendMessage(new MessageTypeDescriptor(EstimateOpenedMessageId).Xml, targetId);
                Log("opened " + new MessageResponseCollection(responses).SuccessCount);
            }).Start();
            return new SuccessResponse(OpenEstimateMessageId).Xml;
        }

        private static void Log(string line)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllText(LogFile, line + Environment.NewLine);
        }
    }
}
