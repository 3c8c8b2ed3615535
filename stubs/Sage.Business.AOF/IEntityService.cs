// Stand-in for Sage.Business.AOF.IEntityService of the maker's Sage.Business.AOF library: the
// entity services' way to the session's data.
using Sage.AOF;

namespace Sage.Business.AOF
{
    public interface IEntityService
    {
        ISession Session { get; }
    }
}
