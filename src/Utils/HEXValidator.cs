/*
 * True only for six hex digits with an optional leading '#': "#1a2B3c" passes, "FFF" fails.
 */
using System.Text.RegularExpressions;

namespace QuareFen.Wpf.Utils;

public static class HEXValidator
{
    public static bool IsValidHex(string inputHex)
    {
        Regex regex = new Regex("^#?((?:[0-9a-fA-F]{2}){3})$");
        return regex.Match(inputHex).Success;
    }
}
