/*
 * Two static string-to-int dictionaries shared process-wide; both start null until assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal class CountRegistry
{
    internal static Dictionary<string, int> PrimaryCounts;

    internal static Dictionary<string, int> SecondaryCounts;
}
