/*
 * Holds one search condition (a name, a text value with an optional upper bound, and an
 * EvaluationType) and tests candidate values against it. Match is the entry point. It calls
 * ParseValues with the candidate's runtime type, which turns Value and UpperValue into typed
 * objects cached in ValueObject and UpperValueObject, and then compares according to
 * EvaluationType. Only Name, Value, UpperValue and EvaluationType are data members, so a
 * deserialized criterion carries only text and is typed on its first Match. A criterion built
 * through a constructor with a ready object skips parsing.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Torbero.Domain.Models;

namespace Torbero.Domain.Models.Search
{
    [DataContract]
    public class SearchCriterion : ISearchCriterion
    {
        /// <summary>
        /// Fills ValueObject, and for int and decimal also UpperValueObject, from the strings.
        /// InCollection is checked first; otherwise the parse follows the candidate type t. Types
        /// with no branch here, such as short, DateTime or string, leave both objects null.
        /// </summary>
        private void ParseValues(Type t)
        {
            // A value already present, from a constructor or an earlier successful parse, is kept
            // as is, and UpperValue is then not read either.
            if (this.ValueObject != null)
            {
                return;
            }

            // Reached on each Match while ValueObject is still null, so a criterion with a blank
            // Value and no object throws here instead of returning false.
            if (string.IsNullOrWhiteSpace(this.Value))
            {
                throw new InvalidOperationException("unable to parse empty value for " + this.Name);
            }

            if (this.EvaluationType == EvaluationType.InCollection)
            {
                // Example: Value "3,5,7" with an int candidate yields an ArrayList of boxed 3, 5
                // and 7. With an enum type each piece must be something Enum.Parse accepts, or it
                // throws.
                string[] arrValues = this.Value.Split(',');
                var objArr = new ArrayList();
                if (t.IsEnum)
                {
                    foreach (string item in arrValues)
                    {
                        object o = Enum.Parse(t, item);
                        objArr.Add(o);
                    }
                }
                else
                {
                    foreach (string item in arrValues)
                    {
                        // Any piece that is not an int aborts the whole parse and leaves
                        // ValueObject null.
                        if (int.TryParse(item, out int intVal))
                        {
                            objArr.Add(intVal);
                        }
                        else
                        {
                            throw new ArgumentException("unexpected collection item, unable to parse as enum or int: " + item);
                        }
                    }
                }

                this.ValueObject = objArr;
                return;
            }

            if (t == typeof(bool))
            {
                // A failed TryParse leaves ValueObject null, so Equals then compares against null
                // and gives false, and the parse is tried again on the next Match.
                if (bool.TryParse(this.Value, out bool val))
                {
                    this.ValueObject = val;
                }

                return;
            }

            if (t == typeof(int))
            {
                if (int.TryParse(this.Value, out int intVal))
                {
                    this.ValueObject = intVal;
                }

                // UpperValue is optional. When it is blank or unparsable, UpperValueObject stays
                // null, which makes Between false.
                if (!string.IsNullOrWhiteSpace(this.UpperValue) && int.TryParse(this.UpperValue, out int intUpperVal))
                {
                    this.UpperValueObject = intUpperVal;
                }

                return;
            }

            if (t == typeof(decimal))
            {
                if (decimal.TryParse(this.Value, out decimal decVal))
                {
                    this.ValueObject = decVal;
                }

                if (!string.IsNullOrWhiteSpace(this.UpperValue) && decimal.TryParse(this.UpperValue, out decimal decUpperVal))
                {
                    this.UpperValueObject = decUpperVal;
                }

                return;
            }

            if (t.IsEnum)
            {
                // Unlike the TryParse branches, an unknown enum name throws out of Match.
                this.ValueObject = Enum.Parse(t, this.Value);
                return;
            }
        }

        /// <summary>
        /// Returns whether value satisfies the criterion, and null never matches. Each branch
        /// unboxes the candidate with as into a nullable and compares it with the cached bound. A
        /// lifted comparison against a null bound is false, so a missing bound or a bound of
        /// another type gives false rather than an exception.
        /// </summary>
        public bool Match(object value)
        {
            if (value == null)
            {
                return false;
            }

            // The parse uses the type of the first candidate seen, because its result is cached
            // for all later calls.
            this.ParseValues(value.GetType());

            // try to parse value
            bool? boolVal = value as bool?;
            int? intVal = value as int?;
            short? shortVal = value as short?;
            decimal? decVal = value as decimal?;
            DateTime? dateVal = value as DateTime?;
            switch (this.EvaluationType)
            {
                case EvaluationType.InCollection:
                    // Only enum and int candidates can be found in a collection; a boxed enum does
                    // not pass the int test.
                    if (!value.GetType().IsEnum && !(value is int))
                    {
                        return false;
                    }

                    // Contains compares boxed values with Equals, so an int candidate matches only
                    // ints and an enum candidate matches only members of the same enum type.
                    var coll = this.ValueObject as IList;
                    if (coll == null)
                    {
                        return false;
                    }

                    // do the enum values contain this value
                    return coll.Contains(value);

                case EvaluationType.Between:
                    if (intVal != null)
                    {
                        // Both bounds are inclusive. With Value "10" and UpperValue "20", the
                        // values 10, 15 and 20 match and 21 does not.
                        return intVal.Value >= (this.ValueObject as int?) && intVal.Value <= (this.UpperValueObject as int?);
                    }
                    else if (shortVal != null)
                    {
                        // Short bounds count only when ValueObject and UpperValueObject already
                        // hold boxed shorts, since ParseValues has no short branch.
                        return shortVal.Value >= (int?)(this.ValueObject as short?) && shortVal.Value <= (int?)(this.UpperValueObject as short?);
                    }
                    else if (decVal != null)
                    {
                        return decVal.Value >= (this.ValueObject as decimal?) && decVal.Value <= (this.UpperValueObject as decimal?);
                    }
                    else if (dateVal != null)
                    {
                        // DateTime bounds likewise have to be supplied as DateTime objects.
                        return dateVal.Value >= (this.ValueObject as DateTime?) && dateVal <= (this.UpperValueObject as DateTime?);
                    }
                    else
                    {
                        return false;
                    }

                case EvaluationType.Equals:
                    if (boolVal != null)
                    {
                        return boolVal.Value == (this.ValueObject as bool?);
                    }
                    else if (intVal != null)
                    {
                        return intVal.Value == (this.ValueObject as int?);
                    }
                    else if (shortVal != null)
                    {
                        return shortVal.Value == (int?)(this.ValueObject as short?);
                    }
                    else if (decVal != null)
                    {
                        return decVal.Value == (this.ValueObject as decimal?);
                    }
                    else if (dateVal != null)
                    {
                        return dateVal == (this.ValueObject as DateTime?);
                    }
                    else
                    {
                        // Fallback for enums and every other type. Enums match by their name text,
                        // and the IsEnum test short-circuits before ValueObject, which ParseValues
                        // leaves null for other types, is read.
                        return value.GetType().IsEnum && value.ToString() == this.ValueObject.ToString();
                    }

                case EvaluationType.GreaterThanOrEquals:
                    if (intVal != null)
                    {
                        // Single-bound comparisons read only ValueObject; UpperValueObject is
                        // ignored.
                        return intVal.Value >= (this.ValueObject as int?);
                    }
                    else if (shortVal != null)
                    {
                        return shortVal.Value >= (int?)(this.ValueObject as short?);
                    }
                    else if (decVal != null)
                    {
                        return decVal.Value >= (this.ValueObject as decimal?);
                    }
                    else if (dateVal != null)
                    {
                        return dateVal >= (this.ValueObject as DateTime?);
                    }
                    else
                    {
                        return false;
                    }

                case EvaluationType.LessThanOrEquals:
                    if (intVal != null)
                    {
                        return intVal.Value <= (this.ValueObject as int?);
                    }
                    else if (shortVal != null)
                    {
                        return shortVal.Value <= (int?)(this.ValueObject as short?);
                    }
                    else if (decVal != null)
                    {
                        return decVal.Value <= (this.ValueObject as decimal?);
                    }
                    else if (dateVal != null)
                    {
                        return dateVal <= (this.ValueObject as DateTime?);
                    }
                    else
                    {
                        return false;
                    }

                default:
                    // Any other EvaluationType value never matches.
                    return false;
            }
        }

        public SearchCriterion()
        {
            // A parameterless construction defaults to Equals.
            this.EvaluationType = EvaluationType.Equals;
        }

        public SearchCriterion(string name, object value) : this(name, value, EvaluationType.Equals)
        {
        }

        public SearchCriterion(string name, object value, EvaluationType evaluation)
        {
            this.Name = name;
            // A value given here is cached as is, so ParseValues will not read Value or UpperValue
            // for this criterion.
            this.ValueObject = value;
            this.EvaluationType = evaluation;
        }

        /// <summary>
        /// ColumnName and ComparisonOperator are only stored. Match does not use them, and they are
        /// excluded from serialization.
        /// </summary>
        public SearchCriterion(string name, object value, EvaluationType evaluation, string columnName, string comparisonOperator) : this(name, value, evaluation)
        {
            this.ColumnName = columnName;
            this.ComparisonOperator = comparisonOperator;
        }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The typed single or lower bound. It is excluded from serialization and rebuilt from
        /// Value.
        /// </summary>
        [IgnoreDataMember]
        public object ValueObject { get; set; }

        /// <summary>
        /// The text form: a single value, the lower bound for Between, or a comma-separated list
        /// for InCollection.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string UpperValue { get; set; }

        [IgnoreDataMember]
        public object UpperValueObject { get; set; }

        [DataMember]
        public EvaluationType EvaluationType { get; set; }

        [IgnoreDataMember]
        public string ColumnName { get; set; }

        [IgnoreDataMember]
        public string ComparisonOperator { get; set; }
    }
}
