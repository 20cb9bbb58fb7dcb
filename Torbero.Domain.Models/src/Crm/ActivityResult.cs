/*
 * Pairs a sequence of activities with a total count that can fall back to the number of items in
 * Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.Crm
{
    public class ActivityResult
    {
        private long total;

        public long Total
        {
            get
            {
                // Try to recover even if the field is not populated
                if (total == 0 && Data.Any())
                {
                    // A zero total is replaced by the count and kept, whether it was set or never
                    // set. For example, 3 items in Data give 3.
                    total = Data.Count();
                }
                return total;
            }
            set => total = value;
        }

        public IEnumerable<Activity> Data { get; set; } = Array.Empty<Activity>();
    }
}
