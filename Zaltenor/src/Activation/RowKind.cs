namespace Activation
{
    /// <summary>
    /// Kind of a mail-list row and of the folder node that lists it. The files name the same four
    /// kinds differently (folder tree: Valid/Missing/Questionable/Other; list and labels:
    /// Primary/Secondary/Tertiary; new rows: Normal; main form: A), so the names share values.
    /// </summary>
    internal enum RowKind
    {
        Primary = 0,
        A = Primary,
        Normal = Primary,
        Valid = Primary,
        Secondary = 1,
        Missing = Secondary,
        Tertiary = 2,
        Questionable = Tertiary,
        Other = 3
    }

    /// <summary>
    /// Tags of the main form's six gallery buttons; the pressed one matches the current bucket.
    /// </summary>
    internal enum DueBucket
    {
        A,
        a,
        B,
        b,
        C,
        c
    }
}
