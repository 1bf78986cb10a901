using System.Collections.Generic;

/// <summary>
/// Splits a line of spreadsheet text on one separator, as a static call or an extension
/// (text.CutLine('|')).
/// </summary>
public static class StringCutter
{
    public static string[] CutLine(this string text, char separator)
    {
        return text.Split(separator);
    }
}
