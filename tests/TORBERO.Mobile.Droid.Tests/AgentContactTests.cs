using Android.App;
using TORBERO.Mobile.Droid;
using Xunit;

namespace TORBERO.Mobile.Droid.Tests;

/// <summary>The agent profile (AgentActivity) and the contact form with its date and time pickers (ContactActivity).</summary>
[Collection("Droid")]
public class AgentContactTests(ApiServer api)
{
    [Fact]
    public void The_agent_profile_shows_the_agent_s_details()
    {
        Droid.LaunchToMain();
        Droid.Type("searchInput", "Mark");
        Droid.Until(() => Droid.Shown("recyclerview"), "suggestions");
        Droid.Press("Mark Smith");
        Droid.At<AgentActivity>();
        Assert.Equal("Broker", Droid.Text("agent_title"));
        Assert.Equal("425-555-0142", Droid.Text("agent_phone"));
        Assert.Equal("- English", Droid.Text("agent_languages"));
        var connect = Droid.View<Android.Widget.Switch>("agent_connect_switch");
        Assert.Equal(connect.Checked ? "Connected with this agent" : "Work with this agent", connect.Text);
        Droid.Tap("agent_twitter_icon");
        Assert.Equal(Android.Content.Intent.ActionView, HostRuntime.ExternalIntents.Last().Action);
        Droid.Back();
        Droid.Type("searchInput", "Eastside");
        Droid.Until(() => Droid.Shown("recyclerview"), "suggestions");
        Droid.Press("The Eastside Team");
        Assert.Equal("Work with this team", Droid.Text("agent_connect_switch"));
    }

    [Fact]
    public void The_contact_form_requests_a_tour_at_the_picked_date_and_time()
    {
        Droid.LaunchToMain();
        Droid.Do("item recyclerView 0");
        var listingId = Droid.At<ListingDetailActivity>().Intent.GetIntExtra("Listing Id", 0);
        Droid.Tap("contactButton");
        Droid.At<ContactActivity>();
        Assert.False(Droid.View("sendButton").Enabled);
        Droid.Type("etcf_Name", "Robin Buyer");
        Droid.Type("etcf_Email", "robin@mail.example");
        Assert.True(Droid.View("sendButton").Enabled);

        Droid.Tap("cbcf_RequestTour");
        Droid.Tap("bcf_Date");
        var day = DateTime.Today.AddDays(3);
        Droid.Do($"dialog date {day:yyyy-MM-dd}");
        Droid.Do("dialog positive");
        Assert.Equal(day.ToString("MM/dd/yyyy"), Droid.Text("bcf_Date"));
        Droid.Tap("bcf_Time");
        Droid.Do("dialog time 15:30");
        Droid.Do("dialog positive");
        Assert.Equal("03:30 PM", Droid.Text("bcf_Time"));

        int leads;
        lock (api.Store) leads = api.Store.Leads.Count;
        Droid.Tap("sendButton");
        lock (api.Store)
        {
            Assert.Equal(leads + 1, api.Store.Leads.Count);
            var lead = api.Store.Leads.Last().ToString();
            Assert.Contains("Robin Buyer", lead);
            Assert.Contains(listingId.ToString(), lead);
        }
    }
}
