using System;
using System.Threading;

namespace PELRIMEX.Threads
{
    /// <summary>
    /// What a job reports: a status text, a count of work done, and whether it was asked to stop.
    /// </summary>
    public sealed class WorkProgress
    {
        public string Status = String.Empty;
        public int Progress;
        public volatile bool Cancelled;

        public WorkProgress Copy()
        {
            return new WorkProgress { Status = Status, Progress = Progress, Cancelled = Cancelled };
        }
    }

    public sealed class ThreadWorkProgressEventArgs : EventArgs
    {
        public WorkProgress WorkProgress { get; private set; }

        public ThreadWorkProgressEventArgs(WorkProgress workProgress)
        {
            WorkProgress = workProgress;
        }
    }

    public sealed class ThreadWorkDoneEventArgs : EventArgs
    {
        public bool Cancelled { get; private set; }

        public ThreadWorkDoneEventArgs(bool cancelled)
        {
            Cancelled = cancelled;
        }
    }

    /// <summary>
    /// Runs Job once on a worker thread. Its events are raised on the thread that called DoWork
    /// (through that thread's SynchronizationContext), with this instance as sender: progress every
    /// TimerInterval ms while ReportProgress is on, and done once when Job has returned.
    /// </summary>
    public abstract class SingleThread
    {
        public bool ReportProgress;
        public int TimerInterval = 300;
        protected WorkProgress Progress = new WorkProgress();
        public event EventHandler<ThreadWorkProgressEventArgs> ThreadWorkProgress;
        public event EventHandler<ThreadWorkDoneEventArgs> ThreadWorkDone;

        private readonly object Sync = new object();
        private Thread Worker;
        private Timer ProgressTimer;
        private SynchronizationContext Context;

        public bool Cancelled
        {
            get { return Progress.Cancelled; }
            set { Progress.Cancelled = value; }
        }

        public bool Working { get; private set; }

        protected abstract void Job(object sender);

        /// <summary>
        /// Starts the job. A background worker does not keep the program running once its
        /// windows are closed; a foreground one finishes its job first.
        /// </summary>
        public void DoWork(bool background)
        {
            Context = SynchronizationContext.Current ?? new SynchronizationContext();
            Working = true;
            Worker = new Thread(Run) { IsBackground = background };
            Worker.Start();
        }

        public void Abort()
        {
            if (Worker != null && Worker.IsAlive)
            {
                Worker.Abort();
            }
        }

        private void Run()
        {
            if (ReportProgress)
            {
                ProgressTimer = new Timer(Tick, null, TimerInterval, TimerInterval);
            }
            try
            {
                Job(this);
            }
            finally
            {
                lock (Sync)
                {
                    if (ProgressTimer != null)
                    {
                        ProgressTimer.Dispose();
                    }
                    Working = false;
                    bool cancelled = Cancelled;
                    Context.Post(delegate
                    {
                        EventHandler<ThreadWorkDoneEventArgs> done = ThreadWorkDone;
                        if (done != null) done(this, new ThreadWorkDoneEventArgs(cancelled));
                    }, null);
                }
            }
        }

        private void Tick(object state)
        {
            lock (Sync)
            {
                if (!Working || !ReportProgress)
                {
                    return;
                }
                ThreadWorkProgressEventArgs args = new ThreadWorkProgressEventArgs(Progress.Copy());
                Context.Post(delegate
                {
                    EventHandler<ThreadWorkProgressEventArgs> progress = ThreadWorkProgress;
                    if (progress != null) progress(this, args);
                }, null);
            }
        }
    }
}
