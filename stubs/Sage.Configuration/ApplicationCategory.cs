// Stand-in for Sage.Configuration.ApplicationCategory of the maker's Sage.Configuration library:
// the estimating program's edition. Callers name three editions in two ways: one member each,
// the second name an alias.
namespace Sage.Configuration
{
    public enum ApplicationCategory
    {
        CategoryEstimater,
        PE_WIN_STANDARD = CategoryEstimater,
        CategoryPebasic,
        PE_WIN_BASIC = CategoryPebasic,
        CategoryEstimaterEnterprise,
        PE_WIN_EXTENDED = CategoryEstimaterEnterprise,
        CategoryViewer
    }
}
