/*
 * Builds display strings from StringTable resources. It covers named EmailTemplates fields read by
 * reflection, a status label chosen by RowKind, and flag text.
 */
using App.Resources;

namespace Activation
{
    class DisplayLabels
    {
        public static string FormatField(string fieldName)
        {
            return FormatFieldValue(fieldName);
        }
        private static string FormatFieldValue(string fieldName)
        {
            // GetField(name) matches public fields, and GetValue(null) reads static ones, so
            // fieldName must name a public static field of EmailTemplates.
            return string.Format(StringTable.FieldFormat(), typeof(EmailTemplates).GetField(fieldName).GetValue(null));
        }

        private static string GetStatusText(RowKind kind)
        {
            switch (kind)
            {
                case RowKind.Primary:
                    return StringTable.CachedString54();

                case RowKind.Secondary:
                    return StringTable.CachedString59();
                case RowKind.Tertiary:
                    return StringTable.CachedString267();
                // Every RowKind other than the three listed falls back to this text.
                default:
                    return StringTable.CachedString119();

            }
        }

        public static string FormatStatus(RowKind kind)
        {
            return string.Format(StringTable.CachedString265(), GetStatusText(kind));
        }

        public static string GetFlagText(int flag)
        {
            // Only 1 selects the first text; 0, negatives and all other values get the second.
            if (flag == 1)
                return StringTable.CachedString152();
            else
                return StringTable.CachedString153();
        }
    }
}
