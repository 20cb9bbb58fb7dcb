/*
 * Covers CRM helper extensions. It checks whether a contact's email counts as deliverable from its
 * validation score, and how initials and match strings are built. It also covers email status and
 * ownership rules and how a campaign names its recipients. Last, it converts schedule and sequence
 * emails into the legacy email shape, which uses Unix-second timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Crm;
using Torbero.Domain.Models.Extensions.Crm;
using Xunit;
using EmailModels = Torbero.Domain.Models.Email;

namespace Torbero.Tests.Domain
{
    public class CrmTests
    {
        /// <summary>
        /// The address is padded with spaces so that ToPrimaryEmailAddress can be seen trimming it.
        /// </summary>
        static Contact WithScore(double? score, bool over = false) =>
            new Contact { ValidationScore = score, ValidationScoreOverride = over, PrimaryEmail = new Contact.Email { EmailAddress = " a@b.example " } };

        [Fact]
        public void ContactDeliverableEmailUsesTheConfiguredThreshold()
        {
            // The threshold lies between 0.2 and 0.3: 0.3 passes and 0.2 fails.
            Assert.True(WithScore(0.5).HasDeliverableEmail());
            Assert.True(WithScore(0.3).HasDeliverableEmail());
            Assert.False(WithScore(0.2).HasDeliverableEmail());
            // The override accepts a low score but not a missing one.
            Assert.True(WithScore(0.2, over: true).HasDeliverableEmail());
            Assert.False(WithScore(null, over: true).HasDeliverableEmail());
            // A high score without a primary email is not deliverable.
            Assert.False(new Contact { ValidationScore = 0.9 }.HasDeliverableEmail());
            // The filter keeps only deliverable contacts: 0.5 stays and 0.1 is dropped.
            Assert.Single(new[] { WithScore(0.5), WithScore(0.1) }.ToHavingDeliverableEmail());
            Assert.Equal("a@b.example", WithScore(1).ToPrimaryEmailAddress());
        }

        [Fact]
        public void CrmInitialsAliasAndMatchStringHelpers()
        {
            // Initials are the first letter of each word, in upper case.
            Assert.Equal("JS", "John Smith".ExtractInitialsFromName());
            Assert.Equal("AL", "ann".ToInitials("lee"));
            // With both names empty, the email's first letter is used.
            Assert.Equal("E", "".ToInitials("", "eve@x.example"));
            // A blank first value falls through to the next one, upper-cased.
            Assert.Equal('L', " ".ToIndex("lee"));
            // The @ becomes "-at-" and the given domain is appended; an empty domain falls back to
            // a default one.
            Assert.Equal("a-at-b.com@mailinator.example", "a@b.com".GetMailinatorAlias("mailinator.example"));
            Assert.Equal("a-at-b.com@mailinator.com", "a@b.com".GetMailinatorAlias(""));
            // Exact-match text gets a "Label:" prefix and a trailing space, unless it already
            // carries a field prefix.
            Assert.Equal("Label:vip ", "vip".FormatForExactMatch());
            Assert.Equal("City:x ", "City:x".FormatForExactMatch());
            // Starts-with text only gets a leading colon.
            Assert.Equal(":vip", "vip".FormatForStartsWithMatch());
        }

        [Fact]
        public void EmailStatusAndOwnershipRules()
        {
            // Only pending or scheduled emails may change status.
            Assert.True(new Email { Status = EmailStatus.Pending }.HasUpdatableStatus());
            Assert.True(new Email { Status = EmailStatus.Scheduled }.HasUpdatableStatus());
            Assert.False(new Email { Status = EmailStatus.Sent }.HasUpdatableStatus());
            Assert.False(new Email().IsValid());
            var me = new Authorizable { Id = 4 };
            Assert.True(new Contact { OwnerId = 4 }.IsAuthorized(me));
            // A contact with no owner makes IsOwner throw unless a logger is passed; with one, it
            // logs once and returns false.
            Assert.Throws<ArgumentException>(() => new Contact().IsOwner(me));
            var log = new AuthorizationTests.ListLogger();
            Assert.False(new Contact().IsOwner(me, log));
            Assert.Single(log.Lines);
            // Group scope counts as shared; Owner scope does not.
            Assert.True(new SharedResource<Guid, int> { Scope = SharingScope.Group }.IsShared());
            Assert.False(new SharedResource<Guid, int> { Scope = SharingScope.Owner }.IsShared());
            // Global lists can be read by anyone, but a Broker list owned by someone else cannot
            // be written.
            Assert.True(new List { OwnerId = 9, Scope = ListScope.Global }.IsAuthorizedToRead(me));
            Assert.False(new List { OwnerId = 9, Scope = ListScope.Broker }.IsAuthorizedToWrite(me));
        }

        [Fact]
        public void CampaignRequestSelections()
        {
            // An explicit id list is returned as is and is not a search.
            var ids = new Campaign { ContactsForList = new List<BulkContacts> { new BulkContacts { ContactIds = new[] { "c1" } } } };
            Assert.Equal(new[] { "c1" }, ids.ToRequestContactIdList());
            Assert.False(ids.IsSearchRequest());
            // AllContacts makes this a search request, with the term as search text and no ids.
            var all = new Campaign { ContactsForList = new List<BulkContacts> { new BulkContacts { AllContacts = true, SearchTerm = "vip" } } };
            Assert.Empty(all.ToRequestContactIdList());
            Assert.True(all.IsSearchRequest());
            Assert.Equal("vip", all.ToRequestSearchText());
            var two = new Campaign { ContactsForList = new List<BulkContacts> { new BulkContacts(), new BulkContacts() } };
            // More than one selection entry is not supported.
            Assert.Throws<NotSupportedException>(() => two.IsRequestAllContacts());
            Assert.Equal("Recipients for Spring", ListFactory.SendOnceCampaignListDefinition("Spring").Name);
        }

        [Fact]
        public void LegacyEmailDatesFromScheduleAndSequence()
        {
            var template = new EmailModels.EmailTemplate { EmailGuid = Guid.NewGuid(), Subject = "Hi", Body = "<p/>" };
            // Completed one day after it was scheduled.
            var schedule = new EmailModels.Schedule { Status = EmailModels.ScheduleStatus.Sent, DateScheduled = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero), DateComplete = new DateTimeOffset(2020, 1, 2, 0, 0, 0, TimeSpan.Zero) };
            var scheduled = template.ToLegacyEmail(schedule: schedule);
            // Both times become Unix seconds 86400 apart; the Sent status and Scheduled campaign
            // type follow from the schedule.
            Assert.Equal((1577836800L, 1577923200L, EmailStatus.Sent, CampaignType.Scheduled), (scheduled.DateScheduled.Value, scheduled.DateSent.Value, scheduled.Status, scheduled.CampaignType));
            // A sequence email has no absolute date: day 3 becomes 3 × 86400 = 259200 seconds,
            // with Scheduled status.
            var sequenced = template.ToLegacyEmail(new EmailModels.Sequence { DayInSequence = 3 });
            Assert.Equal((259200L, EmailStatus.Scheduled), (sequenced.DateSequenced.Value, sequenced.Status));
            // 90000 seconds is one day and one hour, which rounds down to day 1.
            Assert.Equal(1, ((long?)90000).LegacyToDayInSequence());
            // A missing value maps to int.MaxValue.
            Assert.Equal(int.MaxValue, ((long?)null).LegacyToDayInSequence());
            var list = new[] { "3f2504e0-4f89-11d3-9a0c-0305e82c3301", "x" };
            // ToGuidList keeps the strings that parse as GUIDs, and ToNonGuidList keeps the rest.
            Assert.Equal(new[] { new Guid(list[0]) }, list.ToGuidList());
            Assert.Equal(new[] { "x" }, list.ToNonGuidList());
        }
    }
}
