/*
 * Checks user-entered text: both validators reject null and empty strings, then scan each
 * character and return false at the first one outside the allowed set.
 */
using System;

namespace PelteNia.Helpers
{
    internal static class Helper_InputValidators
    {
        public static Boolean ValidateString_IsAsciiPrintable( String s )
        {
            if ( s is null )
                return false;
            if ( s == String.Empty )
                return false;
            for ( int i = 0; i < s.Length; ++i )
            {
                // Allows 0x20 (space) through 0x7E, so control characters, DEL and non-ASCII
                // letters such as "é" fail.
                if ( ( s[i] < 0x20 ) || ( s[i] >= 0x7F ) )
                    return false;
            }
            return true;
        }


        public static Boolean ValidateString_IsAlphanumericOnly( String s )
        {
            if ( s is null )
                return false;
            if ( s == String.Empty )
                return false;
            for ( int i = 0; i < s.Length; ++i )
            {
                // Code units 0x41 to 0x5A and 0x61 to 0x7A pass here; others fall through to the digit range 48–57
                // and then to space, so "Ab 9" passes and "a-b" fails.
                if ( ( s[i] < 0x41 ) || ( s[i] >= 0x7B ) || ( ( s[i] > 0x5A ) && ( s[i] < 0x61 ) ) )
                {
                    if ( ( s[i] < 48 ) || ( s[i] >= 0x3A ) )
                    {
                        if ( ( s[i] != ' ' ) )
                            return false;
                    }
                }
            }
            return true;
        }
    }
}
