// Stand-in for the estimating application's COM server (coclass PECOMServer of PEDataObj). It works
// on estimate files (*.pee, XML) in place of the application's estimates:
//   <Estimate Database="folder">
//     <Information JobCostJobNumber>
//       <Project Name JobSize JobSizeUnit><Address Address City State PostalCode/></Project>
//       <WBSLevel Name/>...                      (WBS level 1, 2, ...)
//     </Information>
//     <Item Phase Code Description VendorId SubcontractorId Notes TakeoffQuantity TakeoffUnit Location WBS1 WBS2...>
//       <Category Type JobCostPhase JobCostCategory OrderUnit OrderQuantity Price Amount QtyToJobCost RoundUnit RoundDir/>...
//     </Item>
//     <Addon Number Description CalculationType JobCostPhase JobCostCategory Amount/>
//   </Estimate>
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("d5905d93-0878-477c-a36e-60bfe06130bb")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PECOMServerClass : IPECOMServer
    {
        private readonly PEEstimates m_estimates = new PEEstimates();

        public IPEEstimates Estimates
        {
            get { return m_estimates; }
        }
    }
}
