/*
 * Writes one information, one warning and one error entry through the COM-facing logger and reads
 * them back from the shared log file. Lines are filtered by a fresh id, so entries from earlier
 * runs are ignored.
 */
using System;
using System.IO;
using System.Linq;
using Sage.EstEventLogger;
using Sage.EstUserAccountControl.EventLogger;
using Sage.EstUserAccountControl.EventLogger.ComCallableWrappers;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class EventLoggerTests
    {
        [Fact]
        public void ComEventLogger_WritesInformationWarningAndErrorEntries()
        {
            IEstimatingEventLogger logger = new EstimatingEventLoggerImpl();
            string id = Guid.NewGuid().ToString("N");
            logger.WriteInfoMessage(EstimatingEventSource.EstimatingSettings, "info " + id);
            logger.WriteWarningMessage(EstimatingEventSource.EstimatingSettings, "warning " + id);
            logger.WriteErrorMessage(EstimatingEventSource.EstimatingSettings, "error\r\nline 2 " + id);

            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "EventLog.log");
            string[] lines = File.ReadAllLines(log).Where(l => l.Contains(id)).ToArray();
            Assert.Equal(3, lines.Length);
            Assert.Contains("[Information]", lines[0]);
            Assert.Contains("[Warning]", lines[1]);
            Assert.Contains("[Error]", lines[2]);
            Assert.Contains("line 2", lines[2]);
            Assert.All(lines, l => Assert.Contains("Estimating Settings: ", l));
        }
    }
}
