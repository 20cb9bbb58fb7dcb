/*
 * Shows a suggestion handler's team and agent suggestions in one RecyclerView, each row an
 * AgentHolder. Every bind and every tap maps the position onto the handler's two lists again, so
 * the handler's current contents are always read. A tap is turned back into its Suggestion and
 * raised through ItemClick.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Widget
{
    /// <summary>
    /// Lists teams followed by agents (what the agent search returns) from one suggestion handler
    /// as a single flat list.
    /// </summary>
    public class AgentListAdapter : RecyclerView.Adapter
    {
        public event EventHandler<Suggestion> ItemClick;
        public SuggestionHandler SuggestionHandler { get; set; }

        public AgentListAdapter(SuggestionHandler suggestionHandler)
        {
            SuggestionHandler = suggestionHandler;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var h = holder as AgentHolder;
            if (h == null)
            {
                return;
            }
            Suggestion suggestion = GetSuggesion(position);
            // Splits the caption at the parenthesis. "Alpha (North)" loses ")" and becomes "Alpha
            // (North", which splits into "Alpha " and "North", so the caption keeps its trailing
            // space and the sub-caption gets "North". With no "(", the sub-caption is empty.
            string[] item = suggestion.Caption.Replace(")", "").Split('(');
            h.Caption.Text = item[0];
            h.SubCaption.Text = item.Length > 1 ? item[1] : string.Empty;
            // The first row has no divider above it.
            h.Divider.Visibility = position > 0 ? ViewStates.Visible : ViewStates.Gone;
            // Rows without a photo URL get the agent placeholder image, cropped to a circle like
            // the photos.
            if (string.IsNullOrEmpty(suggestion.PhotoUrl))
                DrawableManager.LoadImageResourceCircleCropped(h.Icon, Resource.Mipmap.placeholder_agent);
            else
                DrawableManager.LoadImageUrlCircleCropped(h.Icon, suggestion.PhotoUrl);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new AgentHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.agent_item_view, parent, false), OnClick);
        }

        private void OnClick(int position)
        {

            Suggestion suggestion = GetSuggesion(position);
            ItemClick?.Invoke(this, suggestion);
        }

        /// <summary>
        /// Returns the suggestion at the index, with the teams listed before the agents
        /// </summary>
        private Suggestion GetSuggesion(int position)
        {
            // Both lists are fetched again on each call. With 2 teams and 3 agents, position 1 is
            // teams[1] and position 4 is agents[2]. A position past teams plus agents fails in the
            // list indexer.
            List<Suggestion> teams = this.SuggestionHandler.GetListOfSuggestions(Suggestion.SuggestionCategory.Teams);
            List<Suggestion> agents = this.SuggestionHandler.GetListOfSuggestions(Suggestion.SuggestionCategory.Agents);

            if(position < teams.Count)
            {
                return teams[position];
            }

            // With no teams the subtraction below is zero anyway, so this branch gives the same
            // index.
            if(teams.Count == 0)
            {
                return agents[position];
            }

            return agents[position - teams.Count];
        }

        public override int ItemCount
        {
            // The row count comes from the handler's ItemCount, not from the two lists, so the two
            // must agree for GetSuggesion to find each position.
            get { return SuggestionHandler.ItemCount; }
        }
    }
}
