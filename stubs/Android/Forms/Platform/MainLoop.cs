// Stands in for Android's main thread (its Looper and the SynchronizationContext Xamarin.Android installs on it):
// one queue of work, run by whichever thread pumps it, so awaits come back here and timers fire here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class MainLoop : SynchronizationContext
    {
        class LoopTimer
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
            public bool Fired;
        }

        public static MainLoop Instance { get; } = new MainLoop();

        readonly object gate = new object();
        readonly Queue<(SendOrPostCallback Callback, object State)> queue = new Queue<(SendOrPostCallback, object)>();
        readonly List<LoopTimer> timers = new List<LoopTimer>();
        int operations;
        DateTime lastActivity = DateTime.UtcNow;
        Thread thread;

        /// <summary>A timer that has not fired yet and is due within this time keeps the app busy.</summary>
        public TimeSpan Soon { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>Async work in flight (async void methods not finished) keeps the app busy until nothing was posted for this long.</summary>
        public TimeSpan Quiet { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>Hooks run when the queue is empty (e.g. the screen sending Appearing); true when they did something.</summary>
        public event Func<bool> Idling;

        /// <summary>Exceptions that escaped work on the main thread (on the phone they would crash the app).</summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        /// <summary>True while work is queued.</summary>
        public bool HasWork
        {
            get { lock (gate) return queue.Count > 0; }
        }

        public bool IsMainThread => thread == null || thread == Thread.CurrentThread;

        /// <summary>Makes the calling thread the main thread, with this context.</summary>
        public void Attach()
        {
            thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
        }

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                queue.Enqueue((d, state));
                lastActivity = DateTime.UtcNow;
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted()
        {
            lock (gate)
            {
                operations--;
                lastActivity = DateTime.UtcNow;
                Monitor.PulseAll(gate);
            }
        }

        public void BeginInvoke(Action action) => Post(_ => action(), null);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
            {
                timers.Add(new LoopTimer { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs the action on the main thread (the calling thread), then runs work until the app is idle.</summary>
        public void Run(Action action, TimeSpan? maxWait = null)
        {
            Post(_ => action(), null);
            WaitIdle(maxWait);
        }

        /// <summary>
        /// Runs queued work and due timers on the calling thread until the app is idle: nothing queued, no new timer
        /// due soon, no async work in flight (unless nothing was posted for <see cref="Quiet"/>) and no service work
        /// of the phone running (StandIn.DeviceCommands). False when maxWait (default 30 s) passed first.
        /// </summary>
        public bool WaitIdle(TimeSpan? maxWait = null)
        {
            var previous = SynchronizationContext.Current;
            Attach();
            var end = DateTime.UtcNow + (maxWait ?? TimeSpan.FromSeconds(30));
            try
            {
                while (true)
                {
                    if (RunOne())
                        continue;
                    if (Idling != null && Idling.GetInvocationList().Cast<Func<bool>>().Aggregate(false, (any, hook) => hook() | any))
                        continue;
                    lock (gate)
                    {
                        var now = DateTime.UtcNow;
                        bool busy = queue.Count > 0
                            || timers.Any(t => t.Due <= now || !t.Fired && t.Due <= now + Soon)
                            || operations > 0 && now - lastActivity < Quiet
                            || !StandIn.DeviceCommands.WhenIdle().IsCompleted;
                        if (!busy)
                            return true;
                        if (now >= end)
                            return false;
                        var next = timers.Count > 0 ? timers.Min(t => t.Due) - now : TimeSpan.FromMilliseconds(50);
                        Monitor.Wait(gate, TimeSpan.FromMilliseconds(Math.Clamp(next.TotalMilliseconds, 1, 50)));
                    }
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        /// <summary>Runs one queued item or one due timer; false when there was none.</summary>
        bool RunOne()
        {
            Action work = null;
            lock (gate)
            {
                if (queue.Count > 0)
                {
                    var (callback, state) = queue.Dequeue();
                    work = () => callback(state);
                    lastActivity = DateTime.UtcNow;
                }
                else
                {
                    var now = DateTime.UtcNow;
                    var timer = timers.Where(t => t.Due <= now).OrderBy(t => t.Due).FirstOrDefault();
                    if (timer != null)
                    {
                        timers.Remove(timer);
                        work = () =>
                        {
                            timer.Fired = true;
                            if (timer.Callback())
                            {
                                timer.Due = DateTime.UtcNow + timer.Interval;
                                lock (gate)
                                    timers.Add(timer);
                            }
                        };
                    }
                }
            }
            if (work == null)
                return false;
            try
            {
                work();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                StandIn.Phone.Show("[crash] " + e.GetType().Name + ": " + e.Message);
            }
            return true;
        }
    }
}
