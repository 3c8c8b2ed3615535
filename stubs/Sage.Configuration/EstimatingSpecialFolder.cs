// Stand-in for Sage.Configuration.EstimatingSpecialFolder of the maker's Sage.Configuration library: the estimating folders by kind.
namespace Sage.Configuration
{
    public enum EstimatingSpecialFolder
    {
        /// <summary>The user's own estimating folder.</summary>
        UserData,
        /// <summary>The same folder as UserData.</summary>
        UserAppData,
        /// <summary>Estimating's data shared by all users.</summary>
        AllUsersApplicationData,
        /// <summary>The per-application data folder under the user's.</summary>
        Application,
        Installation,
        DemoFiles,
        DataStores,
        EstimateFolders,
        WWAdvProvider,
        PrecisionData,
        /// <summary>Exports, pictures, additional files and data: under the user's estimating folder.</summary>
        Export,
        BmpFiles,
        AdditionalFiles,
        EstimatingData
    }
}
