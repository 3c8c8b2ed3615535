/*
 * An upgrade step that removes stale files from the estimating installation folder: first every
 * file matching *.dct, then a fixed list of known files. Each deletion has its own try, so one
 * failing file does not stop the others. DoExec reports success whatever was actually deleted.
 */
namespace Sage.EstUserAccountControl.Setup.Internal
{
    using Sage.Data.File;
	using Sage.IO;
	using Sage.Configuration;

	internal class DeleteFilesStep :
		BaseUpgradeStep
	{
		#region Constructors

		public DeleteFilesStep(
			IStringWriter stringWriter)
			: base(stringWriter)
		{
		}

		#endregion


		#region Base Implementation

		public override string Name
		{
			get { return SetupStrings.DeleteFilesStep; }
		}

		public override string Description
		{
			get { return SetupStrings.DeleteFilesStepDescription; }
		}
		
		protected override bool DoExec()
		{
			deleteDictionaryFiles();
			deleteMiscKnownFiles();

			return true;
		}

		#endregion

		#region Private Methods

	    private void deleteDictionaryFiles()
		{
			string path = Paths.Estimating.InstallationFolder;

		    // The pattern is appended with no separator, so it lands inside the folder only when
		    // InstallationFolder already ends with one.
		    path += "*.dct";

		    FileSet fileSet = new FileSet();

		    new FileSystemScanner(path).Execute(ref fileSet);

		    // Keeps only file nodes from the scan results; a null or empty result means there is
		    // nothing to delete.
		    IFileSystemNode[] fileNodes =
                fileSet.Match(Sage.Data.File.Match.FileNode);

		    if (fileNodes == null ||
		        fileNodes.Length == 0)
		    {
		        return;
		    }

		    foreach (IFileSystemNode fileNode in fileNodes)
		    {
		        try
		        {
		            System.IO.File.Delete(fileNode.Name.FullName);
		        }
                catch
                {
                    // don't worry if the delete fails lets just try to keep going
                }
		    }
		}

        private void deleteMiscKnownFiles()
        {
            string[] knownFilesArr = 
            {
                "BsifClientCatalog.xml"
            };

            foreach (string knownFile in knownFilesArr)
            {
                try
                {
                    // Existence is checked before deleting, and any error from the path lookup or
                    // the delete is ignored.
                    string path = Paths.Estimating.InstallationFolderItem(knownFile);
                    
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                }
                catch
                {
                    // don't worry if the delete fails lets just try to keep going
                }
            }
        }

	    #endregion
	}
}
