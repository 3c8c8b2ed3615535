using System;
using System.Globalization;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Data;
using Sage.Data.ELNETIA;
using Sage.Data.AOF;
using Sage.Diagnostics;
using Sage.ELNETIA.EstimatingInterface.Validation;
using Sage.ELNETIA.EstimatingInterface.Data;
using Sage.ELNETIA.EstimatingInterface.Resources;
using Sage.Business.ELNETIA;
using Sage.Business.AOF;
using PEDataObj = Interop.PEDataObj;


namespace Sage.ELNETIA.EstimatingInterface
{
	internal class PEComWrapper : IDisposable
	{
		private const short JcJobCode = 16;
		private const short JcCostCodeCode = 18;
		private const short JcEntire = 0;

		private const short ProjectNameLimit = 25;

		private const short JobSizeLimit = 8;
		private const short JobSizeDescLimit = 4;

		private string m_estimateName;
		private string m_databasePath;
		private string m_jcJobId;
		private string m_projectName;
		private PEDataObj.IPECOMServer m_pecomServer;
		private Sage.Business.ELNETIA.FormattingService m_fs;

		public string EstimateName
		{
			set{m_estimateName = value;}
		}
		public string DatabasePath
		{
			set{m_databasePath = value;}
		}
		public string JcJobId
		{
			set
			{
				this.m_jcJobId = value;
				// The job id is normalised to the job code format so that lookups and the value
				// stored in the estimate match job cost's formatting. m_fs must already be built,
				// which the constructor guarantees.
				this.m_jcJobId = m_fs.FormatText(JcJobCode, JcEntire, this.m_jcJobId);
			}
		}
		public string ProjectName
		{
			set
			{
				// Project names longer than 25 characters are cut to fit the estimate's project
				// name field.
				if (value.Length > ProjectNameLimit)
					this.m_projectName = value.Substring(0, ProjectNameLimit);
				else
					this.m_projectName = value;
			}
		}

		///<summary>
		/// Initializes a new instance of the PEComWrapper object.
		///</summary>
		public PEComWrapper()
		{
			m_fs = new Sage.Business.ELNETIA.FormattingService();
			m_fs.Refresh();
		}

		private EstimatingPJAuditLog m_auditLog = new EstimatingPJAuditLog();

		#region IDisposable Members
		public void Dispose()
		{
			if(m_pecomServer != null)
			{
				// Releases every runtime-callable-wrapper reference at once so the COM server can
				// shut down. The forced collection then clears any remaining wrappers.
				ReleaseComObject(m_pecomServer);
				m_pecomServer = null;
			}
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		#endregion

		/// <summary>
		/// Releases a wrapper of the estimating server at once; objects that are no COM wrappers
		/// (a server in this process) are left to the garbage collector.
		/// </summary>
		private static void ReleaseComObject(object comObject)
		{
			if (System.Runtime.InteropServices.Marshal.IsComObject(comObject))
				System.Runtime.InteropServices.Marshal.FinalReleaseComObject(comObject);
		}

		private void InitPECOM()
		{
			if(m_pecomServer == null)
			{
				System.Guid ifactory = typeof(IClassFactory2).GUID;
				System.Guid cid = typeof(PEDataObj.PECOMServerClass).GUID;
				System.Guid iid = typeof(PEDataObj.IPECOMServer).GUID;

				IClassFactory2 pecomFactory = null;
				pecomFactory = NativeMethods.CoGetClassObject(ref cid, 1, 0, ref ifactory);
				// Creates the server through IClassFactory2 with a licence key, as a licensed COM
				// class requires. The instance is reused for the life of this wrapper and released
				// in Dispose.
				this.m_pecomServer = (PEDataObj.IPECOMServer)pecomFactory.CreateInstanceLic(null, null, iid, "8E5CE310-DD03-11d4-B61C-00D0B7446AF9");
			}
		}
		public bool CreateEstimate(System.Windows.Forms.Form parent)
		{
			ProgressDialog pd = new ProgressDialog(Strings.ProgressMessage);
			pd.Show(parent);

			bool result = false;
			try
			{
				// An empty estimate name skips creation and returns false without showing a
				// message. A null name or job id throws and is reported as a creation error.
				if (this.m_estimateName.Length != 0)
				{
					pd.Progress = 10;
					InitPECOM();
					pd.Progress = 25;
					PEDataObj.IPEEstimates estimates = m_pecomServer.Estimates;
					PEDataObj.IPEEstimate estimate = estimates.QuickCreate(this.m_estimateName, "", this.m_databasePath);
					pd.Progress = 50;

					try
					{
						//If job id was specified
						// 1. Query and load job data from the dbmanager
						// 2. Place job information into list.
						// 3. Save estimate
						if (this.m_jcJobId.Length != 0)
						{
							IEntityService service = EntityServiceFactory.Create(ELNETIASessionFactory.GetELNETIASession());
							pd.Progress = 60;
							
							//Load job information from job table
							Hashtable paramTable = new Hashtable();
							paramTable.Add(Strings.JcJobEntityParameter, this.m_jcJobId);
							DataSet jobSet = service.GetEntity(Strings.JcJobEntityName, Strings.JcJobEntityOperationSet, paramTable, true);

							// Get job data row
							DataRow jobLine = jobSet.Tables[Strings.JcJobEntityName].Rows[0];
							pd.Progress = 70;

							//Save job id and address information
							PEDataObj.IPEEstInformation estInformation = estimate.EstInformation;
							PEDataObj.IPEProject project = estInformation.Project;
							PEDataObj.IPEAddress address = project.Address;
							pd.Progress = 80;

							if (this.m_projectName.Length != 0)
								project.Name = this.m_projectName;

							address.Address = jobLine[Strings.JcJobColumnAddress1].ToString() + "\r\n" + jobLine[Strings.JcJobColumnAddress2].ToString();
							address.City = jobLine[Strings.JcJobColumnCity].ToString();
							address.State = jobLine[Strings.JcJobColumnState].ToString();
							address.PostalCode = jobLine[Strings.JcJobColumnZip].ToString();

							string jobSize = jobLine[Strings.JcJobColumnSize].ToString();
							// Job size is copied only if its text is at most 8 characters and not
							// empty, and the unit only if at most 4. Longer values are left off the
							// estimate instead of being truncated. Non-numeric size text still
							// throws on conversion.
							if (jobSize.Length != 0 && jobSize.Length <= JobSizeLimit)
								project.JobSize = Convert.ToInt32(jobSize, CultureInfo.InvariantCulture);
							string jobSizeDesc = jobLine[Strings.JcJobColumnSizeDescription].ToString();
							if (jobSizeDesc.Length <= JobSizeDescLimit)
								project.JobSizeUnit = jobSizeDesc;
							
							estInformation.JobCostJobNumber = this.m_jcJobId;
							
							pd.Progress = 85;
							estInformation.Write();
							pd.Progress = 90;

							// Free any extra pecom interface variables.
							ReleaseComObject(address);
							ReleaseComObject(project);
							ReleaseComObject(estInformation);
							address = null;
							project = null;
							estInformation = null;
						}

						// Free any extra pecom interface variables.
						ReleaseComObject(estimate);
						estimate = null;
						GC.WaitForPendingFinalizers();
						GC.Collect();

						//Close pecom interface.
						estimates.Close(this.m_estimateName);
						ReleaseComObject(estimates);
						estimates = null;
						GC.Collect();

						// No exception so function was successful.
						result = true;
					}
					catch
					{
						throw;
					}
				}
			}
			catch(Exception e)
			{
				EventLogger.LogException(e);
				MessageBox.Show(parent, Strings.ErrorUnableToCreate + Environment.NewLine + Environment.NewLine + e.Message, parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// The dialog is disposed on both the success and failure paths, because the catch
			// block does not rethrow.
			pd.Progress = 100;
			pd.Dispose();

			return result;
		}

		/// <summary>
		/// Reads the estimate's item count and its sort levels for the import options: sortLevelData
		/// gets a blank entry, the location and the WBS level names, so that an entry's position
		/// less one is its WBS index (0 for the location); sortLevelsArray maps a level name to that
		/// index and wbsValueArray an index to the list of its values. Returns false when the
		/// estimate's cost codes are longer than the job cost cost code format allows.
		/// </summary>
		public bool ValidateAndLoadSortLevels(string estName, ref short itemCount, ArrayList sortLevelData, Hashtable sortLevelsArray, Hashtable wbsValueArray)
		{
			InitPECOM();
			PEDataObj.IPEEstimates estimates = m_pecomServer.Estimates;
			PEDataObj.IPEEstimate estimate = estimates.QuickConnect(estName, "");
			bool formatsMatch = true;
			try
			{
				sortLevelData.Add("");
				sortLevelData.Add(Strings.SortLevelLocation);
				wbsValueArray[0] = _ToList(estimate.Locations);

				PEDataObj.IPEArray levels = estimate.WBSDefinitions;
				for (int i = 1; i <= levels.Count; i++)
				{
					PEDataObj.IPEWBSDefinition level = (PEDataObj.IPEWBSDefinition)levels[i];
					sortLevelData.Add(level.Name);
					sortLevelsArray[level.Name] = i;
					wbsValueArray[i] = _ToList(level.Values);
				}

				PEDataObj.IPEKeyedSet estItemSet = estimate.EstItems;
				itemCount = (short)estItemSet.Count;

				this.m_fs.Refresh();
				int costCodeLength = this.m_fs.GetCustomLength(JcCostCodeCode, JcEntire);
				PEDataObj.IPEIterator itemIt = estItemSet.NewIterator(1);
				PEDataObj.eITERATOR_CONDITION ret = itemIt.First();
				while (costCodeLength > 0 && formatsMatch && ret == PEDataObj.eITERATOR_CONDITION.ITERATOR_OK)
				{
					PEDataObj.IPEArray cats = ((PEDataObj.IPEEstItem)itemIt.Buffer).Categories;
					for (int j = 1; j <= cats.Count; j++)
					{
						string phase = ((PEDataObj.IPEEstCategory)cats[j]).JobCostPhase;
						if (phase != null && phase.Trim().Length > costCodeLength)
							formatsMatch = false;
					}
					ret = itemIt.Next();
				}
			}
			finally
			{
				estimates.Close(estName);
			}
			return formatsMatch;
		}

		private static ArrayList _ToList(PEDataObj.IPEArray values)
		{
			ArrayList list = new ArrayList();
			for (int i = 1; i <= values.Count; i++)
				list.Add(values[i]);
			return list;
		}

		//Process Estimate
		//  Pass in the name of the estimate to import
		//  Collects information about the estimate
		//  Connect to the Job Cost database
		//  Import the estimate
		public string ProcessEstimate(string estName, string jcJobId, short itemCount, bool roundQuantities, bool mappingExtras, int wbsIndex, bool rangeItems, string rangeValue, ref bool importValid, Form parent)
		{
			m_auditLog = new EstimatingPJAuditLog();
			m_auditLog.AddStartEntry();

			importValid = true;
			PJEstimateValidator estimateValidator = null;

			ProgressDialog pd = new ProgressDialog("Processing Items");
			pd.Show();

			StringBuilder sb = new StringBuilder();
			StringWriter strW = new StringWriter(sb, CultureInfo.InvariantCulture);
			XmlTextWriter xtw = new XmlTextWriter(strW);
			xtw.Formatting = Formatting.Indented;
			try
			{
				xtw.WriteStartElement("Estimate");
				xtw.WriteStartElement("Items");

				pd.Progress = 5;

				InitPECOM();
				pd.Progress = 10;

				PEDataObj.IPEEstimates estimates = this.m_pecomServer.Estimates;
				PEDataObj.IPEEstimate estimate = estimates.QuickConnect(estName, "");
				PEDataObj.IPEKeyedSet estItemSet = estimate.EstItems;
					
				// Get iterator and start at first item
				PEDataObj.IPEIterator itemIt = estItemSet.NewIterator(1);
				PEDataObj.eITERATOR_CONDITION ret = itemIt.First();

				// Get the item buffer
				PEDataObj.IPEEstItem estItem = (PEDataObj.IPEEstItem)itemIt.Buffer;

				this.m_fs.Refresh();
				jcJobId = this.m_fs.FormatText(JcJobCode, JcEntire, jcJobId);
				string jcJobDesc = "";

				// get job info from the job table
				// cost account informatio is used for the validation of item codes in an estimate
				CostAccount jcCostAccount = CostAccount.GroupA;
				GetJobInformation(jcJobId, ref jcJobDesc, ref jcCostAccount);

				// Create data structure and load CO and JC table data 
				// used for the validation of the items or addons in an estimate - must be done before we connect to estimate
				ValidationDataAccessor dataStruct = new ValidationDataAccessor(this.m_auditLog);
				bool loadedTables = dataStruct.LoadJCTables(jcJobId, jcJobDesc, jcCostAccount);

				if (loadedTables)
				{
					estimateValidator = new PJEstimateValidator(dataStruct, parent, this.m_auditLog);

					pd.Progress = 20;

					// iterate through items in the estimate
					// close down the loop if the ShouldStopProcess property is set to true
					short i = 0;
					bool updateItem = false;
					// Processing also stops once the validator's static ShouldStopProcess flag is
					// set. Because the flag is static, it is shared by every validator instance.
					while(ret == PEDataObj.eITERATOR_CONDITION.ITERATOR_OK && !PJEstimateValidator.ShouldStopProcess)
					{
						i++;
						// Items take the 20 to 80 range of the progress bar in proportion to
						// itemCount. If itemCount is lower than the real number of items, the
						// value goes past 80.
						pd.Progress = 20 + (int)Math.Floor((decimal)i / itemCount * 60);

						// if the estimate is mapped to extras get the extra value from the correct element
						string extra = "";
						if (mappingExtras == true)
						{
							extra = _GetExtra(wbsIndex, estItem.WBSValues, estItem.Location);
						}

						// determine if this item should be processed
						// if rangeItems == true we only process items within a certian extra range
						bool processItem = true;
						if (mappingExtras == true)
						{
							if (rangeItems == true)
							{
								// When extras are mapped and range filtering is on, only items
								// whose extra exactly equals rangeValue are processed. The
								// comparison is ordinal and case-sensitive.
								if (extra != rangeValue)
								{
									processItem = false;
								}
							}
						}

						if (processItem)
						{
							// validate the item in the estimate - updateItem is set for items/addons that had item/phase codes that were modified                                                                                            
							if (estimateValidator.Validate(estItem, wbsIndex, extra, out updateItem) == false)
							{
								// validation has returned false with warning or error and item may not exist in JC
								importValid = false;
							}

							if (mappingExtras == true)
							{
								// The extra is read again because validation may have changed the
								// item's Location or WBS value, and the output must reflect the
								// updated value.
								extra = _GetExtra(wbsIndex, estItem.WBSValues, estItem.Location);
							}

							// get the categories in the estimate - which can be modified by the item validation
							// we need to create cost code lines for as many unique cost codes we have in the item

							ArrayList processedCostCodes = new ArrayList();
							PEDataObj.IPEArray cats = estItem.Categories;
							for (int j = 1; j <= cats.Count; j++)
							{
								// if we have not already processed the cost code 
								// and the cost code row has an amount
								if (!processedCostCodes.Contains(((PEDataObj.IPEEstCategory)cats[j]).JobCostPhase))
								{
									double amt = ((PEDataObj.IPEEstCategory)cats[j]).Amount;
									double qty = _DetermineQty((PEDataObj.IPEEstCategory)cats[j], estItem.TakeoffQuantity, false);

									if (amt != 0 || qty != 0)
									{
										processedCostCodes.Add(((PEDataObj.IPEEstCategory)cats[j]).JobCostPhase);
									}
								}
							}

							// foreach cost code in the item that was not processed - write a start tag and attributes

							foreach(string costCodeVal in processedCostCodes)
							{
								// Each distinct cost code in the item becomes its own Item
								// element. The five category slots below are compared against it
								// one by one, so several categories sharing a cost code end up as
								// attributes of the same element.
								xtw.WriteStartElement("Item xml:space=\"preserve\"");
								xtw.WriteAttributeString("Description", estItem.Description);
								xtw.WriteAttributeString("Phase", estItem.PhaseCode);

								string itemCode = estItem.Code;
								// An item code of "|" is written out as "---" instead.
								if( itemCode == "|")
									itemCode = "---";

								xtw.WriteAttributeString("Item", itemCode);
								xtw.WriteAttributeString("Vendor", estItem.VendorId);
								xtw.WriteAttributeString("Subcontractor", estItem.SubcontractorId);
								xtw.WriteAttributeString("Notes", estItem.Notes);

								string phaseVal = costCodeVal.Trim();
								xtw.WriteAttributeString("CostCode", this.m_fs.UnformatText(JcCostCodeCode, JcEntire, phaseVal));
								xtw.WriteAttributeString("Extra", extra);

								// Categories whose QtyToJobCost selects takeoff quantity use the
								// item's takeoff quantity; the rest use their own order quantity,
								// or 0 for any other setting.
								double qty = estItem.TakeoffQuantity;

								// get each category in its own IF statement and get the element with the same cost code
								// the purpose of this IF is to the take a particular cost code val - find the attributes relating to this cost code val
								// and put those attributes into an element

								if (((PEDataObj.IPEEstCategory)cats[1]).JobCostPhase == costCodeVal)
								{
									xtw.WriteAttributeString("LaborCategory", ((PEDataObj.IPEEstCategory)cats[1]).JobCostCategory);
									xtw.WriteAttributeString("LaborUnitDesc", ((PEDataObj.IPEEstCategory)cats[1]).OrderUnit);
									xtw.WriteAttributeString("LaborUnitCost", ((PEDataObj.IPEEstCategory)cats[1]).Price.ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("LaborQty", _DetermineQty((PEDataObj.IPEEstCategory)cats[1], qty, roundQuantities).ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("LaborCost", ((PEDataObj.IPEEstCategory)cats[1]).Amount.ToString(CultureInfo.InvariantCulture));
								}
								if (((PEDataObj.IPEEstCategory)cats[2]).JobCostPhase == costCodeVal)
								{
									xtw.WriteAttributeString("MaterialCategory", ((PEDataObj.IPEEstCategory)cats[2]).JobCostCategory);
									xtw.WriteAttributeString("MaterialUnitDesc", ((PEDataObj.IPEEstCategory)cats[2]).OrderUnit);
									xtw.WriteAttributeString("MaterialUnitCost", ((PEDataObj.IPEEstCategory)cats[2]).Price.ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("MaterialQty", _DetermineQty((PEDataObj.IPEEstCategory)cats[2], qty, roundQuantities).ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("MaterialCost", ((PEDataObj.IPEEstCategory)cats[2]).Amount.ToString(CultureInfo.InvariantCulture));
								}
								if (((PEDataObj.IPEEstCategory)cats[3]).JobCostPhase == costCodeVal)
								{
									xtw.WriteAttributeString("SubcontractCategory", ((PEDataObj.IPEEstCategory)cats[3]).JobCostCategory);
									xtw.WriteAttributeString("SubcontractUnitDesc", ((PEDataObj.IPEEstCategory)cats[3]).OrderUnit);
									xtw.WriteAttributeString("SubcontractUnitCost", ((PEDataObj.IPEEstCategory)cats[3]).Price.ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("SubcontractQty", _DetermineQty((PEDataObj.IPEEstCategory)cats[3], qty, roundQuantities).ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("SubcontractCost", ((PEDataObj.IPEEstCategory)cats[3]).Amount.ToString(CultureInfo.InvariantCulture));
								}
								if (((PEDataObj.IPEEstCategory)cats[4]).JobCostPhase == costCodeVal)
								{
									xtw.WriteAttributeString("EquipmentCategory", ((PEDataObj.IPEEstCategory)cats[4]).JobCostCategory);
									xtw.WriteAttributeString("EquipmentUnitDesc", ((PEDataObj.IPEEstCategory)cats[4]).OrderUnit);
									xtw.WriteAttributeString("EquipmentUnitCost", ((PEDataObj.IPEEstCategory)cats[4]).Price.ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("EquipmentQty", _DetermineQty((PEDataObj.IPEEstCategory)cats[4], qty, roundQuantities).ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("EquipmentCost", ((PEDataObj.IPEEstCategory)cats[4]).Amount.ToString(CultureInfo.InvariantCulture));
								}
								if (((PEDataObj.IPEEstCategory)cats[5]).JobCostPhase == costCodeVal)
								{
									xtw.WriteAttributeString("OtherCategory", ((PEDataObj.IPEEstCategory)cats[5]).JobCostCategory);
									xtw.WriteAttributeString("OtherUnitDesc", ((PEDataObj.IPEEstCategory)cats[5]).OrderUnit);
									xtw.WriteAttributeString("OtherUnitCost", ((PEDataObj.IPEEstCategory)cats[5]).Price.ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("OtherQty", _DetermineQty((PEDataObj.IPEEstCategory)cats[5], qty, roundQuantities).ToString(CultureInfo.InvariantCulture));
									xtw.WriteAttributeString("OtherCost", ((PEDataObj.IPEEstCategory)cats[5]).Amount.ToString(CultureInfo.InvariantCulture));
								}
								xtw.WriteEndElement();
							}
							cats = null;

							// if the item was updated then update it in the estimate
							if (updateItem)
								itemIt.Update(estItem);
						}
						// get next item
						ret = itemIt.Next();
					}

					xtw.WriteEndElement();

					pd.Progress = 80;

					//Import addons
					xtw.WriteStartElement("Addons");
					{
						PEDataObj.IPEKeyedSet estAddonSet = estimate.EstAddonKeyedSet;
						{
							PEDataObj.IPEIterator estAddonIt = estAddonSet.NewIterator(1);
							{
								PEDataObj.eITERATOR_CONDITION retAddon = estAddonIt.First();
								{
									PEDataObj.IPEEstimateAddon estAddon = (PEDataObj.IPEEstimateAddon)estAddonIt.Buffer;
									while (retAddon == PEDataObj.eITERATOR_CONDITION.ITERATOR_OK && !PJEstimateValidator.ShouldStopProcess)
									{
										PEDataObj.eADDON_CALCULATION_TYPE calcType = estAddon.CalculationType;
										// Addons calculated by quantity, price or cost are skipped
										// entirely: they are neither validated nor written to the
										// XML.
										if( calcType != PEDataObj.eADDON_CALCULATION_TYPE.ADDON_CALC_QUANTITY &&
											calcType != PEDataObj.eADDON_CALCULATION_TYPE.ADDON_CALC_PRICE &&
											calcType != PEDataObj.eADDON_CALCULATION_TYPE.ADDON_CALC_COST)
                                        {
											// validate the addon in the estimate - updateItem is set for items/addons that had item/phase codes that were modified
                                            if (estimateValidator.Validate(estAddon, out updateItem) == false)
                                            {
                                                // validation has returned false with warning or error and item may not exist in JC
                                                importValid = false;
                                            }

                                            xtw.WriteStartElement("Addon");
                                            xtw.WriteAttributeString("Description", estAddon.Description);
                                            xtw.WriteAttributeString("CostCode", estAddon.JobCostPhase);
                                            xtw.WriteAttributeString("Category", estAddon.JobCostCategory);
                                            xtw.WriteAttributeString("Amount", estAddon.Amount.ToString(CultureInfo.InvariantCulture));
                                            xtw.WriteEndElement();
                                        }

										retAddon = estAddonIt.Next();
									}

									xtw.WriteEndElement();

									pd.Progress = 90;

									// Free variables
									GC.Collect();
									GC.WaitForPendingFinalizers();
									GC.Collect();
									GC.WaitForPendingFinalizers();
									ReleaseComObject(estItemSet);
									ReleaseComObject(estItem);
									ReleaseComObject(itemIt);
									estItemSet = null;
									estItem = null;
									itemIt = null;
									ReleaseComObject(estAddon);
									ReleaseComObject(estAddonIt);
									ReleaseComObject(estAddonSet);
									estAddon = null;
									estAddonIt = null;
									estAddonSet = null;

									// update the job cost table if no error was returned from validation
									if (importValid == true)
									{
										if (dataStruct.UpdateJCTables() == false)
										{
											this.m_auditLog.AddAuditEntry(Strings.ErrorUnableToUpdateJobCostInfo);
											MessageBox.Show(null, Strings.ErrorUnableToUpdateJobCostInfo, Strings.ImportMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
											importValid = false;
										}
									}
								}
							}
						}
					}
				}
				else
				{
					this.m_auditLog.AddAuditEntry(Strings.ErrorUnableToLoadJobCostInfo);
					MessageBox.Show(null, Strings.ErrorUnableToLoadJobCostInfo, Strings.ImportMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					importValid = false;
				}

				//Close pecom interface.
				estimates.Close(estName);
				ReleaseComObject(estimates);
				estimates = null;

				ReleaseComObject(estimate);
				estimate = null;

				xtw.WriteEndElement();
				pd.Progress = 100;
				pd.Dispose();

				// Free variables
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.WaitForPendingFinalizers();
				GC.Collect();
				
				// if estimate validator was created show the log file
				if (estimateValidator != null)
				{
					estimateValidator.ShowReport(estName);
				}
			}
			catch(Exception e)
			{
				// Close pecom interface; a server never created or an estimate never opened has
				// nothing to close.
				try
				{
					m_pecomServer.Estimates.Close(estName);
				}
				catch (Exception)
				{
				}
				m_auditLog.AddAuditEntry("ProcessEstimate Exception - " + e.Message);
				MessageBox.Show(parent, Strings.ErrorUnableToLoadJobCostInfo + Environment.NewLine + Environment.NewLine + e.Message, Strings.ImportMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				pd.Dispose();
				importValid = false;
			}
			
			m_auditLog.AddEndEntry(importValid);
			m_auditLog.SaveAudit();
			
			// Returns the XML summary even when importValid is false. Callers must check
			// importValid before using it.
			return sb.ToString();
		}

		private void GetJobInformation(string jobId, ref string jcJobDesc, ref CostAccount jcCostAccount)
		{
			IEntityService service = EntityServiceFactory.Create(ELNETIASessionFactory.GetELNETIASession());

			//Load job information from job table
			Hashtable paramTable = new Hashtable();
			paramTable.Add(Strings.JcJobEntityParameter, jobId);
			DataSet jobSet = service.GetEntity(Strings.JcJobEntityName, Strings.JcJobEntityOperationSet, paramTable, true);

			// Get job data row
			DataRow jobLine = jobSet.Tables[Strings.JcJobEntityName].Rows[0];

			// assign output values
			jcJobDesc = jobLine[Strings.JcJobColumnDescription].ToString();
			string jcGroup = jobLine[Strings.JcJobColumnCostAccountGroup].ToString();

			// Cost account groups "1", "2" and "3" map to A, B and C. Any other value leaves the
			// caller's value unchanged, which ProcessEstimate initialises to GroupA.
			switch (jcGroup)
			{
				case "1":
					jcCostAccount = CostAccount.GroupA;
					break;
				case "2":
					jcCostAccount = CostAccount.GroupB;
					break;
				case "3":
					jcCostAccount = CostAccount.GroupC;
					break;
			}
		}

		// determine the quantity using the QtyToJobCost property
		// retrieve the quantity from the order qty or takeoff qty
		internal static double _DetermineQty(PEDataObj.IPEEstCategory cat, double takeoffQty, bool roundQuantities)
		{
			double retVal = 0.0;
			switch (cat.QtyToJobCost)
			{
				case PEDataObj.eQTY_TO_JOBCOST.JC_ORDER_QTY:
					retVal = cat.OrderQuantity;
					break;
				case PEDataObj.eQTY_TO_JOBCOST.JC_TAKEOFF_QTY:
					retVal = takeoffQty;
					break;
				default:
					break;
			}

			if (roundQuantities == true)
			{
				retVal = _RoundQty(cat, retVal);
			}

			return (retVal);
		}

		private static double _RoundQty(PEDataObj.IPEEstCategory cat, double qty)
		{
			// Rounding is done on the magnitude and the sign is restored at the end, so a negative
			// quantity rounds symmetrically with its positive counterpart rather than toward
			// negative infinity.
			bool negQty = (qty < 0);

			// Work with a positive qty
			if (negQty)
			{
				qty = -qty;
			}

			bool hasRounds = true;
			double roundUnit = cat.RoundUnit;
			// A zero quantity or a non-positive round unit returns the quantity unchanged; this
			// also keeps the division by roundUnit below from dividing by zero.
			if (qty != 0 && roundUnit > 0)
			{
				PEDataObj.eROUND_TYPE roundDir = cat.RoundDir;
				switch (roundDir)
				{
					case PEDataObj.eROUND_TYPE.RND_NEAREST:
						qty += (roundUnit / 2);
						break;
					case PEDataObj.eROUND_TYPE.RND_UP:
						qty += roundUnit - .001;
						break;
					case PEDataObj.eROUND_TYPE.RND_DOWN:
						qty += 0;
						break;
					// An unrecognised rounding direction leaves the quantity unrounded instead of
					// truncating it.
					default:
						hasRounds = false;
						break;
				}

				if (hasRounds)
				{
					// Adding half a unit before truncating gives round-to-nearest. Adding nothing
					// leaves a plain truncation toward zero, and adding almost a whole unit (less
					// .001) pushes every non-exact value to the next multiple. Example with
					// roundUnit 5 and qty 12: nearest gives trunc(14.5/5)=2, so 10; the
					// zero-offset case gives trunc(12/5)=2, so 10; the near-unit case gives
					// trunc(16.999/5)=3, so 15.
					qty = EsTrunc(qty / roundUnit);
					qty *= roundUnit;
				}
			}

			if (negQty)
			{
				qty = -qty;
			}

			return (qty);
		}

		private static double EsTrunc(double amt)
		{
			// A tiny proportional nudge away from zero is added before truncating so that a
			// quotient like 2.9999999999999996, produced by binary floating point for an exact
			// multiple, still truncates to 3.
			amt += GetFudgeAmount(amt);

			// Floor for positives and ceiling for negatives is truncation toward zero.
			if (amt > 0)
			{
				amt = Math.Floor(amt);
			}
			else
			{
				amt = Math.Ceiling(amt);
			}

			return amt;
		}

		private static double GetFudgeAmount(double amt)
		{
			// The nudge is 1e-13 of the value, capped at 0.1 in magnitude with the sign of the
			// input. Example: 3.0 gives 3e-13, while 1e13 would give 1 and is capped to 0.1.
			double retVal = amt * .0000000000001;

			if (Math.Abs(retVal) > .1)
			{
				retVal = .1;
				if (amt < 0)
				{
					retVal = -.1;
				}
			}

			return retVal;
		}

		private static string _GetExtra(int wbsIndex, PEDataObj.PEWBSValueArray wbsValues, string location)
		{
			// Index 0 selects the item's Location as the extra value; any other index reads that
			// WBS slot directly. SetExtra below must use the same mapping so values written back
			// land where they were read from.
			if (wbsIndex == 0)
				return location;

			return wbsValues[wbsIndex];
		}

		internal static void SetExtra(int wbsIndex, PEDataObj.IPEEstItem item, string extraValue)
		{
				if (wbsIndex == 0)
					item.Location = extraValue;
				else
					item.WBSValues[wbsIndex] = extraValue; 
		}


	} // End class PEComWrapper
} // End namespace Sage.ELNETIA.EstimatingInterface
