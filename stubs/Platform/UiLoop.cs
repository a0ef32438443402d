// Stand-in for the phone's main thread: a single-threaded loop that runs what the app posts to it,
// and tells when the app is idle (nothing queued, no request under way, no async void running)
// or waits for the user (an alert or a scan).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace FenleTra.Platform
{
    public class UiLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new();
        int operations;
        public Thread Thread { get; } = Thread.CurrentThread;
        public Func<bool> WaitingForUser = () => false;
        public Action EachTurn = () => { };

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread) d(state);
            else
            {
                using var done = new ManualResetEventSlim();
                Post(_ => { try { d(state); } finally { done.Set(); } }, null);
                done.Wait();
            }
        }

        public override void OperationStarted() => Interlocked.Increment(ref operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        /// <summary>Runs queued work until the app is idle or waits for the user.</summary>
        public void RunUntilIdle(int timeoutMs = 30000)
        {
            var total = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (total.ElapsedMilliseconds < timeoutMs)
            {
                EachTurn();
                if (queue.TryTake(out var work, 10))
                {
                    work.Item1(work.Item2);
                    quiet.Restart();
                    continue;
                }
                if (HttpWatch.InFlight > 0 || (operations > 0 && !WaitingForUser()))
                    quiet.Restart();
                else if (quiet.ElapsedMilliseconds > 150)
                    return;
            }
        }
    }

    /// <summary>Counts the HTTP requests under way, from the diagnostics that HttpClient writes.</summary>
    public class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        public static int InFlight;
        static IDisposable subscription;

        public static void Start() => subscription ??= DiagnosticListener.AllListeners.Subscribe(new HttpWatch());

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, name => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.Request") Interlocked.Increment(ref InFlight);
            else if (e.Key == "System.Net.Http.Response") Interlocked.Decrement(ref InFlight);
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}
