/*
 * Periodic background worker of the main window. Once a second it raises
 * performConnectionStatusUpdate (the connection watchdog) and every fifth second
 * performStatusUpdate (the wallpanels' online status). The events are raised on the worker
 * thread; the handlers pass their work to the UI thread themselves.
 */
namespace PelteNia
{
    using System;
    using System.Threading;

    /// <summary>
    /// Arguments of the updater's events. The events carry no data: each one only marks a tick.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
    }

    public class Updater
    {
        private const int TICK_MILLISECONDS = 1000;
        private const int STATUS_UPDATE_EVERY_TICKS = 5;

        public event EventHandler<DataEventArgs> performConnectionStatusUpdate;
        public event EventHandler<DataEventArgs> performStatusUpdate;

        private volatile bool running;

        public void Start()
        {
            if (running)
            {
                return;
            }

            running = true;
            new Thread(Run) { IsBackground = true }.Start();
        }

        // Returns at once: the worker may be waiting on the UI thread, which is the usual caller.
        public void Stop()
        {
            running = false;
        }

        private void Run()
        {
            int tick = 0;
            while (running)
            {
                Thread.Sleep(TICK_MILLISECONDS);
                tick++;

                try
                {
                    if (running)
                    {
                        performConnectionStatusUpdate?.Invoke(this, new DataEventArgs());
                    }

                    if (running && (tick % STATUS_UPDATE_EVERY_TICKS == 0))
                    {
                        performStatusUpdate?.Invoke(this, new DataEventArgs());
                    }
                }
                catch (Exception error)
                {
                    // A handler cut short by the UI thread shutting down ends on this thread.
                    Console.WriteLine(error.Message);
                }
            }
        }
    }
}
