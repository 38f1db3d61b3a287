using App.Resources;
using Zaltenor.MV.Properties;
using Zaltenor.MV.Providers.Preferences;
using System;
using System.Data;

namespace Activation
{
  /// <summary>
  /// Class to support in memory manipulations of a mail list row.
  /// </summary>
  internal class MailListEntry
  {
    private DataRow mRow;
    private DateTime mReceivedTime;
    private bool mIsOld;
    private bool mIsChecked;
    private bool mIsValid;
    private bool mHasAttachment;
    private RowKind mKind;
    private RecurrentType mCategory;
    private int mStatus = 1;
    private string mSubject = String.Empty; // never null
    private string mSender = String.Empty; // never null
    private string mRecipients = String.Empty; // never null

    /// <summary>
    /// default constructor.
    /// </summary>
    public MailListEntry()
    {
      mReceivedTime = DateTime.Now;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="row"></param>
    public MailListEntry(DataRow row)
    {
      mRow = row;
      // The stored time is moved forward by the time passed since the data cache was dated, so the
      // list stays as old relative to now as it was relative to the cache date.
      mReceivedTime = ((DateTime)row[StringTable.CachedString341()]).Add(DateTime.Now - DataCache.dataDate);
      mSubject = string.Format(Strings.STR_NULL_CHECK, row[StringTable.CachedString347()]);
      mSender = string.Format(Strings.STR_NULL_CHECK, row[StringTable.CachedString348()]);
      mIsValid = (bool)row[PreferenceConstants.IS_REMINDER];
      mHasAttachment = (bool)row[PreferenceConstants.IS_REMINDER_SET];
      // An entry counts as old once more than 40 hours separate its adjusted received time from
      // now.
      mIsOld = DateTime.Now - mReceivedTime > TimeSpan.FromHours(40d);
      mRecipients = string.Format(Strings.STR_NULL_CHECK, row[PreferenceConstants.CATEGORIES]);
      mIsChecked = false;
      mCategory = this.GetCategoryFromRow(row);

      // Status 2 marks an invalid row and 0 a valid row with no category text; otherwise the
      // default of 1 remains.
      if (!this.IsValid())
      {
        mStatus = 2;
      }
      else if (string.IsNullOrEmpty(this.GetCategoryText()))
      {
        mStatus = 0;
      }

      // UpdateAge must run after the sender and validity are set because it reads both.
      mKind = RowKind.Normal;
      this.UpdateAge();
    }

    /// <summary>
    /// Gets the received time.
    /// </summary>
    public DateTime GetReceivedTime()
    {
      return mReceivedTime;
    }

    /// <summary>
    /// Sets the received time.
    /// </summary>
    public void SetReceivedTime(DateTime value)
    {
      mReceivedTime = value;
    }

    /// <summary>
    /// Gets the subject.
    /// </summary>
    public string GetSubject()
    {
      return mSubject;
    }

    /// <summary>
    /// Sets the subject.
    /// </summary>
    public void SetSubject(string value)
    {
      mSubject = value;
    }

    /// <summary>
    /// Gets the sender.
    /// </summary>
    public string GetSender()
    {
      return mSender;
    }

    /// <summary>
    /// Sets the sender.
    /// </summary>
    public void SetSender(string value)
    {
      mSender = value;
    }

    /// <summary>
    /// Gets the sender together with the kind text.
    /// </summary>
    public string GetDisplayText()
    {
      // The second part is the reminder text for valid entries and the cached string otherwise.
      return string.Format(Strings.STR_TWO_STRINGS_DELIM,
        this.GetSender(), this.IsValid() ? Strings.PreferenceEditor_Reminder : StringTable.CachedString46());
    }

    /// <summary>
    /// Gets the index of the attachment image.
    /// </summary>
    public int GetAttachmentFlag()
    {
      // Returns an image index: 0 without attachment, 1 with one.
      if (!mHasAttachment)
      {
        return 0;
      }
      return 1;
    }

    /// <summary>
    /// Gets the index of the age image.
    /// </summary>
    public int GetOldFlag()
    {
      if (!mIsOld)
      {
        return 0;
      }
      return 1;
    }

    /// <summary>
    /// Gets the current status.
    /// </summary>
    public int GetStatus()
    {
      return mStatus;
    }

    /// <summary>
    /// Sets the current status.
    /// </summary>
    public void SetStatus(int value)
    {
      mStatus = value;
    }

    /// <summary>
    /// Gets whether the entry is valid.
    /// </summary>
    internal bool IsValid()
    {
      return mIsValid;
    }

    /// <summary>
    /// Sets whether the entry is valid.
    /// </summary>
    internal void SetValid(bool value)
    {
      mIsValid = value;
    }

    /// <summary>
    /// Gets whether the entry is recent.
    /// </summary>
    public bool IsRecent()
    {
      return !mIsOld;
    }

    /// <summary>
    /// Gets the category as text.
    /// </summary>
    internal string GetCategoryText()
    {
      return string.Format(Strings.STR_NULL_CHECK, mCategory);
    }

    /// <summary>
    /// Gets the recipients.
    /// </summary>
    public string GetRecipients()
    {
      return mRecipients;
    }

    /// <summary>
    /// Sets the recipients.
    /// </summary>
    public void SetRecipients(string value)
    {
      mRecipients = value;
    }

    /// <summary>
    /// Gets the row kind.
    /// </summary>
    public RowKind GetKind()
    {
      return mKind;
    }

    /// <summary>
    /// Sets the row kind.
    /// </summary>
    public void SetKind(RowKind value)
    {
      mKind = value;
    }

    /// <summary>
    /// Gets the category.
    /// </summary>
    public RecurrentType GetCategory()
    {
      return mCategory;
    }

    /// <summary>
    /// Sets the category.
    /// </summary>
    public void SetCategory(RecurrentType value)
    {
      mCategory = value;
    }

    /// <summary>
    /// Gets whether the entry is checked.
    /// </summary>
    public bool IsChecked()
    {
      return mIsChecked;
    }

    /// <summary>
    /// Sets whether the entry is checked.
    /// </summary>
    public void SetChecked(bool value)
    {
      mIsChecked = value;
    }

    /// <summary>
    /// Toggle state.
    /// </summary>
    public void ToggleRecent()
    {
      mIsOld = !mIsOld;
    }

    /// <summary>
    /// Clears the age flag for marked senders.
    /// </summary>
    private void UpdateAge()
    {
      // Valid entries keep their age flag unchanged.
      if (this.IsValid())
      {
        return;
      }
      // The marker counts only after the first character; a sender that begins with it keeps its
      // age flag.
      if (this.GetSender().IndexOf(Strings.AnniversaryMarker) > 0)
      {
        mIsOld = false;
      }
    }

    /// <summary>
    /// To safely retrieve the category from the row.
    /// </summary>
    private RecurrentType GetCategoryFromRow(DataRow row)
    {
      // An empty or null value maps to None instead of failing in Enum.Parse.
      string category = string.Format(Strings.STR_NULL_CHECK, row[PreferenceConstants.RECURRENCE_PATTERN]);
      if (string.IsNullOrEmpty(category))
      {
        return RecurrentType.None;
      }

      // All enumeration text values have space strings replaced with the underscore character. Do the reverse.
      return (RecurrentType)Enum.Parse(typeof(RecurrentType),
        category.Replace(StringTable.CachedString66(), StringTable.CachedString46()));
    }
  }
}
