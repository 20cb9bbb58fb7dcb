/*
 * Pairs a column with an optional direction; ToString gives "Price DESC", or "Price " when the
 * direction is null.
 */
namespace Torbero.Domain.Models.Search
{
    public class OrderingSegment
    {
        public OrderingSegment(string columnName, string direction = null)
        {
            ColumnName = columnName;
            Direction = direction;
        }

        public string ColumnName { get; set; }

        public string Direction { get; set; }

        public override string ToString()
        {
            return string.Format($"{ColumnName} {Direction}");
        }
    }
}
