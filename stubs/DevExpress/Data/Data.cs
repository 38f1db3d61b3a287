// Stand-in for the DevExpress WinForms suite (DevExpress.Data).
using System;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public static class EvalHelpers
    {
        // The first day of the week (current culture) that holds the date.
        public static DateTime GetWeekStart(DateTime date) {
            DayOfWeek first = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)first + 7) % 7));
        }
    }
}
