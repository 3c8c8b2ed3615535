using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface.Interfaces
{
    /// <summary>
    /// COM interface of <see cref="EstimateBrowser"/>: picks an estimate file.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B0C3F6E-7A2D-4C1B-9E57-2F1D6A8C4B04")]
    public interface IEstimateBrowser
    {
        bool SelectEstimate(ref string fileName);
    }
}
