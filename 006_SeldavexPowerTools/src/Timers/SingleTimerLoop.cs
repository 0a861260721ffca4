/*
 * Runs a periodic callback with the base timer loop stopped during each call and started again
 * once the callback returns.
 */
using System.Timers;

namespace Seldavex.PowerTools.Timers
{
    public class SingleTimerLoop : TimerLoop
    {
        public SingleTimerLoop(OnPeriodicProcessingLoop processing, uint intervalMilliseconds = 250, bool startImmediately = true) : base(processing, intervalMilliseconds, startImmediately)
        {
            // Registers the callback through the wrapping override after the base constructor
            // receives it unwrapped.
            SetPeriodicProcessingLoop(processing);
        }

        public override void SetPeriodicProcessingLoop(OnPeriodicProcessingLoop processing)
        {
            var baseProcess = new OnPeriodicProcessingLoop(() =>
            {
                base.Stop();
                processing();
                base.Start();
            });

            base.SetPeriodicProcessingLoop(baseProcess);
        }
    }
}
