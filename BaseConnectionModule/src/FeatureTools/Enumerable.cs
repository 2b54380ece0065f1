/*
 * Runs a low-priority background thread that, while the thread that built an instance is alive,
 * now and then reorders the shared ProcessControl.Schema array of functions and records where each
 * function has moved. Each constructor call stores the worker, owner thread and wake event in
 * static fields, so the latest instance replaces them for the whole class. The worker keeps its
 * map from original position to current slot in its own thread-local named slot, and copies that
 * map into ProcessControl.StateInfo whenever StateInfo[0] is -1. Schema and StateInfo are touched
 * only while the StateInfo array is locked. GetEnumerator wakes the worker through the event and
 * reports its thread id.
 */
using System;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;

namespace FeatureTools {
    /// <summary>
    /// Класс предназначен для работы с лицензионными функциями
    /// </summary>
    public partial class Enumerable {
        /// <summary>
        /// Worker started by the most recent constructor call; null until an instance exists.
        /// </summary>
        private static Thread workerThread;
        /// <summary>
        /// Thread that ran the constructor; the worker keeps looping only while this thread is
        /// alive.
        /// </summary>
        private static Thread ownerThread;
        /// <summary>
        /// Created signaled, so the worker's first wait returns at once; GetEnumerator sets it to
        /// cut the worker's 10 ms wait short.
        /// </summary>
        private static AutoResetEvent wakeEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ThreadState MaskInactiveState(ThreadState a) {
            // Keeps only the flags for a thread that has not started or is ending, so a running or
            // waiting thread gives zero and any nonzero result marks the worker as unusable.
            return a & (ThreadState.Unstarted | ThreadState.Stopped | ThreadState.AbortRequested | ThreadState.Aborted);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Enumerable() {
            InitializeRuntime();
            ownerThread = null;
            workerThread = null;
        }

        /// <summary>
        /// Конструктор создаёт и запускает поток рабочей задачи
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Enumerable() {
            InitializeRuntime();
            // Every instance replaces the shared event and threads; an earlier worker is not
            // stopped and from then on reads these new fields.
            wakeEvent = new AutoResetEvent(true);
            // RunWorker takes an object, so this is a ParameterizedThreadStart, and the
            // argument-less Start below passes null.
            workerThread = new Thread(RunWorker);
            ownerThread = (Thread)GetCurrentThread();
            workerThread.Priority = ThreadPriority.Lowest;
            SetThreadPriority(ownerThread, ThreadPriority.Highest);
            StartThread(workerThread);
        }

        /// <summary>
        /// Метод состояния использования потока рабочей задачи
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetEnumerator() {
            // Null means no instance has been constructed yet.
            if (workerThread == null) {
                return null;
            }

            // An unstarted, stopped or aborting worker gives null instead of an id.
            if ((int)GetInactiveState(GetThreadState(workerThread)) != 0) {
                return null;
            }

            if (wakeEvent != null) {
                SetEvent(wakeEvent);
            }

            // Returns the worker's managed thread id as a boxed int.
            return GetThreadId(workerThread);
        }

        /// <summary>
        /// Рабочая функция потока
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunWorker(object localDataStore) {
            // A true result ends the worker before it touches any shared state.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(668)) {
                return;
            }

            // The converted string is discarded.
            ToText(GetThreadId(workerThread));
            // Named slots are looked up by string, but the data stored through them belongs to the
            // calling thread, so only the worker sees the map kept here.
            LocalDataStoreSlot localDataSlot = (LocalDataStoreSlot)GetNamedSlot(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(44108));

            int count = 0;
            bool lockTaken = false;
            int[] countLock = null;
            try {
                // countLock holds the exact array that was locked, which is what the finally block
                // releases.
                Monitor.Enter(countLock = ProcessControl.StateInfo, ref lockTaken);
                if (GetSchema() != null) {
                    count = ((Array)GetSchema()).Length;
                }
            } finally {
                if (lockTaken) ExitMonitor(countLock);
            }

            // Identity map to start: the function at original position p sits in slot p, e.g.
            // [0,1,2] for three functions; with a null Schema, count stays 0 and the map is empty.
            int[] iSize = new int[count];
            for (int i = 0; i < count; i++) {
                iSize[i] = i;
            }
            SetSlotData(localDataSlot, iSize);

            // The loop ends once the owner thread has died or ownerThread is null.
            while (ownerThread != null && IsThreadAlive(ownerThread)) {
                //Блокирование статической структуры признаков
                bool lockTaken1 = false;
                int[] syncLock = null;
                try {
                    // syncLock keeps the locked object, because StateInfo may be replaced below
                    // and Monitor.Exit must receive the same reference.
                    Monitor.Enter(syncLock = ProcessControl.StateInfo, ref lockTaken1);
                    // The worker itself only ever writes -2 to -14 into this element, never -1.
                    if (ProcessControl.StateInfo[0] == -1) {
                        iSize = (int[])GetSlotData(localDataSlot);
                        if (iSize != null) {
                            // Publishes a copy, so later shuffles that change the worker's map
                            // leave StateInfo as it is.
                            ProcessControl.StateInfo = (int[])CloneArray(iSize);
                        }
                    }
                } finally {
                    if (lockTaken1) ExitMonitor(syncLock);
                }

                // Waits at most 10 ms, returning early when GetEnumerator sets the event.
                WaitEvent(wakeEvent, 10, true);
                Random rand = new Random((int)GetNow().Ticks);
                // Next(10) yields 0 to 9, so only a 9 falls through: about one pass in ten goes on
                // to shuffle.
                if (NextRandom(rand, 10) <= 8) {
                    continue;
                }

                bool lockTaken2 = false;
                int[] shuffleLock = null;
                try {
                    Monitor.Enter(shuffleLock = ProcessControl.StateInfo, ref lockTaken2);
                    // Next(2, 15) yields 2 to 14, so the first element becomes -2 to -14.
                    ProcessControl.StateInfo[0] = NextRandomInRange(rand, 2, 15) * -1;

                    if (GetSchema() != null) {
                        // Map left by the last shuffle, or the identity map before the first one.
                        iSize = (int[])GetSlotData(localDataSlot);
                        ProcessControl.pf[] oneFuncList = new ProcessControl.pf[ProcessControl.Schema.Length];
                        int[] iCounters = new int[((Array)GetSchema()).Length];
                        Random rand2 = new Random((int)GetNow().Ticks);
                        int remaining = ((Array)GetSchema()).Length;
                        int index = 0;
                        ProcessControl.pf[] schema = (ProcessControl.pf[])GetSchema();

                        for (int fIndex = 0; fIndex < schema.Length; fIndex++, index++) {
                            ProcessControl.pf func = schema[fIndex];

                            int position = 0;
                            // Finds the original position whose function currently sits in this
                            // slot.
                            while (position < oneFuncList.Length && iSize[position] != index) {
                                position++;
                            }

                            // skip lies in 0 to remaining-1, and remaining counts the empty slots
                            // left, so each function lands in a distinct empty slot and the result
                            // is a permutation.
                            int skip = NextRandom(rand2, remaining--);
                            for (int slot = 0; slot < oneFuncList.Length; slot++) {
                                // Takes the empty slot numbered skip among those still empty.
                                // Example, three functions, map [0,1,2], skips 2, 0, 0: f0 goes to
                                // slot 2, f1 to slot 0, f2 to slot 1, giving schema [f1,f2,f0] and
                                // map [2,0,1].
                                if (oneFuncList[slot] == null && --skip < 0) {
                                    oneFuncList[slot] = func;
                                    iCounters[position] = slot;
                                    break;
                                }
                            }
                        }

                        // The reordered array replaces Schema while the lock is still held.
                        SetSchema(oneFuncList);
                        // The new map becomes the base for the next shuffle and is what a -1
                        // request publishes.
                        SetSlotData(localDataSlot, iCounters);
                    }
                } finally {
                    if (lockTaken2) ExitMonitor(shuffleLock);
                }
            }

            // Reached only after the owner thread is gone.
            FreeNamedSlot(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(44136));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread() {
            return Thread.CurrentThread;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadPriority(object a, ThreadPriority b) {
            ((Thread)a).Priority = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object a) {
            ((Thread)a).Start();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ThreadState GetThreadState(object a) {
            return ((Thread)a).ThreadState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ThreadState GetInactiveState(ThreadState a) {
            return MaskInactiveState(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetEvent(object a) {
            return ((EventWaitHandle)a).Set();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetThreadId(object a) {
            return ((Thread)a).ManagedThreadId;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToText(int a) {
            return Convert.ToString(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNamedSlot(object a) {
            return Thread.GetNamedDataSlot((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSchema() {
            return ProcessControl.Schema;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitMonitor(object a) {
            Monitor.Exit(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSlotData(object slot, object a) {
            Thread.SetData((LocalDataStoreSlot)slot, a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSlotData(object a) {
            // Thread.GetData yields null when nothing has been stored in the slot on this thread.
            return Thread.GetData((LocalDataStoreSlot)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneArray(object a) {
            return ((Array)a).Clone();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WaitEvent(object a, int b, bool c) {
            // Second argument is the timeout in milliseconds; returns false when it runs out
            // before the event is set.
            return ((WaitHandle)a).WaitOne(b, c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow() {
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int NextRandom(object a, int b) {
            // Upper bound is exclusive: the result lies in 0 to b-1.
            return ((Random)a).Next(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int NextRandomInRange(object a, int b, int c) {
            // b is inclusive and c exclusive.
            return ((Random)a).Next(b, c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSchema(object a) {
            ProcessControl.Schema = (ProcessControl.pf[])a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsThreadAlive(object a) {
            return ((Thread)a).IsAlive;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeNamedSlot(object a) {
            Thread.FreeNamedDataSlot((string)a);
        }
    }
}
