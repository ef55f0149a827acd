/*
 * Shows the wait cursor until the WPF dispatcher goes idle. SetBusyState sets a process-wide
 * cursor override, and repeated calls while already busy do nothing because the flag is unchanged.
 */
namespace Freza.Helper
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    public static class UiServices
    {
        private static bool _isBusy;

        public static void SetBusyState()
        {
            SetBusyState(true);
        }

        private static void SetBusyState(bool busy)
        {
            if (busy != _isBusy)
            {
                _isBusy = busy;
                Mouse.OverrideCursor = busy ? Cursors.Wait : null;

                // This constructor starts the timer itself, so no reference is kept. Its zero
                // interval at ApplicationIdle priority makes it tick only after pending
                // higher-priority work finishes; the tick clears the flag and the cursor and stops
                // the timer.
                if (_isBusy)
                    new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick,
                                        Application.Current.Dispatcher);
            }
        }

        private static void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var dispatcherTimer = sender as DispatcherTimer;
            if (dispatcherTimer != null)
            {
                SetBusyState(false);
                dispatcherTimer.Stop();
            }
        }
    }
}
