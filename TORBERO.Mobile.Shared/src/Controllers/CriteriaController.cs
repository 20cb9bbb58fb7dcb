/*
 * Exposes the search criteria kept by the preference handler, lets callers write it back or reset
 * it to defaults, and supplies a user id for logging.
 */
using System.Collections.Generic;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class CriteriaController : ICriteriaController, ILogger
    {
        internal DataManager DataManager { get; }
        public CompatSearchCriteria Criteria
        {
            // Nothing is cached here; reads and writes go straight to PreferenceHandler.Criteria.
            get { return DataManager.PreferenceHandler.Criteria; }
            private set { DataManager.PreferenceHandler.Criteria = value; }
        }
        public bool IsDarkMode => DataManager.PreferenceHandler.IsDarkMode;
        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // A user id is logged only when there is both a tracker token and a profile;
                // otherwise the dictionary is empty.
                if (DataManager.PropertyTrackerHandler?.Token != null && DataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", DataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                return properties;
            }
        }

        internal CriteriaController(DataManager dataManager)
        {
            DataManager = dataManager;
        }

        public void SaveCriteria()
        {
            // Hands the current value back to the preference handler's setter.
            DataManager.PreferenceHandler.Criteria = Criteria;
        }

        public void ResetCriteria()
        {
            Criteria = CompatSearchCriteria.Default;
        }
    }
}
