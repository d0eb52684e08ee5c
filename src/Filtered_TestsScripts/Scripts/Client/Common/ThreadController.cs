using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Thread watcher.
/// Watches the processes the image download threads are using.
/// </summary>
public static class ThreadWatcher
{
    /// <summary>
    /// Watched thread data. Contains information regarding the
    /// running of a thread which can then be used for debugging
    /// and performance measuring.
    /// </summary>
    public class WatchedThread
    {
        /// <summary>
        /// Thread's tag (identifier).
        /// </summary>
        public string tag = string.Empty;

        /// <summary>
        /// How many times this thread has run.
        /// </summary>
        public int count = 0;

        /// <summary>
        /// Whether this thread is running or not.
        /// </summary>
        public bool running = true;
    }

    /// <summary>
    /// List of running threads we want to watch.
    /// </summary>
    private static List<WatchedThread> threads = new List<WatchedThread>();
    /// <summary>
    /// Returns the live list rather than a copy. Callers that add or remove entries change the
    /// watcher's own state, and new WatchedThread entries start as running.
    /// </summary>
    public static List<WatchedThread> Threads
    {
        get
        {
            return threads;
        }
    }

    /// <summary>
    /// Threads the update being run.
    /// </summary>
    /// <param name="zThreadTag">Z thread tag.</param>
    public static void ThreadUpdate(string zThreadTag)
    {
    }

    /// <summary>
    /// When a thread is terminated we set it's running state to false.
    /// </summary>
    /// <param name="zThreadTag">Z thread tag.</param>
    public static void ThreadTerminated(string zThreadTag)
    {
    }

    public static void ClearAll()
    {
    }

    public static void ClearCount()
    {
    }

    public static void ClearFinished()
    {
    }
}
