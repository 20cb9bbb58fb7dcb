using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Handlers;

/// <summary>
/// Controls how branding is utilized and stored for the user. 
/// </summary>
internal class BrandingHandler
{
    private readonly DataManager _dataManager;

    /// <summary>
    /// Accessed customer service account after initialization task is complete
    /// </summary>
    public CompatAccount CustomerServiceAccount { get; private set; }

    /// <summary>
    /// Accessed local branding account after initialization task is complete
    /// </summary>
    public CompatAccount LocalAccount { get; private set; }

    /// <summary>
    /// Accessed Torbero user branding account after initialization task is complete and user provided credentials
    /// </summary>
    public CompatAccount PropertyTrackerAccount { get; private set; }

    /// <summary>
    /// Singular get and set for branding account
    /// </summary>
    public CompatAccount BrandingAccount
    {
        //Computed on demand for branding so status can be checked without an event
        get => _dataManager.PropertyTrackerHandler?.Token != null ? PropertyTrackerAccount : LocalAccount;
        // Writes go to PropertyTrackerAccount only while signed in, but always pass through
        // SetLocalAccount, so the local account and its saved preference follow every assignment.
        set
        {
            if (_dataManager.PropertyTrackerHandler?.Token != null)
                PropertyTrackerAccount = value;

            // A null value or the customer service account clears LocalAccount and stores -1
            // instead of keeping that account locally.
            SetLocalAccount(value);
        }
    }

    /// <summary>
    /// Action to invoke when the branding account is changed
    /// </summary>
    public Action BrandingChanged;

    /// <summary>
    /// Task completion source for property tracker account branding retrieval
    /// </summary>
    internal Task Initialization { get; private set; }

    /// <summary>
    /// Instantiate Branding Handler to grab branding accounts
    /// </summary>
    /// <param name="dataManager"></param>
    internal BrandingHandler(DataManager dataManager)
    {
        // Must be assigned before InitializeAsync starts, because the initialization reads
        // _dataManager before its first await.
        _dataManager = dataManager;

        //Start initialization and set task instance for referencing
        Initialization = InitializeAsync();
    }

    /// <summary>
    /// Schedules branding accounts to load at a first available time
    /// </summary>
    private async Task InitializeAsync()
    {
        //Grab branding accounts
        var customerServiceAccount = await _dataManager.ApiHandler.GetAccount(Globals.DefaultId);
        // A failed lookup leaves CustomerServiceAccount null, so ClearBrandingAccount can later
        // assign null even when signed in.
        if (customerServiceAccount == null)
        {
            Console.WriteLine("Fail to retrieve customer service account");
        }
        else
        {
            CustomerServiceAccount = new CompatAccount(customerServiceAccount);
        }

        //Only grab local branding account if it hasn't been set
        if (LocalAccount == null)
        {
            //Grab local branding account
            var localBrandingAccountId = _dataManager.PreferenceHandler.LocalBrandingAccount;
            // -1 is the stored marker for no local branding account, written by SetLocalAccount.
            if (localBrandingAccountId != -1)
            {
                var localBrandingAccount = await _dataManager.ApiHandler.GetAccount(localBrandingAccountId);
                if (localBrandingAccount == null)
                {
                    Console.WriteLine("Fail to retrieve local branding account");
                }
                else
                {
                    // Because this goes through SetLocalAccount, it writes the same id back to
                    // preferences and raises BrandingChanged.
                    SetLocalAccount(localBrandingAccount);
                }
            }
        }

        //Only grab property tracker branding account if it hasn't been set
        if (PropertyTrackerAccount == null)
        {
            // The token is checked here, after the earlier awaits, so a sign-in that completes
            // while the other accounts load is still picked up.
            if (_dataManager.PropertyTrackerHandler?.Token != null)
            {
                //Grab property tracker branding account
                var torberoBrandingAccountId = _dataManager.PropertyTrackerHandler?.Profile?.RosterAccountId;
                if (torberoBrandingAccountId != null)
                {
                    // RosterAccountId is nullable; the null check above makes this cast safe from
                    // an InvalidOperationException.
                    var torberoBrandingAccount = await _dataManager.ApiHandler.GetAccount((int)torberoBrandingAccountId);
                    if (torberoBrandingAccount == null)
                    {
                        Console.WriteLine("Fail to retrieve property tracker branding account");
                    }
                    else
                    {
                        SetPropertyTrackerAccount(torberoBrandingAccount);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set the current branding account and invoke branding change action
    /// </summary>
    /// <param name="account"></param>
    public void SetBrandingAccount(Torbero.Domain.Models.Roster.Account account)
    {
        // The setter already raises BrandingChanged through SetLocalAccount, so subscribers are
        // notified twice for one call.
        BrandingAccount = account == null ? null : new CompatAccount(account);

        BrandingChanged?.Invoke();
    }

    /// <summary>
    /// Set the branding account belonging to the property tracker account as the current branding account
    /// </summary>
    /// <param name="account"></param>
    public void SetPropertyTrackerAccount(Torbero.Domain.Models.Roster.Account account)
    {
        PropertyTrackerAccount = account == null ? null : new CompatAccount(account);

        BrandingChanged?.Invoke();
    }

    /// <summary>
    /// Set the local branding account and save it to preferences
    /// </summary>
    /// <param name="account">The branding account to set.</param>
    public void SetLocalAccount(Torbero.Domain.Models.Roster.Account account)
    {
        // The customer service id is never persisted as the local account; passing it has the same
        // effect as passing null.
        if (account == null || account.Id == Globals.DefaultId)
        {
            LocalAccount = null;
            _dataManager.PreferenceHandler.LocalBrandingAccount = -1;
        }
        else
        {
            LocalAccount = new CompatAccount(account);
            _dataManager.PreferenceHandler.LocalBrandingAccount = LocalAccount.Id;
        }

        BrandingChanged?.Invoke();
    }

    /// <summary>
    /// Set the local branding account and save it to preferences
    /// </summary>
    /// <param name="account">The branding account to set.</param>
    public void SetLocalAccount(CompatAccount account)
    {
        // Same rule as the Roster overload, so both entry points store either -1 or a
        // non-customer-service id.
        if (account == null || account.Id == Globals.DefaultId)
        {
            LocalAccount = null;
            _dataManager.PreferenceHandler.LocalBrandingAccount = -1;
        }
        else
        {
            LocalAccount = account;
            _dataManager.PreferenceHandler.LocalBrandingAccount = LocalAccount.Id;
        }

        BrandingChanged?.Invoke();
    }

    /// <summary>
    /// Clear the current branding account to customer service
    /// </summary>
    internal void ClearBrandingAccount()
    {
        // Signed out, this clears the local account. Signed in, it sets PropertyTrackerAccount to
        // customer service, while SetLocalAccount still clears the local account because of that
        // id.
        BrandingAccount = _dataManager.PropertyTrackerHandler?.Token == null ? null : CustomerServiceAccount;

        BrandingChanged?.Invoke();
    }
}
