namespace Zaltenor.MV.Actions
{
    /// <summary>What ActionProcessAttachment does with an attachment.</summary>
    public enum OpenAttachmentType
    {
        Open,
        OpenWith,
        Save,
        SaveAs,
        SaveAll
    }
}

namespace Zaltenor.MV.Actions.Commands
{
    /// <summary>A rich edit command as the keys that give it (SendKeys notation).</summary>
    public class RichEditCommand
    {
        public static readonly RichEditCommand Copy = new RichEditCommand("^c");
        public static readonly RichEditCommand SelectAll = new RichEditCommand("^a");

        private RichEditCommand(string keyboard)
        {
            Keyboard = keyboard;
        }

        public string Keyboard { get; private set; }
    }
}
