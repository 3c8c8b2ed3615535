using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// COM interface of <see cref="ImportPEEstimate"/>: imports an estimate into a job.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B0C3F6E-7A2D-4C1B-9E57-2F1D6A8C4B03")]
    public interface IImportPEEstimate
    {
        bool StartImportProcess(string estimate, string jcJobId, ref string xml);
    }
}
