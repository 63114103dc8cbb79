/*
 * Times the Updater's two events on a real clock, using Interlocked and Volatile so counts from
 * the handlers are seen by the test thread.
 */
using Xunit;

namespace PelteNia.Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void Updater_RaisesTheWatchdogEverySecondAndTheStatusEveryFifth_UntilStopped()
        {
            var updater = new Updater();
            int connectionTicks = 0, statusTicks = 0;
            updater.performConnectionStatusUpdate += (s, e) => Interlocked.Increment(ref connectionTicks);
            updater.performStatusUpdate += (s, e) => Interlocked.Increment(ref statusTicks);

            updater.Start();
            // 5.6 s covers about five one-second watchdog ticks and exactly one five-second status
            // tick.
            Thread.Sleep(5600);
            updater.Stop();
            // This first wait lets any tick already in progress finish before the count is
            // sampled.
            Thread.Sleep(1200);
            int afterStop = Volatile.Read(ref connectionTicks);
            Thread.Sleep(1200);

            // The 4 to 6 range tolerates timer jitter.
            Assert.InRange(afterStop, 4, 6);
            Assert.Equal(1, Volatile.Read(ref statusTicks));
            // An unchanged count over a further 1.2 s shows nothing fires after Stop.
            Assert.Equal(afterStop, Volatile.Read(ref connectionTicks));
        }
    }
}
