using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Tests
{
    internal static class Ui
    {
        // Runs body on an STA thread of its own, as a window needs, and passes on what it throws.
        public static void OnUiThread(System.Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
