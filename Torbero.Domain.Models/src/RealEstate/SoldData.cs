/*
 * Sale price and date, each nullable so either may be absent.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using System;

    public class SoldData
    {
        public int? SoldPrice { get; set; }

        public DateTime? SoldDate { get; set; }
    }
}
