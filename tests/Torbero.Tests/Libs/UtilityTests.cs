/*
 * Checks the general utility extensions and helpers: email-validation results, medians, collection
 * and queue helpers, enum flags and parsing, bit operations, string helpers, epoch conversions,
 * URI helpers, US state lookup, synchronous task running, type names and embedded resources. Each
 * test works on small literal inputs. The local Ev and Status enums and the Res builder provide
 * fixtures for the enum and validation tests.
 */
using System.ComponentModel;
using System.Text;
using Torbero.Utility;
using Torbero.Utility.Validation;
using Xunit;

namespace Torbero.Tests.Libs
{
    public class UtilityTests
    {
        [Flags]
        public enum Ev { Unknown = 0, PriceChange = 1, NewListing = 2, [Description("Sold!")] Sold = 4 }

        public enum Status { Unknown, Active, Sold }

        /// <summary>
        /// Builds a ValidationResult whose only varying fields are score, verdict, suggestion and
        /// the known-bounces check.
        /// </summary>
        private static ValidationResult Res(double score, string verdict = "Risky", string suggestion = null, bool bounces = false)
            => new() { result = new Result { score = score, verdict = verdict, suggestion = suggestion,
                                             checks = new Checks { additional = new Additional { has_known_bounces = bounces } } } };

        [Fact]
        public void EmailValidator_scores_blank_and_malformed_addresses_zero_without_calling_the_service()
        {
            var validator = new EmailValidator("key");
            foreach (var address in new[] { "", "not-an-email" })
            {
                // Empty or malformed addresses are scored 0 without calling the service. The blank
                // source is reported as "unknown".
                var r = validator.Validate(address, source: " ");
                Assert.Equal(0d, r.ToScore());
                Assert.Equal("unknown", r.result.source);
                Assert.Equal(ValidationMessage.EmailInvalid, r.ToMessage());
            }
        }

        [Fact]
        public void EmailValidation_ToMessage_follows_verdict_and_score()
        {
            // Under the "Risky" verdict, a score of 0.3 counts as undeliverable, while 0.31 gives
            // no message.
            Assert.Equal(ValidationMessage.EmailUndeliverable, Res(0.3).ToMessage());
            Assert.Equal("", Res(0.31).ToMessage());
            // A null result, an empty result and a negative score all map to "unable to validate".
            Assert.Equal(ValidationMessage.EmailUnableToValidate, ((ValidationResult)null).ToMessage());
            Assert.Equal(ValidationMessage.EmailUnableToValidate, new ValidationResult().ToMessage());
            Assert.Equal(ValidationMessage.EmailUnableToValidate, Res(-1).ToMessage());
            // When a suggestion is present, its text is appended to the suggestion message.
            Assert.Equal(ValidationMessage.EmailSuggestion + "a@gmail.com", Res(0.9, "Invalid", "a@gmail.com").ToMessage());
            // The verdict is matched without regard to case. Known bounces turn an invalid verdict
            // into undeliverable.
            Assert.Equal(ValidationMessage.EmailUndeliverable, Res(0.9, "invalid", bounces: true).ToMessage());
            Assert.Equal(ValidationMessage.EmailInvalid, Res(0.9, "invalid").ToMessage());
            Assert.Equal("x", Res(0.5, suggestion: "x").ToSuggestion());
        }

        [Fact]
        public void Median_of_even_odd_nullable_and_selected_values_and_empty_throws()
        {
            // An even count averages the two middle values: (2+3)/2 = 2.5.
            Assert.Equal(2.5, new[] { 1, 2, 3, 4 }.Median());
            // Values are sorted first, so 3,1,2 gives 2.
            Assert.Equal(2, new long[] { 3, 1, 2 }.Median());
            // Nulls are skipped, so the median of 1 and 5 is 3.
            Assert.Equal(3, new int?[] { null, 5, 1 }.Median());
            Assert.Equal(1.5m, new[] { 1m, 2m }.Median());
            Assert.Equal(2.5f, new[] { "ab", "abc" }.Median(s => (float)s.Length));
            // When only nulls are present, the result is null. An empty sequence of non-nullable
            // values throws instead.
            Assert.Null(new double?[] { null }.Median());
            Assert.Throws<InvalidOperationException>(() => new double[0].Median());
        }

        [Fact]
        public void Collection_helpers_split_join_dequeue_and_read_headers()
        {
            Assert.True(((int[])null).IsNullOrEmpty());
            Assert.False(new int[0].HasValue());
            Assert.Equal("1,2", new[] { 1, 2 }.ToCommaSeparatedValues());
            // Pieces that are blank after trimming are dropped.
            Assert.Equal(new[] { "a", "b" }, "a, ,b".SplitAndTrim(','));
            var queue = new Queue<int>(new[] { 1, 2, 3 });
            // Dequeue(2) removes and returns the first two items and leaves the rest in the queue.
            Assert.Equal(new[] { 1, 2 }, queue.Dequeue(2));
            Assert.Equal(new[] { 3 }, queue);
            var headers = new Dictionary<string, string[]> { ["X-Key"] = new[] { "v1", "v2" } };
            // The header name is matched without regard to case, and only the first value is
            // returned. A missing name gives null.
            Assert.Equal("v1", headers.FirstValue("x-key"));
            Assert.Null(headers.FirstValue("other"));
        }

        [Fact]
        public void Collection_Partition_and_DistinctBy_give_the_same_result_on_every_enumeration()
        {
            // Splits the array into chunks of 2; the last chunk holds what remains.
            var parts = new[] { 1, 2, 3, 4, 5 }.Partition(2);
            // Enumerating the result twice must give the same chunks each time.
            for (int pass = 0; pass < 2; pass++)
            {
                Assert.Equal("1,2|3,4|5", string.Join("|", parts.Select(p => string.Join(",", p))));
            }
            // Called as a static method so this library's DistinctBy is the one tested. The first
            // item for each key is kept, so "B" stays and "b" is dropped.
            var distinct = IEnumerableExtensions.DistinctBy(new[] { "a", "B", "b" }, s => s.ToLower());
            Assert.Equal(new[] { "a", "B" }, distinct);
            Assert.Equal(new[] { "a", "B" }, distinct);
        }

        [Fact]
        public void Copying_add_and_remove_helpers_leave_the_source_list_unchanged()
        {
            var list = new List<int> { 1, 2 };
            // With distinct set, a value already present is not added again.
            Assert.Equal(new[] { 1, 2 }, ((IEnumerable<int>)list).AddTo(2, distinct: true));
            // AddRangeTo appends every item, duplicates included.
            Assert.Equal(new[] { 1, 2, 2, 3 }, ((IEnumerable<int>)list).AddRangeTo(new[] { 2, 3 }));
            Assert.Equal(new[] { 1 }, list.RemoveRangeTo(new[] { 2 }));
            // None of the calls above changed the original list.
            Assert.Equal(new[] { 1, 2 }, list);
            // Adding a null value to a dictionary throws.
            Assert.Throws<ArgumentNullException>(() => new Dictionary<string, string>().AddTo("k", null));
        }

        [Fact]
        public void Enum_flag_helpers_leave_out_the_zero_member()
        {
            var ev = Ev.Unknown.SetFlag(Ev.PriceChange).SetFlag(Ev.NewListing);
            // The zero member Unknown is never listed as a set flag.
            Assert.Equal(new[] { "PriceChange", "NewListing" }, ev.GetFlagNames());
            // AllFlags gives 1|2|4 = 7. Clearing NewListing (2) leaves 5, which is
            // PriceChange|Sold.
            Assert.Equal(Ev.PriceChange | Ev.Sold, default(Ev).AllFlags().ClearFlag(Ev.NewListing));
            // The Description attribute is used when present; otherwise the member name is
            // returned.
            Assert.Equal("Sold!", Ev.Sold.EnumDescription());
            Assert.Equal("PriceChange", Ev.PriceChange.EnumDescription());
            // A combined value is written as comma-joined member names, and "Sold" is not replaced
            // by its description here.
            Assert.Equal("PriceChange, Sold", (Ev.PriceChange | Ev.Sold).EnumDescription());
        }

        [Fact]
        public void GenericEnum_parses_names_and_canonical_numbers_only_and_checks_all()
        {
            // Names are matched without regard to case.
            Assert.Equal(Status.Sold, GenericEnum<Status>.Parse("sold", Status.Unknown));
            // " 1 " is trimmed and parsed as Active. "01" is not the plain form of a number, so
            // the fallback Unknown is returned.
            Assert.Equal(new[] { Status.Active, Status.Unknown }, GenericEnum<Status>.Parse(new[] { " 1 ", "01" }, Status.Unknown));
            // A number that is not a defined member fails to parse.
            Assert.False(GenericEnum<Status>.TryParse("9", out _));
            Assert.True(GenericEnum<Status>.IsAll(new[] { Status.Sold, Status.Active, Status.Unknown }));
            // Three items, but Unknown is missing and Sold repeats, so not every member is
            // covered.
            Assert.False(GenericEnum<Status>.IsAll(new[] { Status.Sold, Status.Sold, Status.Active }));
            // A type that is not an enum throws ArgumentException.
            Assert.Throws<ArgumentException>(() => GenericEnum<int>.GetValues());
        }

        [Fact]
        public void Bit_helpers_test_bits_and_flip_them_both_ways()
        {
            // 5 is binary 101 and bit positions count from 0, so bit 2 is on and bit 1 is off.
            Assert.True(5.BitIsOn(2));
            Assert.True(5.BitIsOff(1));
            // Flipping bit 0 of 101 gives 100 = 4, and flipping bit 1 gives 111 = 7.
            Assert.Equal(4, 5.BitFlip(0));
            Assert.Equal(7, 5.BitFlip(1));
        }

        [Fact]
        public void String_helpers_trim_cut_parse_hash_and_overwrite()
        {
            Assert.Equal("jdoe", "jdoe@realty.example".TrimAtDomain());
            // When the @ is the first character, the string is returned unchanged.
            Assert.Equal("@x", "@x".TrimAtDomain());
            // The length is cut to what remains, and a start past the end gives an empty string.
            Assert.Equal("bc", "abc".SubstringSafe(1, 10));
            Assert.Equal("", "abc".SubstringSafe(5));
            // Only the digits are kept, in order, giving "12".
            Assert.Equal(12, "a1-b2".DigitsToInt64());
            // The middle initial and "Jr." are skipped, and so is "van" in the next case, leaving
            // the first letters of the first and last names.
            Assert.Equal("JS", "John Q. Smith Jr.".ToInitials());
            Assert.Equal("AD", "Anne Marie van Dyke".ToInitials());
            Assert.Equal("JS", Torbero.Domain.Models.Crm.Extensions.ExtractInitialsFromName("John Smith"));
            // The MD5 digest is written as lowercase hexadecimal.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".ToMd5());
            Assert.True(" Ab ".EqualsIgnoreCaseTrim("aB"));
            // Characters from index 2 are replaced in place, keeping the length the same.
            Assert.Equal("abXYef", "abcdef".OverwriteAt(2, "XY"));
            // Writing 2 characters from index 2 would run past the end of a 3-character string, so
            // it throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => "abc".OverwriteAt(2, "XY"));
        }

        [Fact]
        public void Epoch_seconds_conversions_round_trip()
        {
            // Counts whole seconds since the Unix epoch.
            Assert.Equal(1577836800, new DateTime(2020, 1, 1).ToSecondsSinceEpoch());
            Assert.Equal(new DateTime(2020, 1, 1), 1577836800L.SecondsSinceEpochToDateTime());
            // A DateTimeOffset made from 60 seconds converts back to 60.
            Assert.Equal(60, 60L.SecondsSinceEpochToDateTimeOffset().ToSecondsSinceEpoch());
        }

        [Fact]
        public void Uri_helpers_read_parameters_add_nocache_and_parse()
        {
            // The parameter name is matched without regard to case.
            Assert.Equal("abc", new Uri("https://www.youtube.com/watch?v=abc&t=1").ToParameterValue("V"));
            // A parameter with no value gives null.
            Assert.Null(new Uri("https://x.example/?v").ToParameterValue("v"));
            // nocache is added with & when a query already exists, and with ? when there is none.
            Assert.Matches(@"^https://x\.example/a\?b=1&nocache=\d+$", new Uri("https://x.example/a?b=1").ToNoCache().ToString());
            Assert.Matches(@"^https://x\.example/a\?nocache=\d+$", new Uri("https://x.example/a").ToNoCache().ToString());
            // An unparsable string gives null instead of throwing.
            Assert.Null("http://[bad".ToUri(UriKind.Absolute));
        }

        [Fact]
        public void StateHelper_finds_states_by_code_or_name_and_refuses_others()
        {
            var helper = new StateHelper();
            // Input is trimmed and matched by name or by code, without regard to case. The result
            // carries both code and name.
            Assert.True(helper.TryParseState(" new york ", out var state));
            Assert.Equal(("NY", "New York"), state);
            Assert.True(helper.TryParseState("ny", out state));
            Assert.Equal("New York", state.Value.Name);
            Assert.False(helper.TryParseState("XX", out state));
            // Null input throws, unlike an unknown code, which returns false.
            Assert.Throws<ArgumentNullException>(() => helper.TryParseState(null, out state));
        }

        [Fact]
        public void Runtime_plumbing_runs_tasks_sync_and_reads_types_and_resources()
        {
            // Runs the async delegate to completion and returns its result.
            Assert.Equal(42, TaskRunner.RunSync(async () => { await Task.Yield(); return 42; }));
            // The task's exception comes out as its own type, not wrapped.
            Assert.Throws<InvalidOperationException>(() => TaskRunner.RunSync(() => Task.FromException(new InvalidOperationException())));
            Assert.True(typeof(int?).IsNullable());
            Assert.False(typeof(int).IsNullable());
            // The type name and the short assembly name are separated by a comma and two spaces,
            // and Type.GetType still accepts the result.
            Assert.Equal("Torbero.Utility.StateHelper,  Torbero", typeof(StateHelper).ToQualifiedString());
            Assert.NotNull(Type.GetType(typeof(StateHelper).ToQualifiedString()));
            // Generic types also survive the round trip through their qualified name.
            Assert.Equal(typeof(List<StateHelper>), Type.GetType(typeof(List<StateHelper>).ToQualifiedString()));
            // A null Guid? counts as empty.
            Assert.True(((Guid?)null).IsEmpty());
            // The core library's assembly is used because it carries embedded resources.
            var assembly = typeof(object).Assembly;
            var name = assembly.GetManifestResourceNames().First();
            using var stream = assembly.GetManifestResourceStream(name);
            // The bytes read must match the resource stream's length.
            Assert.Equal(stream.Length, assembly.LoadResourceAsBytes(name).Count());
            // A missing resource name gives an empty result rather than an exception.
            Assert.Empty(assembly.LoadResourceAsBytes("missing"));
        }
    }
}
