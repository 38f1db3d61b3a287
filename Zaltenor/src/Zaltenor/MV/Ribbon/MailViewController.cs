/*
 * Declares a delegate type and plain enums for contacts, dialogs, flags, mail folders, mail types
 * and tasks; only MailFolder is a bit-flag set.
 */
using System;
using System.Windows.Forms;

namespace Zaltenor.MV.Ribbon
{
    #region [[ Settings ]]
    #region DataSourceChangedEventHandler
    public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs e);
    #endregion

    public enum ContactGender { Male, Female }

    public enum ContactTitle { None, Dr, Miss, Mr, Mrs, Ms, Prof }

    public enum DialogRole { New, Edit }

    public enum FlagStatus { Today, Tomorrow, ThisWeek, NextWeek, NoDate, Custom, Completed }

    /// <summary>
    /// Each folder is one bit, so folders combine with |; for example, ASP | WinForms is 6. All is
    /// 0, so HasFlag(All) is always true.
    /// </summary>
    [Flags]
    public enum MailFolder
    {
        All = 0,
        Announcements = 1,
        ASP = 2,
        WinForms = 4,
        IDETools = 8,
        Frameworks = 16
    }

    public enum MailType { Inbox, Deleted, Sent, Draft }

    public enum TaskCategory { HouseChores, Shopping, Office }

    public enum TaskStatus { NotStarted, InProgress, Completed, WaitingOnSomeoneElse, Deferred }
    #endregion
}
