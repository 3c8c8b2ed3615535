using System;
using System.Windows.Forms;
using Sage.ELNETIA.EstimatingInterface;
using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface
{
    //
    // COM API exposed to PEWIN/PEWSQL. It provides interface to allow the user to create a new estimate
    // in the context of the calling application which is PEWIN or PEWSQL.
    //
	[Guid("DF6E2972-49DA-491b-A982-D5142486B2A6")]
	[ComVisible(true)]
	[ProgId("CreateNewEstimate")]
	[AutomationProxy(true)]
	public class CreateNewEstimate : ICreateNewEstimate
	{
		/// <summary>
		/// These fields stay null until the COM caller sets them. CreateEstimate passes on whatever
		/// values they hold when it is called.
		/// </summary>
		private string initialName = null;
		private string estName = null;
		private string jobId = null;
		private string projectName = null;

		//
		// exposed in ICreateNewEstimate interface. Used to get the name of the newly
		// created estimate.
		//
		public string EstimateName
		{
			// This is null before CreateEstimate has run. After that it holds the chosen name, or
			// an empty string if the dialog was not confirmed.
			get
			{
				return estName;
			}
		}

		//
		// exposed in ICreateNewEstimate interface. Used to pass the current project's job id.
		//
		public void JobId(string value)
		{
			jobId = value;
		}
		//
		// exposed in ICreateNewEstimate interface. Used to pass calling project's name
		//
		public void ProjectName(string value)
		{
			projectName = value;
		}

		//
		// exposed in ICreateNewEstimate interface. Used to pass calling project's suggested Estimate name.
		//
		public void InitialName(string value)
		{
			initialName = value;
		}

		//
		// exposed in ICreateNewEstimate interface. Used to bring up a new estimate dialog in the context of 
		// the calling application
		//
		public Boolean CreateEstimate()
		{
			// A new dialog is made for each call and is disposed before the method returns.
			NewEstimateDlg newEstimateDlg = new NewEstimateDlg();

			newEstimateDlg.InitialName(initialName);
			newEstimateDlg.JobId(jobId);
            newEstimateDlg.ProjectName(projectName);

			Boolean returnvalue = false;
			// Any result other than OK clears the name to an empty string and returns false.
			if (newEstimateDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				estName = newEstimateDlg.NewEstimatename();
				returnvalue = true;
			}
			else
			{
				estName = "";
				returnvalue = false;
			}
			//dispose the dialog from memory (as we are handing it over com interface
			newEstimateDlg.Dispose();
			return returnvalue;
		}
	}
}
