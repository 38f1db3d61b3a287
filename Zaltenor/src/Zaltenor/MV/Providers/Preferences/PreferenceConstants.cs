namespace Zaltenor.MV.Providers.Preferences
{
    /// <summary>
    /// Column names of the list data and the due-date field name that TaskItem checks.
    /// </summary>
    internal static class PreferenceConstants
    {
        internal const string IS_REMINDER = "IS_REMINDER";
        internal const string IS_REMINDER_SET = "IS_REMINDER_SET";
        internal const string CATEGORIES = "CATEGORIES";
        internal const string RECURRENCE_PATTERN = "RECURRENCE_PATTERN";
        internal const string DUE_AT = "DUE_AT";
    }

    /// <summary>
    /// Where a task's due date falls, in the order TaskItem.GetDueBucket tests.
    /// </summary>
    internal enum PreferenceTimeLocation
    {
        Completed,
        NoCutOff,
        Today,
        Tomorrow,
        ThisWeek,
        NextWeek,
        Later
    }
}
