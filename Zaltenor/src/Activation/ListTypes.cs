namespace Activation
{
    // Value types of the list, task and contact helpers, with the members their callers name.

    internal enum SenderType
    {
        Unspecified,
        Other,
        OutlookOTTA,
        Mad,
        OutlookMAPI,
        Exchange,
        EWS
    }

    /// <summary>
    /// A task's state; ComboBoxSetup uses the value as the image index.
    /// </summary>
    internal enum TaskState
    {
        NotStarted,
        InProgress,
        Completed,
        Waiting,
        Deferred
    }

    /// <summary>
    /// Whom a task belongs to, in ComboBoxSetup's item order.
    /// </summary>
    internal enum StorageType
    {
        SentMail,
        ReceivedMail,
        EmailRecipient
    }

    internal enum MailGroup
    {
        MeotingResponded,
        MailResponded,
        Unread,
        RecievedLastYear,
        Early,
        NotImportant,
        Other
    }

    internal enum Importance
    {
        Normal,
        Low
    }

    /// <summary>
    /// Read from the data's importance column as an integer.
    /// </summary>
    internal enum MailPriority
    {
        Low,
        Normal,
        High
    }

    /// <summary>
    /// The picture of a contact; 0 is none.
    /// </summary>
    internal enum PictureType
    {
        None,
        Male,
        Female,
        EmailQuestion,
        EmailTile,
        Group
    }

    /// <summary>
    /// A list entry's category, parsed by name from the data.
    /// </summary>
    internal enum RecurrentType
    {
        None,
        Email
    }

    /// <summary>
    /// Field texts that DisplayLabels looks up by name.
    /// </summary>
    internal static class EmailTemplates
    {
    }

    /// <summary>
    /// The names CreatePlans makes sample tasks for; the sample data is not part of the program.
    /// </summary>
    internal static class SourceNames
    {
        internal static string[] externalContactNames = new string[0];
        internal static string[] internalContactNames = new string[0];
        internal static string[] discussionNames = new string[0];
    }
}
