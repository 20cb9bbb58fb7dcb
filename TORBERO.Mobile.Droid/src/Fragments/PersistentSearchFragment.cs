/*
 * Shows search suggestions in a list, starting with recent suggestions and then results fetched
 * from the persistent-search controller as the user types. UpdateSuggestions awaits the controller
 * and applies a result only if it still matches the latest search text. A null result or an
 * exception shows a connection toast. A tapped suggestion is passed on through ItemClick and
 * recorded as recent.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using Android.Widget;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class PersistentSearchFragment : Fragment
    {
        public event EventHandler<Suggestion>? ItemClick;

        private CategoryAdapter? _adapter;
        private string? _currentSearch;
        private IPersistentSearchController? _controller;
        
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _controller = ControllerFactory.Instance.CreatePersistentSearchController(EnvironmentType.Production);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            // Inflates the layout without attaching it; the fragment manager adds it to the container.
            var view = inflater.Inflate(TORBERO.Mobile.Droid.Resource.Layout.persistent_search, container, false);

            var recyclerView = view!.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            var layoutManager = new LinearLayoutManager(this.Context);
            recyclerView!.SetLayoutManager(layoutManager);

            // The adapter starts with the controller's recent suggestions. UpdateSuggestions later
            // replaces its SuggestionHandler with fetched results.
            _adapter = new CategoryAdapter(_controller!.RecentSuggestions);
            _adapter.ItemClick += OnItemClick;
            recyclerView.SetAdapter(_adapter);
            return view;
        }

        private void OnItemClick(object? sender, Suggestion suggestion)
        {
            // Subscribers are notified before the suggestion is added to the recent list.
            ItemClick?.Invoke(this, suggestion);
            _controller!.AddToRecent(suggestion);
        }

        public async void UpdateSuggestions(string search)
        {
            // Before OnCreateView there is no adapter, so the text is neither stored nor searched.
            if (_adapter == null)
                return;

            // Example: the user types "ab", then "abc". If the reply for "ab" arrives last, "abc"
            // != "ab", so that reply is ignored.
            _currentSearch = search;

            try
            {
                //get the suggestions for the search text
                var suggestionHandler = await _controller!.GetSuggestions(search);
                //only apply the result if the search text has not changed meanwhile
                if (_currentSearch.Equals(search))
                {
                    //If suggestionHandler is null meaning the task failed to retrieve data
                    if (suggestionHandler == null)
                    {
                        if (Context == null)
                            return;

                        Toast.MakeText(Context, "Could not retrieve search suggestions, please check your connection and try again", ToastLength.Long)!.Show();
                    }
                    else
                    {
                        //Otherwise fill the RecyclerView with the suggestions
                        _adapter.SuggestionHandler = suggestionHandler;
                        _adapter.NotifyDataSetChanged();
                    }
                }
                   
            }
            catch (Exception)
            {
                // Unlike a null result, an exception shows the toast even when the search text has
                // changed meanwhile.
                if (Context == null)
                    return;              

                Toast.MakeText(Context, "Could not retrieve search suggestions, please check your connection and try again", ToastLength.Long)!.Show();
            }
        }
    }
}
