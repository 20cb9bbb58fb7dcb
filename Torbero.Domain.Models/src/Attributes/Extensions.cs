/*
 * Clears a value's sensitive data in place: ClearPrivate walks the public instance properties of
 * an object and, for each writable one marked with PrivateAttribute, writes a blank value chosen
 * by the property type. HasAttribute is the attribute test ClearPrivate relies on. Blank values
 * are false or zero for some primitives, an empty string, an empty collection, or null.
 */
using Torbero.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Torbero.Domain.Models.Attributes
{
    public static class Extensions
    {
        /// <summary>
        /// Resets writable public properties marked Private to an empty value; null values and
        /// non-public property types are left alone.
        /// </summary>
        public static void ClearPrivate(this object value)
        {
            if (value == null)
            {
                // A null object is left untouched rather than raising an error.
                return;
            }

            // Static and non-public properties are never examined, so they keep their values.
            var propertyInfos = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var propertyInfo in propertyInfos)
            {
                // Read-only properties are skipped because SetValue would fail on them.
                if (!propertyInfo.CanWrite)
                {
                    continue;
                }

                if (!propertyInfo.HasAttribute(typeof(PrivateAttribute)))
                {
                    continue;
                }

                var propertyType = propertyInfo.PropertyType;

                // Type.IsPublic is false for nested types, so a property whose type is nested in
                // another class is skipped even when that type is public.
                if (!propertyType.IsPublic)
                {
                    continue;
                }

                // Value-type properties never read as null here, so this skip only applies to
                // reference or Nullable properties that already hold null.
                if (propertyInfo.GetValue(value) == null)
                {
                    continue;
                }

                // Only bool, double, float and int are reset here; other primitives keep their
                // value.
                if (propertyType.IsPrimitive && !propertyType.IsNullable())
                {
                    if (propertyType == typeof(bool))
                    {
                        propertyInfo.SetValue(value, false);
                    }
                    else if (propertyType == typeof(decimal))
                    {
                        propertyInfo.SetValue(value, decimal.Zero);
                    }
                    else if (propertyType == typeof(double))
                    {
                        propertyInfo.SetValue(value, 0.0);
                    }
                    else if (propertyType == typeof(float))
                    {
                        propertyInfo.SetValue(value, 0.0f);
                    }
                    else if (propertyType == typeof(int))
                    {
                        propertyInfo.SetValue(value, 0);
                    }
                }
                else if (propertyType == typeof(string))
                {
                    propertyInfo.SetValue(value, string.Empty);
                }
                else
                {
                    // Collections get an empty instance of a matching kind instead of null, so
                    // consumers can still enumerate them.
                    if (propertyType.GenericTypeArguments != null)
                    {
                        // The count of type arguments picks the branch: List<string> has one,
                        // Dictionary<string, int> has two, and a non-generic type has none and
                        // drops to the null assignment below.
                        switch (propertyType.GenericTypeArguments.Length)
                        {
                            case 1:
                                var genericType = propertyType.GenericTypeArguments.First();

                                // Traced by the code: a property typed List<int> gets a new
                                // List<int>, while one typed IList<int> or IEnumerable<int> fails
                                // this test and gets an empty int[] below.
                                var listGenericType = typeof(List<>).MakeGenericType(genericType);

                                // Properties typed as List<T> or a base of it get a new List<T>;
                                // other enumerables that a T array fits get an empty T array.
                                if (listGenericType.IsAssignableFrom(propertyType))
                                {
                                    var list = Activator.CreateInstance(listGenericType);
                                    propertyInfo.SetValue(value, list);

                                    // Each continue skips the final null assignment, so the empty
                                    // instance just set is kept.
                                    continue;
                                }
                                else if (typeof(IEnumerable).IsAssignableFrom(propertyType)
                                    && propertyType.IsAssignableFrom(genericType.MakeArrayType()))
                                {
                                    var array = Array.CreateInstance(genericType, 0);
                                    propertyInfo.SetValue(value, array);

                                    continue;
                                }

                                // Reached for one-argument types that are not enumerables, e.g.
                                // int? holding 5 is neither primitive nor a list, so it ends up
                                // null.
                                break;
                            case 2:
                                var genericTypes = propertyType.GenericTypeArguments.ToArray();

                                // Both IDictionary<K, V> and Dictionary<K, V> properties pass this
                                // test and get a new Dictionary<K, V>; an IReadOnlyDictionary<K,
                                // V> does not and is set to null.
                                var dictionaryGenericType = typeof(IDictionary<,>)
                                    .MakeGenericType(genericTypes);

                                if (dictionaryGenericType.IsAssignableFrom(propertyType))
                                {
                                    var dictionaryImplementationType = typeof(Dictionary<,>)
                                        .MakeGenericType(genericTypes);

                                    var dictionary = Activator.CreateInstance(dictionaryImplementationType);

                                    propertyInfo.SetValue(value, dictionary);

                                    continue;
                                }

                                break;
                        }
                    }

                    // Anything not matched above, including types with two arguments that are not
                    // dictionaries, is set to null.
                    propertyInfo.SetValue(value, null);
                }
            }
            return;
        }

        /// <summary>
        /// Returns false for a null property or attribute type instead of throwing, so callers can
        /// pass unchecked reflection results.
        /// </summary>
        public static bool HasAttribute(this PropertyInfo value, Type attributeType)
        {
            if (value == null)
            {
                return false;
            }

            if (attributeType == null)
            {
                return false;
            }

            if (value.GetCustomAttribute(attributeType) == null)
            {
                return false;
            }

            return true;
        }
    }
}
