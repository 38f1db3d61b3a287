namespace Zaltenor.Forms
{
    /// <summary>
    /// A settings page hosted by a dialog: Deploy when shown, AcceptChanges on OK, RejectChanges on
    /// Cancel, Help on the help button.
    /// </summary>
    public interface INotifiedControl
    {
        bool TrackChanges { get; set; }
        void Deploy();
        void AcceptChanges();
        void RejectChanges();
        void Help();
        void DEBUG();
    }

    /// <summary>
    /// A hosted page that loads asynchronously; its dialog refuses to close until Loaded.
    /// </summary>
    public interface ILoader
    {
        bool Loaded { get; }
    }
}
