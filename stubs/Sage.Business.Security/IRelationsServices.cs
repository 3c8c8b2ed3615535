// Stand-in for Sage.Business.Security.IRelationsServices of the maker's Sage.Business.Security library.
namespace Sage.Business.Security
{
    public interface IRelationsServices
    {
        bool AssociationExistsById(string id);

        void AddAssociationById(string id);

        void RemoveAssociationById(string id);

        bool AssociationExistsByName(string name);
    }
}
