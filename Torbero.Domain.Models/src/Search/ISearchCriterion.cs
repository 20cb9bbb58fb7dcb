/*
 * One named search condition: a value and, for ranges, an upper value, each as string and object,
 * with the EvaluationType to apply.
 */
namespace Torbero.Domain.Models.Search
{
    public interface ISearchCriterion
    {
        string Name { get; set; }

        object ValueObject { get; set; }

        string Value { get; set; }

        string UpperValue { get; set; }

        object UpperValueObject { get; set; }

        EvaluationType EvaluationType { get; set; }
    }
}
