/*
 * Marks the assembly CLS-compliant and declares five static Hashtable fields shared across the
 * process, each null until some code assigns it.
 */
using System;
using System.Collections;
/// <summary>
/// to avoid the warning about CLS compliant
/// </summary>
[assembly: System.CLSCompliant(true)]
class SharedTables
{
internal static System.Collections.Hashtable firstTable;
internal static System.Collections.Hashtable secondTable;
internal static System.Collections.Hashtable thirdTable;
internal static System.Collections.Hashtable fourthTable;
internal static System.Collections.Hashtable fifthTable;
}
