/*
 * Maps enum values to the text of their EnumMember attribute, falling back to the member name. It
 * also parses strings back into enums, giving the default value when parsing fails.
 */
using System;
using System.Runtime.Serialization;

namespace Resto.Front.Api.ZenleVio.Extension
{
    internal static class EnumExtension
    {
        public static string GetEnumMemberValue<TEnum>(this int value) where TEnum : struct, Enum
        {
            return GetEnumMemberValue<TEnum>(value.ToString());
        }

        public static string GetEnumMemberValue<TEnum>(this string value) where TEnum : struct, Enum
        {
            // This parse is case-sensitive and accepts either a name or a numeric string. For
            // unparsable text such as "abc", the label of default(TEnum), the zero value, is
            // returned instead.
            if (Enum.TryParse(value, out TEnum enumMember))
                return GetEnumMemberValue(enumMember);

            return GetEnumMemberValue(default(TEnum));
        }

        public static string GetEnumMemberValue(this Enum value)
        {
            var memberInfo = value.GetType().GetMember(value.ToString());
            if (memberInfo.Length > 0)
            {
                var attrs = memberInfo[0].GetCustomAttributes(typeof(EnumMemberAttribute), false);
                if (attrs.Length > 0)
                    return ((EnumMemberAttribute)attrs[0]).Value;
            }
            // A flags combination or a number with no matching member has no single member to look
            // up, so its plain ToString text is returned.
            return value.ToString();
        }
        public static TEnum ToEnum<TEnum>(this string value) where TEnum : struct
        {
            if (string.IsNullOrWhiteSpace(value)) return default(TEnum);
            // Unlike the string overload above, this parse ignores case.
            if (!Enum.TryParse(value, true, out TEnum enumMember)) return default(TEnum);
            return enumMember;
        }
    }
}
