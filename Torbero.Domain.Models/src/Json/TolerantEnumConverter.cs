/*
 * A Json.NET converter for a non-flags enum T that never fails on an unrecognised value. Integers
 * and names that match a member become that member. Anything else becomes null for a nullable
 * target, or T's Unknown member otherwise. Writing emits the member name when the serializer also
 * has a StringEnumConverter registered, and passes the raw value to WriteValue otherwise.
 */
namespace Torbero.Domain.Models.Json
{
    using Torbero.Utility;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Linq;

    /// <summary>
    /// https://www.newtonsoft.com/json/help/html/t_newtonsoft_json_jsonconverter.htm
    /// </summary>
    internal class TolerantEnumConverter<T> : JsonConverter where T : struct, IConvertible
    {
        /// <summary>
        /// T must define a member with this name, or every read throws.
        /// </summary>
        const string defName = "Unknown";

        private bool ValidateType(Type objectType, bool fail = true)
        {
            var actualType = IsNullableType(objectType) 
                ? Nullable.GetUnderlyingType(objectType) 
                : objectType;

            if (!actualType.IsEnum)
            {
                if (fail) throw new ArgumentException("objectType is not enum");
                return false;
            }

            // A [Flags] enum throws here even when fail is false, so CanConvert can throw instead
            // of returning false.
            foreach (var attrib in actualType.CustomAttributes.ToListEmptyForNull())
            {
                if (attrib.AttributeType == typeof(FlagsAttribute))
                    throw new InvalidOperationException("unsupported FlagsAttribute detected");
            }

            var type = typeof(T);
            // For enums, this holds only when the unwrapped type is T itself.
            if (!type.IsAssignableFrom(actualType))
            {
                if (fail) throw new InvalidOperationException(
                    $"expected type: {type.FullName}, actual type {actualType.FullName}");
                return false;
            }
            return true;
        }

        private T GetDefault()
        {
            if (!GenericEnum<T>.TryParse(defName, out var result))
                throw new InvalidOperationException(
                    $"{defName} not found in {GenericEnum<T>.GetValues().ToCommaSeparatedValues()}");
            return result.Value;
        }

        public override bool CanConvert(Type objectType)
        {
            return ValidateType(objectType, false);
        }

        private bool IsNullableType(Type t) 
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        { 
            ValidateType(objectType);

             // Looked up before the token is examined, so a missing Unknown member breaks even
             // well-formed values.
             var defaultValue = GetDefault();
            
            var type = reader.TokenType;

            if (type == JsonToken.Integer)
            {
                if (GenericEnum<T>.TryToEnum(Convert.ToInt32(reader.Value), out var enumValue))
                    return enumValue.Value;
            }
            else if (type == JsonToken.String)
            {
                var txt = reader.Value.ToString();
                if (!string.IsNullOrEmpty(txt))
                {
                    if (GenericEnum<T>.TryParse(txt, out var enumRead))
                        return enumRead.Value;
                }
            }

            // For example, "Bogus" or a JSON null read into T? gives null, and read into T gives
            // Unknown. An empty string takes the same path.
            return IsNullableType(objectType) ? null : (object)defaultValue;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var converters = serializer.Converters.ToListEmptyForNull().ToList();

            // The check matches the exact StringEnumConverter type, so a subclass of it does not
            // switch on name output.
            if (value != null && converters.Where(c => c.GetType() == typeof(StringEnumConverter)).Any(c => c.GetType() == typeof(StringEnumConverter)))
            {
                var txt = value.ToString();
                writer.WriteValue(txt);
            }
            else
            {
                writer.WriteValue(value);
            }
        }
    }
}
