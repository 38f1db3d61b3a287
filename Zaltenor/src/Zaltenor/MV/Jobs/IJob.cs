using System.ComponentModel;

namespace Zaltenor.MV.Jobs
{
    /// <summary>
    /// Work the main window runs on its background worker. Stop only asks the job to end.
    /// </summary>
    public interface IJob
    {
        bool Run(BackgroundWorker worker);
        void Stop();
    }
}
