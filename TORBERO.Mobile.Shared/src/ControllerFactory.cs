/*
 * Hands out controllers from one lazily created factory, each controller built around a
 * DataManager chosen by environment. At most one DataManager is kept per environment in a six-slot
 * array and created on first request, so every controller made for the same environment shares the
 * same handlers and API state. Each Create method returns a new controller, but the DataManager
 * behind it is reused. Calling a Create method with no argument passes EnvironmentType.Default,
 * which reuses whichever environment was resolved last, starting from Prod.
 */
using TORBERO.Mobile.Shared.Controllers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared
{
    /// <summary>
    /// Factory to handle different controller instantiations per environment.
    /// </summary>
    public class ControllerFactory
    {
        /// <summary>
        /// Cache slots indexed by the integer value of EnvironmentType. A slot stays null until
        /// that environment is first requested, then holds the same DataManager for the life of the
        /// factory.
        /// </summary>
        private readonly DataManager[] _dataManagers;
        /// <summary>
        /// Environment resolved by the most recent GetDataManager call, used in place of Default.
        /// Until an explicit environment is requested, Default means Prod.
        /// </summary>
        private EnvironmentType _prevEnvironment = EnvironmentType.Prod;
        private static ControllerFactory _instance;
        /// <summary>
        /// Created on first access and reused afterwards; the constructor is private, so this
        /// property is the only way to obtain a factory.
        /// </summary>
        public static ControllerFactory Instance => _instance ??= new ControllerFactory();

        private ControllerFactory()
        {
            // The size is fixed at six, so the cast in GetDataManager must yield 0 through 5; any
            // other value makes the indexing throw IndexOutOfRangeException.
            _dataManagers = new DataManager[6];
        }

        private DataManager GetDataManager(EnvironmentType environmentType)
        {
            // Default is replaced before indexing, so it never gets its own slot or DataManager.
            // Example: CreateMapController(EnvironmentType.Qa) followed by
            // CreateListingController() gives both controllers the Qa DataManager.
            if (environmentType == EnvironmentType.Default)
            {
                environmentType = _prevEnvironment;
            }
            int dataIndex = (int) environmentType;
            // A DataManager is constructed only on the first request for an environment. Its
            // constructor starts the asynchronous handshake, so later requests reuse that work
            // instead of repeating it.
            _dataManagers[dataIndex] ??= new DataManager(environmentType);
            // Also updated on explicit requests, so passing an explicit environment changes what
            // later Default calls resolve to.
            _prevEnvironment = environmentType;            
            return _dataManagers[dataIndex];
            
        }

        public IAgentController CreateAgentController(EnvironmentType type = EnvironmentType.Default)
        {
            // Every Create method follows this pattern: a fresh controller over the cached
            // DataManager for the resolved environment.
            return new AgentController(GetDataManager(type));
        }

        public IMainController CreateMainController(EnvironmentType type = EnvironmentType.Default)
        {
            return new MainController(GetDataManager(type));
        }

        public ISettingsController CreateSettingsController(EnvironmentType type = EnvironmentType.Default)
        {
            return new SettingsController(GetDataManager(type));
        }

        public IStartupSetupController CreateStartupSetupController(EnvironmentType type = EnvironmentType.Default)
        {
            return new StartupSetupController(GetDataManager(type));
        }

        public IListingController CreateListingController(EnvironmentType type = EnvironmentType.Default)
        {
            return new ListingController(GetDataManager(type));
        }

        public IPersistentSearchController CreatePersistentSearchController(EnvironmentType type = EnvironmentType.Default)
        {
            return new PersistentSearchController(GetDataManager(type));
        }

        public IMapController CreateMapController(EnvironmentType type = EnvironmentType.Default)
        {
            return new MapController(GetDataManager(type));
        }

        public ICriteriaController CreateCriteriaController(EnvironmentType type = EnvironmentType.Default)
        {
            return new CriteriaController(GetDataManager(type));
        }

        public IPropertyTrackerController CreatePropertyTrackerController(EnvironmentType type = EnvironmentType.Default)
        {
            return new PropertyTrackerController(GetDataManager(type));
        }

        public ISplashController CreateSplashController(EnvironmentType type = EnvironmentType.Default)
        {
            return new SplashController(GetDataManager(type));
        }

        public IListViewController CreateListViewController(EnvironmentType type = EnvironmentType.Default)
        {
            return new ListViewController(GetDataManager(type));
        }

        public ISavedSearchesController CreateSavedSearchesController(EnvironmentType type = EnvironmentType.Default)
        {
            return new SavedSearchesController(GetDataManager(type));
        }

        public IFavoritesController CreateFavoritesController(EnvironmentType type = EnvironmentType.Default)
        {
            return new FavoritesController(GetDataManager(type));
        }

        public IFirstRunController CreateFirstRunController(EnvironmentType type = EnvironmentType.Default)
        {
            return new FirstRunController(GetDataManager(type));
        }

        public IPropertyTrackerProfileController CreatePropertyTrackerProfileController(EnvironmentType type = EnvironmentType.Default)
        {
            return new PropertyTrackerProfileController(GetDataManager(type));
        }

        public INotificationController CreateNotificationController(EnvironmentType type = EnvironmentType.Default)
        {
            return new NotificationController(GetDataManager(type));
        }
        
        public INotificationSenderController CreateNotificationSenderController(EnvironmentType type = EnvironmentType.Default)
        {
            return new NotificationSenderController(GetDataManager(type));
        }

        public IContactController CreateContactController(EnvironmentType type = EnvironmentType.Default)
        {   
            return new ContactController(GetDataManager(type));
        }
    }
}
