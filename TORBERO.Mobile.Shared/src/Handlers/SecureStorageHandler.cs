/*
 * Stores and reads a username and password in the platform's secure storage under two fixed keys.
 * Every failure is written to the console or ignored rather than thrown. Reads return null
 * instead, and saves and clears just return.
 */
using Microsoft.Maui.Storage;
using System;
using System.Threading.Tasks;

namespace TORBERO.Mobile.Shared.Handlers
{
    internal class SecureStorageHandler
    {
        #region Private Constants
        private const string KeyUsername = "Username";
        private const string KeyPassword = "Password";
        #endregion

        #region Internal Methods
        internal async Task SaveUsernameAndPassword(string username, string password)
        {
            try
            {
                await SecureStorage.SetAsync(KeyUsername, username);
                // If this write throws after the first one succeeded, the username stays stored
                // without a matching password.
                await SecureStorage.SetAsync(KeyPassword, password);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        internal async Task<string> GetUsername()
        {
            try
            {
                return await SecureStorage.GetAsync(KeyUsername);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return null;
            }
        }

        internal async Task<string> GetPassword()
        {
            try
            {
                return await SecureStorage.GetAsync(KeyPassword);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return null;
            }
        }

        internal void ClearAll()
        {
            try
            {
                // RemoveAll clears every secure storage entry of the app, not only the two keys
                // used here.
                SecureStorage.RemoveAll();
            }
            catch (Exception)
            {
                //ignore
            }
        }
        #endregion
    }
}
