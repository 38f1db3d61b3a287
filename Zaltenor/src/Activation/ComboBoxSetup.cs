/*
 * Fills DevExpress image combo box editors with fixed item lists for task state, storage type,
 * mail group, a three-value sort field, importance and sender type. Each item pairs a caption from
 * Dialogs.Strings with a value and an image index. Some fill methods also attach a freshly built
 * ImageCollection so those indexes resolve to icons, and the order images are added in must match
 * the indexes used. Two further methods build sorted, distinct string lists from the records
 * cached by DataCache.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Activation
{
    internal class ComboBoxSetup
    {
        /// <summary>
        /// One item per TaskState value, in the order Enum.GetValues returns them. Each item's
        /// image index is the enum's numeric value, so any image list on the editor must line up
        /// with those numbers. Clearing first means repeated calls do not stack items, and the same
        /// editor is returned for chaining.
        /// </summary>
        static public RepositoryItemImageComboBox FillCategoryItems(RepositoryItemImageComboBox editor)
        {
            Array states = Enum.GetValues(typeof(TaskState));
            editor.Items.Clear();
            foreach (TaskState state in states)
            {
                editor.Items.Add(new ImageComboBoxItem(GetTaskStateName(state), state, (int)state));
            }

            return editor;
        }

        /// <summary>
        /// Any value without its own case gets the not-started caption.
        /// </summary>
        static private string GetTaskStateName(TaskState state)
        {
            switch (state)
            {
                case TaskState.Completed:
                    {
                        return Dialogs.Strings.TaskStateCompleted;
                    }
                case TaskState.Deferred:
                    {
                        return Dialogs.Strings.TaskStateDeferred;
                    }
                case TaskState.InProgress:
                    {
                        return Dialogs.Strings.TaskStateInProgress;
                    }
                case TaskState.Waiting:
                    {
                        return Dialogs.Strings.TaskStateWaiting;
                    }
                default:
                    {
                        return Dialogs.Strings.TaskStateNotStarted;
                    }
            }
        }

        /// <summary>
        /// Uses image indexes 0 to 2 but sets no SmallImages, so the icons come from whatever
        /// collection the editor already holds.
        /// </summary>
        static public RepositoryItemImageComboBox FillStatusItems(RepositoryItemImageComboBox editor)
        {
            editor.Items.Clear();
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.SentMailStorageType, StorageType.SentMail, 0));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.RecievedStorageType, StorageType.ReceivedMail, 1));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.EmailRecipientType, StorageType.EmailRecipient, 2));
            return editor;
        }

        /// <summary>
        /// The seven mail groups take image indexes 0 to 6, matching the order
        /// GetSmallImageCollection adds its images. Reordering one without the other pairs captions
        /// with the wrong icons.
        /// </summary>
        static public RepositoryItemImageComboBox FillSourceItems(RepositoryItemImageComboBox editor)
        {
            editor.Items.Clear();
            editor.SmallImages = GetSmallImageCollection();
            editor.GlyphAlignment = HorzAlignment.Center;
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.MeottingRespondedGroup, MailGroup.MeotingResponded, 0));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.MailRespondedGroup, MailGroup.MailResponded, 1));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.UnreadGroup, MailGroup.Unread, 2));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.LastYearGroup, MailGroup.RecievedLastYear, 3));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.EarlyGroup, MailGroup.Early, 4));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.NotImportantGroup, MailGroup.NotImportant, 5));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.OtherGroup, MailGroup.Other, 6));
            return editor;
        }

        /// <summary>
        /// The values are plain ints 0, 1 and 2, not enum members. The second item's image index of
        /// -1 shows no image.
        /// </summary>
        static public void FillSortItems(RepositoryItemImageComboBox editor)
        {
            editor.Items.Clear();
            editor.Items.AddRange(new ImageComboBoxItem[] {
              new ImageComboBoxItem(Dialogs.Strings.Normal, 0, 0),
              new ImageComboBoxItem(Dialogs.Strings.Personal, 1, -1),
              new ImageComboBoxItem(Dialogs.Strings.PrivateLabel, 2, 1)});
        }

        /// <summary>
        /// Builds a two-image collection and adds two items whose indexes 0 and 1 refer into it.
        /// The collection is assigned to SmallImages after the items are added, and existing items
        /// are not cleared first.
        /// </summary>
        static public void FillKindItems(RepositoryItemImageComboBox editor)
        {
            var collection = new ImageCollection();
            collection.AddImage(Dialogs.Strings.importance_low_16x16);
            collection.AddImage(Dialogs.Strings.importance_high_16x16);

            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.Importance, Importance.Normal, 0));
            editor.Items.Add(new ImageComboBoxItem(Dialogs.Strings.LowImportance, Importance.Low, 1));
            editor.SmallImages = collection;
        }

        /// <summary>
        /// Unspecified gets an empty caption and image index -1. The six other sender types use
        /// indexes 0 to 5, in the same order the images are added above, so the two lists must be
        /// kept in step.
        /// </summary>
        static public void FillLevelItems(RepositoryItemImageComboBox editor)
        {
            var collection = new ImageCollection();
            collection.AddImage(Dialogs.Strings.sendertype_other_16x16);
            collection.AddImage(Dialogs.Strings.send16x16mail);
            collection.AddImage(Dialogs.Strings.importance_low_16x16);
            collection.AddImage(Dialogs.Strings.os_windows_icon16x16);
            collection.AddImage(Dialogs.Strings.importance_high_16x16);
            collection.AddImage(Dialogs.Strings.os_linux_icon16x16);

            editor.Items.Add(new ImageComboBoxItem(string.Empty, SenderType.Unspecified, -1));
            editor.Items.Add(new ImageComboBoxItem(GetItemCaption(SenderType.Other), SenderType.Other, 0));
            editor.Items.Add(new ImageComboBoxItem(GetItemCaption(SenderType.OutlookOTTA), SenderType.OutlookOTTA, 1));
            editor.Items.Add(new ImageComboBoxItem(GetItemCaption(SenderType.Mad), SenderType.Mad, 2));
            editor.Items.Add(new ImageComboBoxItem(GetItemCaption(SenderType.OutlookMAPI), SenderType.OutlookMAPI, 3));
            editor.Items.Add(new ImageComboBoxItem(GetItemCaption(SenderType.Exchange), SenderType.Exchange, 4));
            editor.Items.Add(new ImageComboBoxItem(GetItemCaption(SenderType.EWS), SenderType.EWS, 5));
            editor.SmallImages = collection;
        }

        /// <summary>
        /// Returns an empty string for Unspecified and for any value without a case.
        /// PersonRecord.EncloseString then turns that empty caption into nothing.
        /// </summary>
        static public string GetItemCaption(SenderType type)
        {
            switch (type)
            {
                case SenderType.Other:
                    {
                        return Dialogs.Strings.SenderTypeOther;
                    }
                case SenderType.OutlookOTTA:
                    {
                        return Dialogs.Strings.SenderTypeOLOTTA;
                    }
                case SenderType.Mad:
                    {
                        return Dialogs.Strings.SenderTypeMad;
                    }
                case SenderType.OutlookMAPI:
                    {
                        return Dialogs.Strings.SenderTypeMAPI;
                    }
                case SenderType.Exchange:
                    {
                        return Dialogs.Strings.SenderTypeExchange;
                    }
                case SenderType.EWS:
                    {
                        return Dialogs.Strings.SenderTypeEWS;
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Builds a new collection on each call. The order of AddImage calls defines indexes 0 to 6
        /// for FillSourceItems.
        /// </summary>
        static private ImageCollection GetSmallImageCollection()
        {
            ImageCollection collection = new ImageCollection();
            collection.AddImage(Dialogs.Strings.delete16x16);
            collection.AddImage(Dialogs.Strings.replytoallmail_16x16);
            collection.AddImage(Dialogs.Strings.importantmail_16x16);
            collection.AddImage(Dialogs.Strings.lastyearmail_16x16);
            collection.AddImage(Dialogs.Strings.oldmail_16x16);
            collection.AddImage(Dialogs.Strings.NotImportant_16x16);
            collection.AddImage(Dialogs.Strings.othermail_16x16);
            return collection;
        }

        /// <summary>
        /// Projects each cached record's tag detail, sorts the values and removes duplicates.
        /// DataCache.GetRecords reads the records file on its first call, so this can trigger file
        /// IO.
        /// </summary>
        static internal List<string> GetDistinctItemNames()
        {
            return (from data in DataCache.GetRecords()
                    select data.GetTagDetail() into keyvalue
                    orderby keyvalue
                    select keyvalue).Distinct().Cast<string>().ToList();
        }

        /// <summary>
        /// Same pipeline as GetDistinctItemNames, but over each record's tag summary.
        /// </summary>
        static internal List<string> GetDistinctSourceNames()
        {
            return (from data in DataCache.GetRecords()
                    select data.GetTagSummary() into keyvalue
                    orderby keyvalue
                    select keyvalue).Distinct().Cast<string>().ToList();
        }
    }
}
