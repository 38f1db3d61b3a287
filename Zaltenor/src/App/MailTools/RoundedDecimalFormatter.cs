/*
 * Rounds any argument as a decimal and inserts it into a format string from the string table;
 * GetFormat returns itself for every type.
 */
using System;
using App.Resources;

namespace App.MailTools;

internal class RoundedDecimalFormatter : IFormatProvider, ICustomFormatter
{
    public object GetFormat(Type type) => this;
    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
        // The cast requires a boxed decimal; Math.Round rounds halves to even, so 2.5 gives 2 and
        // 3.5 gives 4.
        var d = Math.Round((decimal)arg);
        return string.Format(StringTable.CachedString687(), d);
    }
}
