using System;
using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// COM interface of <see cref="CreateNewEstimate"/>: the new estimate dialog for the estimating application.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B0C3F6E-7A2D-4C1B-9E57-2F1D6A8C4B02")]
    public interface ICreateNewEstimate
    {
        string EstimateName { get; }
        void JobId(string value);
        void ProjectName(string value);
        void InitialName(string value);
        Boolean CreateEstimate();
    }
}
