/*
 * Parses strings into ActivityVerb and ActivityObject values through GenericEnum, passing each
 * enum's Undefined member as the fallback value.
 */
using System;
using Torbero.Domain.Models.Crm;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
	public static class EnumExtensions
	{
		public static ActivityVerb ConvertToActivityVerb(this String verb)
		{
			return GenericEnum<ActivityVerb>.Parse(verb, ActivityVerb.Undefined);
		}

		public static ActivityObject ConvertToActivityObject(this String value)
		{
			return GenericEnum<ActivityObject>.Parse(value, ActivityObject.Undefined);
		}
	}
}
