/*
 * Tests that PMDVersionAutomator, with SET_MAX_BY_SOURCE_UPDATE, reads a .pmd manifest, finds each
 * entry's file in an update folder and writes that file's version, less one, back as the entry's
 * MaxVersion. The update folder holds copies of the test assembly, so their file version is known.
 * The test also checks that the rewrite is repeatable and that a missing update folder fails.
 */
using System.IO;
using System.Linq;
using Sage.Install.SparrowSDK.CoreObjects;
using Sage.Install.SparrowSDK.ToolKits.PMDAutomator;
using Xunit;

namespace SageInstallSparrowSDK.Tests
{
    public class PMDVersionAutomatorTests
    {
        /// <summary>
        /// Builds a local-source entry whose source and target name are both the file name.
        /// </summary>
        private static PatchFile Entry(string file, string min, string max)
        {
            return new PatchFile { SourceFile = file, SourceFolder = "bin", TargetFile = file, TargetFolder = "t",
                                   SourceType = PF_SOURCE_TYPE.LOCAL, MinVersion = min, MaxVersion = max };
        }

        [Fact]
        public void SetMaxBySourceUpdate_SetsMatchingMaxVersionsToFileVersionLessOne()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string update = Path.Combine(root, "update");
            Directory.CreateDirectory(Path.Combine(update, "sub"));
            string built = typeof(PMDVersionAutomatorTests).Assembly.Location;
            File.Copy(built, Path.Combine(update, "sub", "Tool.dll"));
            File.Copy(built, Path.Combine(update, "Interop.Tool.dll"));
            File.Copy(built, Path.Combine(update, "Pinned.dll"));
            File.WriteAllText(Path.Combine(update, "readme.txt"), "no version");

            var patch = new Patch();
            var product = new Product();
            // TOOL.dll differs in case from sub/Tool.dll, so the match ignores case and searches
            // subfolders.
            product.Files.Add(Entry("TOOL.dll", "1.0", "9.0"));
            product.Files.Add(Entry("Interop.Tool.dll", "1.0", "9.0"));
            product.Files.Add(Entry("Pinned.dll", "1.0", "1.0"));
            product.Files.Add(Entry("readme.txt", "1.0", "9.0"));
            product.Files.Add(Entry("Other.dll", "1.0", "9.0"));
            patch.Products.Add(product);
            // A manifest of another name, outside the update folder.
            string manifest = Path.Combine(root, "Release.pmd");
            patch.WriteXML(manifest);

            var automator = new PMDVersionAutomator(VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE,
                VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE, manifest, "", update, "");
            Assert.True(automator.Execute());

            var max = Patch.LoadXML(manifest).Products[0].Files.Select(f => f.MaxVersion).ToArray();
            // Only TOOL.dll changes, to its file version with one taken from the last part. The
            // Interop.Tool.dll, Pinned.dll (min equals max) and readme.txt (no version) entries
            // stay as written, and Other.dll has no file.
            Assert.Equal(new[] { "2.3.4.4", "9.0", "1.0", "9.0", "9.0" }, max);

            // An entry without a source type reads as a local file and is written back as one.
            string written = File.ReadAllText(manifest);
            // Removing the element and running again must write the same text, so a missing
            // SourceType reads as LOCAL and a second run gives the same versions.
            File.WriteAllText(manifest, written.Replace("<SourceType>LOCAL</SourceType>", ""));
            Assert.True(automator.Execute());
            Assert.Equal(written, File.ReadAllText(manifest));

            // An update folder that does not exist is not taken.
            Assert.False(new PMDVersionAutomator(VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE,
                VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE, manifest, "", Path.Combine(root, "missing"), "").Execute());
            Directory.Delete(root, true);
        }
    }
}
