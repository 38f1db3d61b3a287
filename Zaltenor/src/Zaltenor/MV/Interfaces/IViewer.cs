using System.Drawing;
using Zaltenor.Mail;
using Zaltenor.MV.Jobs;
using Zaltenor.Toys;

namespace Zaltenor.MV.Interfaces
{
    /// <summary>
    /// The main window as the rest of the program sees it.
    /// </summary>
    public interface IViewer : IAppModule
    {
        IMailTable MailList { get; }
        IViewerStatus ViewerStatus { get; }
        void SetExplorerFolderPosition(string folder, bool showItem);
        void RestoreLastFolderPosition();
        void ScheduleJob(IJob job);
    }

    /// <summary>
    /// The main window's status bar.
    /// </summary>
    public interface IViewerStatus
    {
        string StatusActionText { get; set; }
        Image StatusActionImage { get; set; }
        void SetStatusInfoText(string text, bool temporary);
        void SetProgressStatus(long total, long step);
        void SetProgressStatus(ProgressStatus status);
        void SetActionStatus(Action action);
        void UpdateStatusForm();
    }
}
