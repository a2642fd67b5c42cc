// Stand-in for Android's Android.OS.Looper, Handler, Message and the main thread's SynchronizationContext
// (Mono.Android): one thread per Looper runs queued messages in time order; awaits on the main thread resume there.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        sealed class Entry
        {
            public long Seq;
            public long When;           // System.Environment.TickCount64 ms
            public Action Action;
            public object Token;        // the Runnable/Action identity used by RemoveCallbacks
            public Handler Handler;
            public Message Message;
        }

        [ThreadStatic] static Looper tCurrent;
        static Looper sMain;

        readonly object mLock = new object();
        readonly List<Entry> mQueue = new List<Entry>();
        long mSeq;
        bool mQuit;
        int mRunning;               // messages being run now (0 or 1)
        long mLastActivity = System.Environment.TickCount64;

        public Thread Thread { get; private set; }
        public LooperSynchronizationContext SynchronizationContext { get; }

        Looper()
        {
            SynchronizationContext = new LooperSynchronizationContext(this);
        }

        /// <summary>
        /// Null until PrepareMainLooper runs on some thread; in an Android app process the main
        /// looper always exists.
        /// </summary>
        public static Looper MainLooper => sMain;
        public static Looper MyLooper() => tCurrent;
        public bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

        /// <summary>Makes a looper for the calling thread (Android's Looper.prepare()).</summary>
        public static void Prepare()
        {
            if (tCurrent != null)
                throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            tCurrent = new Looper { Thread = System.Threading.Thread.CurrentThread };
        }

        public static void PrepareMainLooper()
        {
            Prepare();
            sMain = tCurrent;
        }

        /// <summary>Starts a new thread with its own looper (the host uses it for the main thread).</summary>
        public static Looper StartThread(string name, bool isMain)
        {
            Looper looper = null;
            var ready = new ManualResetEventSlim();
            var t = new Thread(() =>
            {
                if (isMain) PrepareMainLooper(); else Prepare();
                looper = tCurrent;
                System.Threading.SynchronizationContext.SetSynchronizationContext(looper.SynchronizationContext);
                ready.Set();
                Loop();
            }) { IsBackground = true, Name = name };
            t.Start();
            ready.Wait();
            return looper;
        }

        /// <summary>Called for each exception a message throws; Android would crash the app. Set by the host.</summary>
        public static Action<System.Exception> UncaughtException { get; set; } = e => Console.Error.WriteLine("Uncaught exception on looper: " + e);

        public static void Loop()
        {
            var me = tCurrent ?? throw new Java.Lang.RuntimeException("No Looper; Looper.prepare() wasn't called on this thread.");
            System.Threading.SynchronizationContext.SetSynchronizationContext(me.SynchronizationContext);
            while (true)
            {
                Entry next;
                lock (me.mLock)
                {
                    while (true)
                    {
                        if (me.mQuit)
                            return;
                        var now = System.Environment.TickCount64;
                        next = null;
                        foreach (var e in me.mQueue)
                            if (next == null || e.When < next.When || (e.When == next.When && e.Seq < next.Seq))
                                next = e;
                        if (next != null && next.When <= now)
                        {
                            me.mQueue.Remove(next);
                            me.mRunning++;
                            break;
                        }
                        Monitor.Wait(me.mLock, next == null ? -1 : (int)Math.Min(int.MaxValue, next.When - now));
                    }
                }
                try
                {
                    if (next.Message != null)
                        next.Handler.DispatchMessage(next.Message);
                    else
                        next.Action();
                }
                catch (System.Exception ex)
                {
                    try { UncaughtException?.Invoke(ex); } catch { }
                }
                finally
                {
                    lock (me.mLock)
                    {
                        me.mRunning--;
                        me.mLastActivity = System.Environment.TickCount64;
                        Monitor.PulseAll(me.mLock);
                    }
                }
            }
        }

        public void Quit()
        {
            lock (mLock) { mQuit = true; Monitor.PulseAll(mLock); }
        }

        /// <summary>
        /// Same as Quit here, so queued messages are dropped at once, while Android's QuitSafely
        /// first runs those already due.
        /// </summary>
        public void QuitSafely() => Quit();

        internal void Enqueue(Action action, long delayMs, object token, Handler handler, Message message)
        {
            lock (mLock)
            {
                mQueue.Add(new Entry { Seq = mSeq++, When = System.Environment.TickCount64 + Math.Max(0, delayMs), Action = action, Token = token, Handler = handler, Message = message });
                Monitor.PulseAll(mLock);
            }
        }

        internal void EnqueueAtFront(Action action)
        {
            lock (mLock)
            {
                mQueue.Add(new Entry { Seq = long.MinValue + mSeq++, When = 0, Action = action });
                Monitor.PulseAll(mLock);
            }
        }

        internal void Remove(Handler handler, Func<object, Message, bool> match)
        {
            lock (mLock)
                mQueue.RemoveAll(e => (handler == null || e.Handler == handler) && match(e.Token, e.Message));
        }

        internal bool Has(Handler handler, Func<object, Message, bool> match)
        {
            lock (mLock)
                return mQueue.Exists(e => (handler == null || e.Handler == handler) && match(e.Token, e.Message));
        }

        /// <summary>Milliseconds until the next queued message is due (0 if one is due or running), or null when the queue is empty.</summary>
        public long? NextDueInMs
        {
            get
            {
                lock (mLock)
                {
                    if (mRunning > 0) return 0;
                    long? best = null;
                    var now = System.Environment.TickCount64;
                    foreach (var e in mQueue)
                    {
                        var d = Math.Max(0, e.When - now);
                        if (best == null || d < best) best = d;
                    }
                    return best;
                }
            }
        }

        /// <summary>Milliseconds since the last message finished running.</summary>
        public long IdleForMs { get { lock (mLock) return mRunning > 0 ? 0 : System.Environment.TickCount64 - mLastActivity; } }

        public int QueueLength { get { lock (mLock) return mQueue.Count; } }
    }

    /// <summary>The SynchronizationContext of a looper thread: Post queues on the looper, Send runs and waits;
    /// async-void operations are counted so the host can tell when the app has finished its work.</summary>
    public sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper mLooper;
        int mOperations;

        internal LooperSynchronizationContext(Looper looper) { mLooper = looper; }

        public Looper Looper => mLooper;

        /// <summary>Async-void methods started on this context and not yet finished.</summary>
        public int OutstandingOperations => Volatile.Read(ref mOperations);

        public override void Post(SendOrPostCallback d, object state) => mLooper.Enqueue(() => d(state), 0, null, null, null);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (mLooper.IsCurrentThread)
            {
                d(state);
                return;
            }
            System.Exception error = null;
            using var done = new ManualResetEventSlim();
            mLooper.Enqueue(() =>
            {
                try { d(state); }
                catch (System.Exception e) { error = e; }
                finally { done.Set(); }
            }, 0, null, null, null);
            done.Wait();
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public override void OperationStarted() => Interlocked.Increment(ref mOperations);
        public override void OperationCompleted() => Interlocked.Decrement(ref mOperations);
        public override SynchronizationContext CreateCopy() => this;
    }

    [Register("android/os/Message", DoNotGenerateAcw = true)]
    public sealed class Message : Java.Lang.Object, IParcelable
    {
        public int What;
        public int Arg1;
        public int Arg2;
        public Java.Lang.Object Obj;
        public Handler Target { get; set; }
        public Action Callback { get; set; }
        public Bundle Data { get; set; }
        /// <summary>
        /// Each Obtain allocates a new message; Android hands out recycled ones from a shared pool.
        /// </summary>
        public static Message Obtain() => new Message();
        public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };
        public static Message Obtain(Handler h, int what, Java.Lang.Object obj) => new Message { Target = h, What = what, Obj = obj };
        public static Message Obtain(Handler h, int what, int arg1, int arg2) => new Message { Target = h, What = what, Arg1 = arg1, Arg2 = arg2 };
        public void SendToTarget() => Target.SendMessage(this);
        /// <summary>
        /// Does nothing here, so the message keeps its fields and stays usable; Android clears it
        /// and returns it to the pool.
        /// </summary>
        public void Recycle() { }
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        public interface ICallback : IJavaObject
        {
            bool HandleMessage(Message msg);
        }

        readonly Looper mLooper;
        readonly Action<Message> mHandler;
        readonly ICallback mCallback;

        /// <summary>
        /// Falls back to the main looper on a thread without one; Android's parameterless Handler
        /// throws in that case.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper)
        {
            mLooper = looper ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
        }
        public Handler(Action<Message> handler) : this() { mHandler = handler; }
        public Handler(Looper looper, ICallback callback) : this(looper) { mCallback = callback; }
        public Handler(ICallback callback) : this() { mCallback = callback; }
        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mLooper = Looper.MainLooper; }

        public Looper Looper => mLooper;

        public virtual void HandleMessage(Message msg) => mHandler?.Invoke(msg);

        public virtual void DispatchMessage(Message msg)
        {
            if (msg.Callback != null) { msg.Callback(); return; }
            if (mCallback != null && mCallback.HandleMessage(msg)) return;
            HandleMessage(msg);
        }

        /// <summary>
        /// Posting always returns true here, even after Quit; Android returns false once the looper
        /// is exiting.
        /// </summary>
        public bool Post(Action action) { mLooper.Enqueue(action, 0, action, this, null); return true; }
        public bool Post(Java.Lang.IRunnable r) { mLooper.Enqueue(r.Run, 0, r, this, null); return true; }
        public bool PostDelayed(Action action, long delayMillis) { mLooper.Enqueue(action, delayMillis, action, this, null); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { mLooper.Enqueue(r.Run, delayMillis, r, this, null); return true; }
        /// <summary>
        /// The entry has no handler or token, so RemoveCallbacks and HasMessages never match it;
        /// Android's front-of-queue message belongs to this handler and can be removed.
        /// </summary>
        public bool PostAtFrontOfQueue(Action action) { mLooper.EnqueueAtFront(action); return true; }
        public bool PostAtTime(Action action, long uptimeMillis) => PostDelayed(action, uptimeMillis - SystemClock.UptimeMillis());

        public void RemoveCallbacks(Action action) => mLooper.Remove(this, (t, m) => t != null && t.Equals(action));
        public void RemoveCallbacks(Java.Lang.IRunnable r) => mLooper.Remove(this, (t, m) => ReferenceEquals(t, r));
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => mLooper.Remove(this, (t, m) => token == null || (m != null && ReferenceEquals(m.Obj, token)));
        public void RemoveMessages(int what) => mLooper.Remove(this, (t, m) => m != null && m.What == what);
        public bool HasMessages(int what) => mLooper.Has(this, (t, m) => m != null && m.What == what);

        public Message ObtainMessage() => Message.Obtain(this, 0);
        public Message ObtainMessage(int what) => Message.Obtain(this, what);
        public Message ObtainMessage(int what, Java.Lang.Object obj) => Message.Obtain(this, what, obj);
        public Message ObtainMessage(int what, int arg1, int arg2) => Message.Obtain(this, what, arg1, arg2);

        public bool SendMessage(Message msg) => SendMessageDelayed(msg, 0);
        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            msg.Target = this;
            mLooper.Enqueue(null, delayMillis, null, this, msg);
            return true;
        }
        public bool SendEmptyMessage(int what) => SendMessage(ObtainMessage(what));
        public bool SendEmptyMessageDelayed(int what, long delayMillis) => SendMessageDelayed(ObtainMessage(what), delayMillis);
    }

    public static class SystemClock
    {
        static readonly System.Diagnostics.Stopwatch sBoot = System.Diagnostics.Stopwatch.StartNew();
        /// <summary>
        /// Both clocks read TickCount64 here; Android's UptimeMillis stops during deep sleep while
        /// ElapsedRealtime keeps counting.
        /// </summary>
        public static long UptimeMillis() => System.Environment.TickCount64;
        public static long ElapsedRealtime() => System.Environment.TickCount64;
        /// <summary>
        /// Gives wall-clock time since this class was first used, not the thread's CPU time as on
        /// Android.
        /// </summary>
        public static long CurrentThreadTimeMillis() => sBoot.ElapsedMilliseconds;
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }

    [Register("android/os/CountDownTimer", DoNotGenerateAcw = true)]
    public abstract class CountDownTimer : Java.Lang.Object
    {
        readonly long mMillisInFuture;
        readonly long mCountdownInterval;
        long mStopTimeInFuture;
        bool mCancelled;
        Handler mHandler;
        int mGeneration;

        protected CountDownTimer(long millisInFuture, long countDownInterval)
        {
            mMillisInFuture = millisInFuture;
            mCountdownInterval = countDownInterval;
        }
        protected CountDownTimer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnTick(long millisUntilFinished);
        public abstract void OnFinish();

        public CountDownTimer Start()
        {
            lock (this)
            {
                mCancelled = false;
                if (mMillisInFuture <= 0)
                {
                    // Posted to the looper here; Android calls OnFinish directly inside Start when
                    // no time remains.
                    Post(OnFinish);
                    return this;
                }
                mStopTimeInFuture = SystemClock.ElapsedRealtime() + mMillisInFuture;
                var gen = ++mGeneration;
                Schedule(gen, 0);
                return this;
            }
        }

        void Post(Action a) => (mHandler ??= new Handler(Looper.MyLooper() ?? Looper.MainLooper)).Post(a);

        void Schedule(int gen, long delay)
        {
            (mHandler ??= new Handler(Looper.MyLooper() ?? Looper.MainLooper)).PostDelayed(() => Step(gen), delay);
        }

        void Step(int gen)
        {
            lock (this)
            {
                if (mCancelled || gen != mGeneration)
                    return;
            }
            var left = mStopTimeInFuture - SystemClock.ElapsedRealtime();
            if (left <= 0)
            {
                OnFinish();
                return;
            }
            var start = SystemClock.ElapsedRealtime();
            OnTick(left);
            var took = SystemClock.ElapsedRealtime() - start;
            long delay;
            if (left < mCountdownInterval)
                delay = Math.Max(0, left - took);
            else
            {
                delay = mCountdownInterval - took;
                while (delay < 0) delay += mCountdownInterval;
            }
            Schedule(gen, delay);
        }

        public void Cancel()
        {
            lock (this)
            {
                mCancelled = true;
                mGeneration++;
            }
        }
    }
}
