namespace Zaltenor.Mail
{
    /// <summary>
    /// Properties for header 
    /// </summary>
    public class MailProperty
  {
    #region Public properties

    /// <summary>
    /// MAPI property tag
    /// </summary>
    public int MAPITag;

    /// <summary>
    /// Property identifier
    /// </summary>
    public int Id;

    /// <summary>
    /// Parent MailProperty identifier
    /// </summary>
    public int ParentId;

    /// <summary>
    /// Property type
    /// </summary>
    public string Name;

    /// <summary>
    /// Property value
    /// </summary>
    public string Value;
    
    #endregion

    #region Constructor
    public MailProperty()
    {
      MAPITag = 0;
      // Identifiers default to -1 rather than 0, so a default instance can be told apart from one
      // given id or parent id 0.
      Id = -1;
      ParentId = -1;
      // Empty strings keep Name and Value non-null on a default instance.
      Name = string.Empty;
      Value = string.Empty;
    }

    /// <summary>
    /// Arguments are stored as given; null name or value is not replaced.
    /// </summary>
    public MailProperty(int id, int parentId, int mapiTag, string name, string value)
    {
      MAPITag = mapiTag;
      Id = id;
      Name = name;
      Value = value;
      ParentId = parentId;
    }
    #endregion
  }
}
