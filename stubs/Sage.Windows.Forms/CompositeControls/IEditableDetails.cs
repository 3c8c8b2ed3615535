// Stand-in for Sage.Windows.Forms.CompositeControls.IEditableDetails of the maker's Sage.Windows.Forms library.
namespace Sage.Windows.Forms.CompositeControls
{
    public interface IEditableDetails
    {
        bool ValidateAndGetChanges(out object data);

        void CancelChanges();
    }
}
