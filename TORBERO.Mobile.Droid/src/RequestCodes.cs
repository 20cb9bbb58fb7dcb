namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Request code of the criteria screen; MainActivity reloads the search when it comes back Ok.
    /// </summary>
    public enum ResultCodes
    {
        ActiveChanged = 3
    }

    /// <summary>
    /// Request code of the log-in that a favourite tap starts when the user is signed out;
    /// MainActivity takes no action on code 4.
    /// </summary>
    public enum RequestCode
    {
        FavoriteClick = 4
    }
}
