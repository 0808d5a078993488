/*
 * Formats a count with a unit suffix: values under 1000 print as they are, and larger ones are
 * integer-divided by 10^(3k−2) for their unit, floored, then divided by 100 to keep at most two
 * decimals before K, M, G, T, P or E is appended.
 */
using UnityEngine;
using Lanvabex;

public static class Utility {
    public static string TranslateNumberUnit(long number) {
        if (number < 1000) {
            return number.ToString();
        } else if (number >= 1000 && number < 1000000) {
            // For example 1234 becomes 123 / 100 = 1.23K, and 1500 prints as 1.5K because trailing
            // zeros are not shown.
            return (Mathf.Floor((float)(number / 10)) / 100).ToString() + "K";
        } else if (number >= 1000000 && number < (long)1000000000) {
            return (Mathf.Floor((float)(number / 10000)) / 100).ToString() + "M";
        } else if (number >= (long)1000000000 && number < (long)1000000000000) {
            return (Mathf.Floor((float)(number / 10000000)) / 100).ToString() + "G";
        } else if (number >= (long)1000000000000 && number < (long)1000000000000000) {
            return (Mathf.Floor((float)(number / 10000000000)) / 100).ToString() + "T";
        } else if (number >= (long)1000000000000000 && number < (long)1000000000000000000) {
            return (Mathf.Floor((float)(number / 10000000000000)) / 100).ToString() + "P";
        } else if (number >= (long)1000000000000000000) {
            return (Mathf.Floor((float)(number / 10000000000000000)) / 100).ToString() + "E";
        }
        return null;
    }
}
