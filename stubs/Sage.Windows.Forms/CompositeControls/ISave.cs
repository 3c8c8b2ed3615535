// Stand-in for Sage.Windows.Forms.CompositeControls.ISave of the maker's Sage.Windows.Forms library.
namespace Sage.Windows.Forms.CompositeControls
{
    public interface ISave
    {
        void SaveChanges(object data);
    }
}
