/*
 * Wraps a sequence of DelegateUser items. Total is not stored and counts Data again on every read.
 */
using Torbero.Utility;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.Web.MyDeskApi
{
    public class DelegatesResponse
    {
        public long Total => Data.Count();

        public IEnumerable<DelegateUser> Data { get; set; } = new DelegateUser[] { };
    }
}
