// Stand-in for tdkClass of the TDK licensing toolkit (Sage.Tdkpt247). No licence exists here:
// it names no active owner for any product.
namespace Sage.Tdkpt247
{
    public class tdkClass
    {
        public string ActiveOwner(string product)
        {
            throw new System.UnauthorizedAccessException("No active licence for " + product + ".");
        }
    }
}
