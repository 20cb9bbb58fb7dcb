/*
 * Loads images into ImageViews through Glide, picks the star, check and listing-status drawables,
 * and tints drawables for the API level. Each ImageView helper starts a Glide request from the
 * view's own Context, may attach a fresh RequestOptions, and targets the view; its try block logs
 * errors under Tag. Two private lookups turn a listing status into a normal coloured marker or a
 * grey selected marker, and three UpdateStatusIcon overloads (ImageView, MarkerOptions, Marker)
 * share them. GetBitmap, SetColorFilter and the two marker overloads have no catch, so their
 * exceptions reach the caller. No mutable state is kept; the class holds only the Tag constant.
 */
using Android.Content;
using Android.Graphics;
using Android.Gms.Maps.Model;
using Android.Views;
using Android.Widget;
using Android.Util;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using TORBERO.Mobile.Shared.Models;
using Torbero.Utility;
using Newtonsoft.Json.Linq;

namespace TORBERO.Mobile.Droid.Tools
{
    /// <summary>
    /// Static helpers that wrap Glide and marker icon choices; failures are logged rather than
    /// thrown so a bad image never breaks a bind.
    /// </summary>
    public static class DrawableManager
    {
        /// <summary>
        /// Android log tag passed to every Log.Error call in this class.
        /// </summary>
        public const string Tag = "DrawableManager";

        public static void ClearImage(ImageView imageView)
        {
            try
            {
                // Clearing cancels any pending Glide request for this view, so a slow earlier load
                // cannot later overwrite what the caller shows next.
                Glide.With(imageView.Context).Clear(imageView);
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, "Glide failed: " + ex);
            }
        }

        public static void LoadImageUrl(ImageView imageView, string url)
        {
            try
            {
                Glide.With(imageView.Context).Load(url).Into(imageView);
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        public static void LoadImageUrlCircleCropped(ImageView imageView, string url)
        {
            try
            {
                // A new RequestOptions is built on each call, so a transformation set here never
                // carries over to another load.
                var requestOptions = new RequestOptions();
                // Circle crop is applied at decode time, so the stored bitmap is already round.
                requestOptions.CircleCrop();
                Glide.With(imageView.Context).Load(url).Apply(requestOptions).Into(imageView);
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }
        
        /// <summary>
        /// Placeholder and error use the same grey drawable, so loading, failure and a missing URL
        /// look the same.
        /// </summary>
        public static void LoadPropertyImageUrl(ImageView imageView, string url, bool enableCenterCrop = false)
        {
            try
            {
                // Options are applied only on the URL branch below.
                var requestOptions = new RequestOptions();
                requestOptions.Placeholder(Resource.Drawable.icon_back_solid_grey);
                requestOptions.Error(Resource.Drawable.icon_back_solid_grey);

                // When the flag is false no crop is set here, so the request carries only the
                // placeholder and error drawables.
                if (enableCenterCrop)
                {
                    requestOptions.CenterCrop();
                }
                
                // A null or empty URL loads the grey drawable directly, skipping the options, so
                // centre crop is not applied to it.
                if (url.IsNullOrEmpty())
                {
                    Glide.With(imageView.Context).Load(Resource.Drawable.icon_back_solid_grey).Into(imageView);
                }
                else
                {
                    Glide.With(imageView.Context).Load(url).Apply(requestOptions).Into(imageView);
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        public static void LoadSavedSearchIconImage(ImageView imageView, CompatSavedSearch savedSearch)
        {
            try
            {
                // A null savedSearch throws a NullReferenceException on this read, which the catch
                // below logs, leaving the icon as it was.
                if (savedSearch.IsPolygon)
                {
                    Glide.With(imageView.Context).Load(Resource.Drawable.icon_saved_search_polygon).Into(imageView);
                }
                else
                {
                    Glide.With(imageView.Context).Load(Resource.Drawable.icon_saved_search).Into(imageView);
                }

            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        public static void LoadImageResource(ImageView imageView, int resourceId)
        {
            try
            {
                // Loading resource ids through Glide as well keeps them on the same request path
                // as URLs, so a later URL load or Clear on this view replaces it.
                Glide.With(imageView.Context).Load(resourceId).Into(imageView);
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        public static void LoadImageResourceCircleCropped(ImageView imageView, int resourceId)
        {
            try
            {
                var requestOptions = new RequestOptions();
                // Same crop as the URL version, so a placeholder drawn here matches a real round
                // photo.
                requestOptions.CircleCrop();

                Glide.With(imageView.Context).Load(resourceId).Apply(requestOptions).Into(imageView);
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        public static void UpdateBrokerSelectionCheck(ImageView checkView, bool isChecked)
        {
            try
            {
                // Only the checked branch loads a drawable; the unchecked branch just hides the
                // view and leaves its last image in place.
                if (isChecked)
                {
                    // Hidden with Invisible, not Gone, so the layout keeps the slot when
                    // unchecked.
                    Glide.With(checkView.Context).Load(Resource.Drawable.icon_feature_message).Into(checkView);
                    checkView.Visibility = ViewStates.Visible;
                }
                else
                {
                    checkView.Visibility = ViewStates.Invisible;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        public static void UpdateFavoriteIcon(ImageView favoriteIcon, CompatListing listing)
        {
            // The null check sits outside the try, so a missing listing logs a distinct message
            // and leaves the icon unchanged.
            if (listing == null)
            {
                Log.Error(Tag, "Listing is null");
                return;
            }

            try
            {
                if (listing.IsFavorite)
                {
                    Glide.With(favoriteIcon.Context).Load(Resource.Drawable.icon_star_solid_yellow).Into(favoriteIcon);
                }
                else
                {
                    Glide.With(favoriteIcon.Context).Load(Resource.Drawable.icon_star_line_grey).Into(favoriteIcon);
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        /// <summary>
        /// Menu icons are set directly, not through Glide, then tinted with the given colour.
        /// </summary>
        public static void UpdateFavoriteIcon(IMenuItem item, CompatListing listing, Color color)
        {
            // As in the ImageView overload, a null listing exits before the icon is touched.
            if (listing == null)
            {
                Log.Error(Tag, "Listing is null");
                return;
            }

            try
            {
                if (listing.IsFavorite)
                {
                    item.SetIcon(Resource.Drawable.icon_star_solid_yellow);
                }
                else
                {
                    item.SetIcon(Resource.Drawable.icon_star_line_grey);
                }
                // item.Icon is read after SetIcon, so the tint lands on the drawable just set;
                // SrcAtop paints the colour only where the icon is opaque, keeping its star
                // outline.
                SetColorFilter(item.Icon, color);
            }
            catch (System.Exception ex)
            {
                // No Glide call is made in this method, so the message text does not match the
                // calls it catches.
                Log.Error(Tag, $"Glide failed: {ex}");
            }
        }

        /// <summary>
        /// Returns the new bitmap straight away; Glide fills it later, so callers may get it still
        /// blank.
        /// </summary>
        public static Bitmap GetBitmap(Context context, int width, int height, string url)
        {
            // Argb8888 uses four bytes per pixel, so a 100 by 100 request allocates 40,000 bytes
            // before any image arrives.
            var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            Glide.With(context).AsBitmap().Load(url).Into(bitmap);

            return bitmap;
        }

        public static void SetColorFilter(Android.Graphics.Drawables.Drawable drawable, Color color)
        {
            // BlendModeColorFilter exists only from API 29; older versions use the PorterDuff
            // overload with the same SrcAtop blend.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 29)
            {
                var colorFilter = new BlendModeColorFilter(color, BlendMode.SrcAtop);
                drawable.SetColorFilter(colorFilter);
            }
            else
            {
                drawable.SetColorFilter(color, PorterDuff.Mode.SrcAtop);
            }
        }
        
        public static void UpdateStatusIcon(ImageView statusIcon, CompatListing listing)
        {
            try
            {
                // A null listing throws here, is caught and logged, and the view is still made
                // visible below.
                var resource = GetStatusIconResource(listing.StatusIcon);
                Glide.With(statusIcon.Context).Load(resource).Into(statusIcon);
            }
            catch (System.Exception ex)
            {
                Log.Error(Tag, $"Glide failed: {ex}");
            }
            // Shown even if the load failed, so the view stays visible with whatever it last held.
            statusIcon.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Unlisted statuses fall back to the yellow under-contract marker.
        /// </summary>
        private static int GetStatusIconResource(CompatListing.Status status)
        {
            // Colour follows the suffix in every family: plain statuses are yellow, Contingent
            // ones cyan, and WithContingent or WithContingency ones green; for example
            // NewContingentShow gives the cyan new marker.
            switch (status)
            {
                case CompatListing.Status.ActiveWithContingencyShow:
                    return Resource.Drawable.icon_marker_active_solid_green;
                case CompatListing.Status.ActiveContingentShow:
                    return Resource.Drawable.icon_marker_active_solid_cyan;
                case CompatListing.Status.ActiveShow:
                    return Resource.Drawable.icon_marker_active_solid_yellow;
                case CompatListing.Status.NewShow:
                    return Resource.Drawable.icon_marker_new_solid_yellow;
                case CompatListing.Status.NewContingentShow:
                    return Resource.Drawable.icon_marker_new_solid_cyan;
                case CompatListing.Status.NewWithContingentShow:
                    return Resource.Drawable.icon_marker_new_solid_green;
                case CompatListing.Status.ChangeShow:
                    return Resource.Drawable.icon_marker_changed_solid_yellow;
                case CompatListing.Status.ChangeContingentShow:
                    return Resource.Drawable.icon_marker_changed_solid_cyan;
                case CompatListing.Status.ChangeWithContingentShow:
                    return Resource.Drawable.icon_marker_changed_solid_green;
                case CompatListing.Status.ActiveUnderContract:
                    return Resource.Drawable.icon_marker_undercontract_solid_yellow;
                case CompatListing.Status.ActiveWithContingencyUnderContract:
                    return Resource.Drawable.icon_marker_undercontract_solid_green;
                case CompatListing.Status.ActiveContingentUnderContract:
                    return Resource.Drawable.icon_marker_undercontract_solid_cyan;
                case CompatListing.Status.Sold:
                    return Resource.Drawable.icon_marker_sold_solid_yellow;
                case CompatListing.Status.SoldContingent:
                    return Resource.Drawable.icon_marker_sold_solid_cyan;
                case CompatListing.Status.SoldWithContingent:
                    return Resource.Drawable.icon_marker_sold_solid_green;
                default:
                    return Resource.Drawable.icon_marker_undercontract_solid_yellow;
            }
        }

        /// <summary>
        /// Selected markers anchor at bottom-centre, so the pin tip marks the spot; normal ones are
        /// centred on it.
        /// </summary>
        public static void UpdateStatusIcon(this MarkerOptions markerOpt, CompatListing listing, bool isSelected = false)
        {
            if (isSelected)
            {
                // Anchor values are fractions of the icon size; for a 40 by 60 pixel icon, (0.5,
                // 1) puts the map point at pixel (20, 60), the bottom centre.
                markerOpt.Anchor(0.5f, 1f);
                var id = GetSelectedIconResource(listing.StatusIcon);
                markerOpt.SetIcon(BitmapDescriptorFactory.FromResource(id));
            }
            else
            {
                // (0.5, 0.5) on the same 40 by 60 icon puts the point at pixel (20, 30), the
                // icon's centre.
                markerOpt.Anchor(0.5f, 0.5f);
                // A null listing throws here, since this overload has no null check or catch.
                var id = GetStatusIconResource(listing.StatusIcon);
                markerOpt.SetIcon(BitmapDescriptorFactory.FromResource(id));
            }
        }

        /// <summary>
        /// Selected icons group statuses by family; active and new share one icon, and unlisted
        /// statuses use the active one.
        /// </summary>
        private static int GetSelectedIconResource(CompatListing.Status status)
        {
            // Selected icons drop the colour and keep only the family, so all three sold statuses
            // give the same grey sold marker.
            switch (status)
            {
                case CompatListing.Status.ActiveWithContingencyShow:
                case CompatListing.Status.ActiveContingentShow:
                case CompatListing.Status.ActiveShow:
                case CompatListing.Status.NewContingentShow:
                case CompatListing.Status.NewWithContingentShow:
                case CompatListing.Status.NewShow:
                    // New and active statuses both map to the new selected icon here, while the
                    // default case gives the active one.
                    return Resource.Drawable.icon_marker_new_selected_grey;
                case CompatListing.Status.ChangeShow:
                case CompatListing.Status.ChangeContingentShow:
                case CompatListing.Status.ChangeWithContingentShow:
                    return Resource.Drawable.icon_marker_changed_selected_grey;
                case CompatListing.Status.ActiveUnderContract:
                case CompatListing.Status.ActiveWithContingencyUnderContract:
                case CompatListing.Status.ActiveContingentUnderContract:
                    return Resource.Drawable.icon_marker_undercontract_selected_grey;
                case CompatListing.Status.Sold:
                case CompatListing.Status.SoldContingent:
                case CompatListing.Status.SoldWithContingent:
                    return Resource.Drawable.icon_marker_sold_selected_grey;
                default:
                    // Unknown statuses differ between the two lookups: grey active when selected,
                    // yellow under-contract otherwise, so a marker's shape changes family on
                    // selection.
                    return Resource.Drawable.icon_marker_active_selected_grey;
            }
        }

        /// <summary>
        /// Same rules as the MarkerOptions overload, applied to a marker already on the map.
        /// </summary>
        public static void UpdateStatusIcon(this Marker marker, CompatListing listing, bool isSelected = false)
        {
            if (isSelected)
            {
                // SetAnchor is the Marker equivalent of Anchor on MarkerOptions; the fractions
                // mean the same, so a marker keeps its placement rule after being added.
                marker.SetAnchor(0.5f, 1f);
                var id = GetSelectedIconResource(listing.StatusIcon);
                marker.SetIcon(BitmapDescriptorFactory.FromResource(id));
            }
            else
            {
                marker.SetAnchor(0.5f, 0.5f);
                // Deselecting restores the centred anchor and the coloured icon from the same
                // lookup used when the marker was built.
                var id = GetStatusIconResource(listing.StatusIcon);
                marker.SetIcon(BitmapDescriptorFactory.FromResource(id));
            }
        }
    }
}
