/*
 * Checks the help file names and web links handed out by the resources object, and how the help
 * invoker reports a missing or unnamed file. Each edition category maps to its own help file, and
 * any other category falls back to the viewer's file. The boolean flag decides whether a name
 * comes back bare or joined to the help folder.
 */
using System.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl.Techcom;
using Sage.EstUserAccountControl.Techcom.ComCallableWrappers;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class TechcomTests
    {
        [Fact]
        public void HelpFiles_EachEditionHasItsFile_InTheHelpFolder()
        {
            var techcom = new EstimatingTechcomResources();
            Assert.Equal("PeWinBasic.chm", techcom.GetPeWinHelpFile(ApplicationCategory.CategoryPebasic, false));
            // Passing true gives the full path in the help folder; passing false, as on the
            // neighbouring lines, gives only the file name.
            Assert.Equal(Path.Combine(Paths.HelpFolder, "PeWinExtended.chm"), techcom.GetPeWinHelpFile(ApplicationCategory.CategoryEstimaterEnterprise, true));
            Assert.Equal("PeWinStandard.chm", techcom.GetPeWinHelpFile(ApplicationCategory.CategoryEstimater, false));
            // Any other category gets the viewer's help.
            Assert.Equal(techcom.GetPeWinViewerHelpFile(false), techcom.GetPeWinHelpFile(ApplicationCategory.CategoryViewer, false));
            Assert.Equal(Path.Combine(Paths.HelpFolder, "ReportManager.chm"), techcom.GetReportManagerHelpFile(true));
        }

        [Fact]
        public void WebLinks_DifferPerLink_AndAnUnknownLinkGivesTheHomePage()
        {
            var techcom = new EstimatingTechcomResources();
            Assert.StartsWith("https://", techcom.GetSolvinorWebURL(SolvinorURL.KnowledgeBase));
            Assert.NotEqual(techcom.GetSolvinorWebURL(SolvinorURL.News), techcom.GetSolvinorWebURL(SolvinorURL.KnowledgeBase));
            // 999 is outside the enum, so this checks the fallback for an unknown value rather
            // than a defined link.
            Assert.Equal(techcom.GetSolvinorWebURL(SolvinorURL.SolvinorHome), techcom.GetSolvinorWebURL((SolvinorURL)999));
        }

        [Fact]
        public void InvokeHelp_MissingOrUnnamedFile_TellsTheUser()
        {
            // With a null first argument and a bare file name, the single dialog names the full
            // path in the help folder, so the name was resolved there before the lookup failed.
            var shown = Dialogs.Answer(() => HelpInvoker.InvokeHelp(null, "NoSuchHelp.chm"));
            Assert.Single(shown);
            Assert.Contains(Path.Combine(Paths.HelpFolder, "NoSuchHelp.chm"), shown[0]);

            // An empty name also gives one dialog, and its text no longer carries the previous
            // test's name.
            shown = Dialogs.Answer(() => HelpInvoker.InvokeHelp(null, ""));
            Assert.Single(shown);
            Assert.DoesNotContain("NoSuchHelp", shown[0]);
        }
    }
}
