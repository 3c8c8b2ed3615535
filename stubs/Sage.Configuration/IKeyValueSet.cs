// Stand-in for Sage.Configuration.IKeyValueSet of the maker's Sage.Configuration library: one key of a settings store.
namespace Sage.Configuration
{
    public interface IKeyValueSet
    {
        string Key { get; }
    }
}
