// Stand-in for Sage.AOF.ISession of the maker's Sage.AOF library: a session holding named objects
// such as its "SystemConnection".
namespace Sage.AOF
{
    public interface ISession
    {
        object GetObject(string name);
    }
}
