/*
 * Lazily loads and caches, in static fields, the data the UI shows: mail list entries, mail
 * summaries, generated task plans and two named tables, all read from XML files found under the
 * application's startup folder. Each cached getter builds its value on the first call and returns
 * the same instance afterwards, so every caller shares one list or table. ReadDateTable also
 * stores the first row's date in dataDate as a side effect. ItemFactory uses the uncached
 * ReadRecords and the plan generator here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Zaltenor.Toys;
using DevExpress.Utils;
using App.Resources;

namespace Activation
{
    internal class DataCache
    {
        internal static string[] tokenNames;
        private static DataTable primaryTable;
        private static DataTable secondaryTable;

        /// <summary>
        /// If the table has rows, the first row's named column is cast to DateTime and overwrites
        /// dataDate. That cast throws if the column holds another type. With no table or no rows,
        /// dataDate keeps the value captured at type initialization.
        /// </summary>
        internal static DataTable ReadDateTable()
        {
            DataTable table = ReadTable(StringTable.CachedString670());
            if (table != null && table.Rows.Count > 0)
            {
                dataDate = (DateTime)table.Rows[0][StringTable.CachedString341()];
            }

            return table;
        }

        /// <summary>
        /// On the first call, creates one entry per row of the date table, then appends a default
        /// entry last. If reading or building fails, the error is shown and the cache is replaced
        /// by a list holding only the default entry. Either way the caller gets a non-null list
        /// with at least one entry.
        /// </summary>
        static internal List<MailListEntry> LoadItems()
        {
            try
            {
                if (items == null)
                {
                    items = new List<MailListEntry>();
                    var dateTable = ReadDateTable();
                    if (dateTable != null)
                    {
                        foreach (DataRow row in dateTable.Rows)
                        {
                            items.Add(new MailListEntry(row));
                        }
                    }

                    items.Add(CreateDefaultEntry());
                }
            }
            catch (Exception ex)
            {
                NotifyBox.ShowError(ex.Message, ex.Source);
                items = new List<MailListEntry>();
                items.Add(CreateDefaultEntry());
            }

            return items;
        }

        /// <summary>
        /// An empty list from ReadRecords, such as when no file is found, is cached too, so the
        /// file is not searched for again.
        /// </summary>
        static internal List<MailSummary> GetRecords()
        {
            if (records == null)
            {
                records = ReadRecords();
            }

            return records;
        }

        static public List<TaskItem> GetPlans()
        {
            if (plans == null)
            {
                plans = CreatePlans();
            }

            return plans;
        }

        /// <summary>
        /// Makes planCount rounds over the external contact names with owner EmailRecipient. It
        /// then adds one plan per internal contact name (SentMail) and per discussion name
        /// (ReceivedMail). With planCount 10 and three external names, that is 30 recipient plans
        /// before the others.
        /// </summary>
        static List<TaskItem> CreatePlans()
        {
            List<TaskItem> list = new List<TaskItem>();

            for (int i = 0; i < ItemFactory.planCount; i++)
            {
                foreach (string contactFirstName in SourceNames.externalContactNames)
                {
                    list.Add(ItemFactory.CreatePlan(contactFirstName, StorageType.EmailRecipient));
                }
            }

            foreach (string contactFirstName in SourceNames.internalContactNames)
            {
                list.Add(ItemFactory.CreatePlan(contactFirstName, StorageType.SentMail));
            }
            foreach (string contactFirstName in SourceNames.discussionNames)
            {
                list.Add(ItemFactory.CreatePlan(contactFirstName, StorageType.ReceivedMail));
            }

            return list;
        }

        /// <summary>
        /// Not cached: each call re-reads and parses the file, and ItemFactory calls it directly.
        /// Each MailSummary pairs a child row of the named relation with that row's parent row.
        /// Returns an empty list when no file name is found, but errors from ReadXml propagate.
        /// </summary>
        static internal List<MailSummary> ReadRecords()
        {
            List<MailSummary> result = new List<MailSummary>();
            DataSet dataSet = new DataSet();
            var fileName = FilesHelper.FindingFileName(Application.StartupPath, StringTable.CachedString671(), false);
            if(string.IsNullOrEmpty(fileName))
                return result;

            dataSet.ReadXml(fileName);
            var receivers = dataSet.Relations[StringTable.CachedString672()].ChildTable;
            for (int rowIterator = 0; rowIterator < receivers.Rows.Count; rowIterator++)
            {
                result.Add(new MailSummary(receivers.Rows[rowIterator], receivers.Rows[rowIterator].GetParentRow(StringTable.CachedString672())));
            }

            return result;
        }

        /// <summary>
        /// The fallback entry appended to every loaded list, with status 2 and the Email category.
        /// </summary>
        static private MailListEntry CreateDefaultEntry()
        {
            MailListEntry entry = new MailListEntry();
            entry.SetSender(Dialogs.Strings.DefaultSender);
            entry.SetSubject(Dialogs.Strings.DefaultSubject);
            entry.SetStatus(2);
            entry.SetRecipients(DisplayLabels.FormatField(StringTable.CachedString673()));
            entry.SetCategory(RecurrentType.Email);

            return entry;
        }

        static internal DataTable GetPrimaryTable()
        {
            // A null from ReadTable is not remembered, so later calls try the file again.
            if (primaryTable == null)
            {
                primaryTable = ReadTable(StringTable.CachedString674());
            }

            return primaryTable;
        }

        static internal DataTable GetSecondaryTable()
        {
            if (secondaryTable == null)
            {
                secondaryTable = ReadTable(StringTable.CachedString675());
            }

            return secondaryTable;
        }

        /// <summary>
        /// Each call re-parses the whole XML file, even when only a different table is wanted.
        /// Returns null when no file name is found or when the data set has no table with that
        /// name.
        /// </summary>
        private static DataTable ReadTable(string tableName)
        {
            DataSet dataSet = new DataSet();
            string fileName = FilesHelper.FindingFileName(global::System.Windows.Forms.Application.StartupPath, StringTable.CachedString676());
            if (fileName != string.Empty)
            {
                FileInfo fi = new FileInfo(fileName);
                dataSet.ReadXml(fi.FullName);
                return dataSet.Tables[tableName];
            }

            return null;
        }

        internal static bool reloadPending = false;
        internal static bool autoRefresh = true;
        private static List<MailListEntry> items = null;
        private static List<MailSummary> records = null;
        private static List<TaskItem> plans = null;
        /// <summary>
        /// Both dates are captured once, when the type is first initialized. Only ReadDateTable in
        /// this class changes dataDate afterwards.
        /// </summary>
        internal static DateTime dataDate = DateTime.Now;
        internal static DateTime startOfToday = DateTime.Today;
    }
}
