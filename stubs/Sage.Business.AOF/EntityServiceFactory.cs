// Stand-in for Sage.Business.AOF.EntityServiceFactory of the maker's Sage.Business.AOF library.
using Sage.AOF;

namespace Sage.Business.AOF
{
    public static class EntityServiceFactory
    {
        private class EntityService : IEntityService
        {
            public ISession Session { get; set; }
        }

        public static IEntityService Create(ISession session)
        {
            return new EntityService { Session = session };
        }
    }
}
