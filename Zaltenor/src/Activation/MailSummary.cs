namespace Activation
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Data;
  using DevExpress.XtraEditors.Controls;
  using App.Resources;
  using Zaltenor.MV.Properties;

  /// <summary>
  /// Class to summarize a mail item for display.
  /// </summary>
  internal class MailSummary : IComparable
  {
    #region Private fields ...
    /// <summary>
    /// Container source.
    /// </summary>
    private DataRow mMailRow;

    /// <summary>
    /// Container source of the header.
    /// </summary>
    private DataRow mHeaderRow;

    /// <summary>
    /// Gets or sets the thumbnail image.
    /// </summary>
    private Image mThumbnail;

    /// <summary>
    /// Gets or sets information describing the header.
    /// </summary>
    private PersonRecord mHeaderInfo;

    private string mBody;

    private string mFolder;

    private string mLabel;

    private MailPriority mImportance;

    private DateTime? mDueDate;

    private CodedEntry mTags;

    private bool mHasThumbnail;
    #endregion

    #region Constructors ...
    /// <summary>
    /// Constructor.
    /// </summary>
    public MailSummary()
    {
      // Defaults stand in for sender and recipient so the header text is never built from nulls.
      mHeaderInfo = new PersonRecord(Dialogs.Strings.NoSenderName, string.Empty, Dialogs.Strings.NoRecipientName);
      mTags = new CodedEntry();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public MailSummary(MailSummary other)
    {
      // The header and tag objects are created first because CopyFrom copies into them rather than
      // replacing them.
      mHeaderInfo = new PersonRecord();
      mTags = new CodedEntry();
      this.CopyFrom(other);
    }

    /// <summary>
    /// Constructor from the data rows.
    /// </summary>
    public MailSummary(DataRow mailRow, DataRow headerRow)
    {
      mMailRow = mailRow;
      mHeaderRow = headerRow;
      // The thumbnail flag is set only when the row holds picture bytes; otherwise the default
      // image is used and the flag stays false.
      if (!(mailRow[StringTable.PictureColumn()] is DBNull))
      {
        mThumbnail = ByteImageConverter.FromByteArray((byte[])mailRow[StringTable.PictureColumn()]);
        mHasThumbnail = true;
      }
      else
      {
        mThumbnail = Dialogs.Strings.DefaultThumbnail;
      }
      mHeaderInfo = new PersonRecord(
        string.Format(Strings.STR_NULL_CHECK, headerRow[StringTable.SenderNameColumn()]),
        string.Format(Strings.STR_NULL_CHECK, mailRow[StringTable.SenderAddressColumn()]),
        string.Format(Strings.STR_NULL_CHECK, headerRow[StringTable.RecipientColumn()]));
      mBody = string.Format(Strings.STR_NULL_CHECK, mailRow[StringTable.BodyColumn()])
        .Replace(StringTable.BodySearchText(), StringTable.BodyReplaceText());
      // A DBNull in the importance column makes this cast throw.
      mImportance = (MailPriority)headerRow[StringTable.ImportanceColumn()];
      // A DBNull in the due-date column is taken as no due date.
      mDueDate = headerRow[StringTable.DueDateColumn()] is DBNull
        ? (DateTime?)null
        : (DateTime)headerRow[StringTable.DueDateColumn()];
      mFolder = string.Format(Strings.STR_NULL_CHECK, mailRow[StringTable.FolderColumn()]);
      mTags = new CodedEntry(string.Format(Strings.STR_NULL_CHECK, mailRow[StringTable.TagsColumn()]));
    }
    #endregion

    #region Public - { properties ...
    /// <summary>
    /// Gets the header text.
    /// </summary>
    public string GetHeaderText()
    {
      return mHeaderInfo.ToString();
    }

    /// <summary>
    /// Gets the subject line.
    /// </summary>
    public string GetSubjectLine()
    {
      return mHeaderInfo.Name();
    }

    /// <summary>
    /// Gets the sender address.
    /// </summary>
    public string GetSenderAddress()
    {
      return mHeaderInfo.Code();
    }

    /// <summary>
    /// Gets the recipient line.
    /// </summary>
    public string GetRecipientLine()
    {
      return mHeaderInfo.Note();
    }

    /// <summary>
    /// Gets the body.
    /// </summary>
    public string GetBody()
    {
      return mBody;
    }

    /// <summary>
    /// Sets the body.
    /// </summary>
    public void SetBody(string value)
    {
      mBody = value;
    }

    /// <summary>
    /// Gets the importance.
    /// </summary>
    public MailPriority GetImportance()
    {
      return mImportance;
    }

    /// <summary>
    /// Sets the importance.
    /// </summary>
    public void SetImportance(MailPriority value)
    {
      mImportance = value;
    }

    /// <summary>
    /// Gets the due date.
    /// </summary>
    public DateTime? GetDueDate()
    {
      return mDueDate;
    }

    /// <summary>
    /// Gets the due date, or the minimal date if none is set.
    /// </summary>
    public DateTime GetDueDateValue()
    {
      if (this.GetDueDate().HasValue)
      {
        return this.GetDueDate().Value;
      }
      return DateTime.MinValue;
    }

    /// <summary>
    /// Sets the due date.
    /// </summary>
    public void SetDueDateValue(DateTime value)
    {
      mDueDate = value;
    }

    /// <summary>
    /// Gets the folder.
    /// </summary>
    public string GetFolder()
    {
      return mFolder;
    }

    /// <summary>
    /// Sets the folder.
    /// </summary>
    public void SetFolder(string value)
    {
      mFolder = value;
    }

    /// <summary>
    /// Gets the tag summary.
    /// </summary>
    public string GetTagSummary()
    {
      return mTags.Region();
    }

    /// <summary>
    /// Gets the tag detail.
    /// </summary>
    public string GetTagDetail()
    {
      return mTags.Label();
    }

    /// <summary>
    /// Gets the tags.
    /// </summary>
    internal CodedEntry GetTags()
    {
      return mTags;
    }

    /// <summary>
    /// Gets the header info object.
    /// </summary>
    internal PersonRecord GetHeaderInfo()
    {
      return mHeaderInfo;
    }

    /// <summary>
    /// Gets the thumbnail image.
    /// </summary>
    public Image GetThumbnail()
    {
      return mThumbnail;
    }

    /// <summary>
    /// Sets the thumbnail image.
    /// </summary>
    public void SetThumbnail(Image value)
    {
      mThumbnail = value;
    }

    /// <summary>
    /// Gets the label.
    /// </summary>
    public string GetLabel()
    {
      return mLabel;
    }

    /// <summary>
    /// Sets the label.
    /// </summary>
    public void SetLabel(string value)
    {
      mLabel = value;
    }

    /// <summary>
    /// Builds the descriptive text of this summary.
    /// </summary>
    public string ToDisplayString()
    {
      string text = string.Format(StringTable.HeaderFormat(), this.GetHeaderText());
      text += StringTable.HeaderSeparator();
      // A due date equal to DateTime.MinValue counts as not set, matching the value
      // GetDueDateValue returns when none exists.
      if (this.GetDueDate().HasValue && this.GetDueDate().Value != DateTime.MinValue)
      {
        text += string.Format(Dialogs.Strings.DueDateFormat, this.GetDueDate());
      }
      if (!string.IsNullOrEmpty(this.GetBody()))
      {
        text += string.Format(Dialogs.Strings.BodyFormat, this.GetBody());
      }
      if (!string.IsNullOrEmpty(this.GetFolder()))
      {
        text += string.Format(Dialogs.Strings.FolderFormat, this.GetFolder());
      }
      text += string.Format(Dialogs.Strings.TagsFormat, this.GetTags());
      return text;
    }

    public override string ToString()
    {
      return this.GetHeaderText();
    }

    /// <summary>
    /// Gets the icon that matches the header kind.
    /// </summary>
    public Image GetIcon()
    {
      PictureType kind = (PictureType)mHeaderInfo.Kind();
      // A header kind of 0 on a high-importance mail shows the question icon.
      if ((int)kind == 0 && mImportance == MailPriority.High)
      {
        kind = PictureType.EmailQuestion;
      }
      switch (kind)
      {
        case PictureType.Male:
          return Dialogs.Strings.MaleImage;
        case PictureType.Female:
          return Dialogs.Strings.FemaleImage;
        case PictureType.EmailQuestion:
          return Dialogs.Strings.EmailQuestionImage;
        case PictureType.EmailTile:
          return Dialogs.Strings.EmailTileImage;
        case PictureType.Group:
          return Dialogs.Strings.GroupImage;
        default:
          return Dialogs.Strings.DefaultImage;
      }
    }

    /// <summary>
    /// Gets whether the thumbnail was loaded from the data row.
    /// </summary>
    internal bool HasThumbnail()
    {
      return mHasThumbnail;
    }

    /// <summary>
    /// Copies info from passed instance to this one.
    /// </summary>
    public void CopyFrom(MailSummary other)
    {
      // The thumbnail image is shared with the source, while the header and tags are copied into
      // this instance's own objects. The row references and thumbnail flag are not copied.
      mThumbnail = other.GetThumbnail();
      mHeaderInfo.CopyFrom(other.GetHeaderInfo());
      mTags.CopyFrom(other.GetTags());
      mBody = other.GetBody();
      mImportance = other.GetImportance();
      mDueDate = other.GetDueDate();
      mFolder = other.GetFolder();
      mLabel = other.GetLabel();
    }

    /// <summary>
    /// Virtual copy constructor.
    /// </summary>
    public MailSummary Clone()
    {
      return new MailSummary(this);
    }
    #endregion Public - } properties

    #region IComparable Members
    /// <summary>
    /// Uses the contract for implementing the IComparable interface.
    /// </summary>
    /// <param name="obj">object to compare this one with.</param>
    /// <returns>Negative, 0, or Posiive depending on the sort order.</returns>
    public int CompareTo(object obj)
    {
      // Sorting compares the header text with the other object's ToString, which for another
      // summary is its header text; a null argument throws.
      return Comparer<string>.Default.Compare(this.GetHeaderText(), obj.ToString());
    }
    #endregion IComparable Members
  }
}
