/*
 * String helpers that uppercase the first character and parse a name into an enum value.
 */
using System;

namespace Velsazo
{
    public class StringUtils
    {
        public static string Capitalize(string s)
        {
            if(string.IsNullOrEmpty(s))
                return string.Empty;

            // Null or empty input yields an empty string, never null.
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        public static T ToEnum<T>(string name)
        {
            try
            {
                // Enum.Parse is case-sensitive here; any failure is rethrown as a plain Exception
                // naming the value and enum type, with the original kept as inner exception.
                return (T)Enum.Parse(typeof(T), name);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("No such enum {0} found in {1}", name, typeof(T).Name), e);
            }
        }
    }
}
