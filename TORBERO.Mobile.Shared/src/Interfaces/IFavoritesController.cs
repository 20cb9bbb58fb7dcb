/*
 * Contract for the favorites list: it loads favorites and toggles one listing, reporting each
 * outcome as an ApiResponse.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IFavoritesController : ILogger
    {
        bool IsDarkMode { get; }
        
        bool IsLoggedIn { get; }
        List<CompatListing> Favorites { get; }

        Task<ApiResponse> ToggleFavorite(CompatListing listing);

        Task<ApiResponse> LoadFavorites();
    }
}
