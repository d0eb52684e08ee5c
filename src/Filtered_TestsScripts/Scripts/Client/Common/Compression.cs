using System;
using System.Threading;

/// <summary>
/// Compression/Decompression API. Compresses or Decompressed a given buffer.
/// </summary>
public class Compression
{
    /// Thread that runs all the compression/decompression ops.
    private static Thread m_workerThread = null;

    /// True if thread is busy
    private static bool m_threadBusy = false;

    /// Semaphore for thread access
    private static Semaphore m_workSemaphore = new Semaphore( 0, 1 );

    /// Input buffer
    private static byte[] m_inBuffer = null;

    /// Output buffer
    private static byte[] m_outBuffer = null;

    /// If operation failed, this is true
    private static bool m_error = false;

    /// Size of the de/compressed buffer
    private static int m_dataSize = 0;

    /// If operation failed, this is the error number
    private static int m_errorNum = 0;

    /// If true, thread is killed;
    private static bool m_killThread = false;

    /// When the worker thread is busy
    public class ThreadBusyException : Exception
    {
        public ThreadBusyException() : base("Worker thread is busy! Check GetIsBusy before trying to start compression") {}
    };

    /// When the current platform has no implementation
    public class NoPlatformImplementationException : Exception
    {
        public NoPlatformImplementationException() : base("No implementation for the current platform!") {}
    };

    /// <summary>
    /// The worker thread starts the first time the class is used. It runs until Dbg.OnEditorQuit
    /// stops it and joins it.
    /// </summary>
    static Compression()
    {
    	m_workerThread = new Thread( ThreadBody );
        m_workerThread.Start();
        Dbg.OnEditorQuit += OnEditorQuit;
    }

    /// True if thread is busy
    public static bool GetIsBusy()
    {
        return m_threadBusy;
    }

    /// True if the operation resulted in an error
    public static bool GetIsError()
    {
        return m_error;
    }

    /// In an error, this contains the error code
    public static int GetErrorNum()
    {
        return m_errorNum;
    }

    /// Size of the compressed data
    public static int GetCompressedDataSize()
    {
        return m_dataSize;
    }
    
    public static bool GetSupportedOnPlatform()
    {
		return false;
    }

    /// <summary>
    /// Hands both buffers to the worker and returns at once. Poll GetIsBusy, then read GetIsError
    /// and GetErrorNum. Throws while a job is still running, and whenever GetSupportedOnPlatform is
    /// false.
    /// </summary>
    public static void Compress( byte[] inBuffer, byte[] outBuffer )
    {
        if ( m_threadBusy )
        {
            throw new ThreadBusyException();
        }
        if ( !GetSupportedOnPlatform() )
        {
            throw new NoPlatformImplementationException();
        }
        // Busy is set before the release, so a second call in between is rejected. The semaphore
        // has a maximum count of one.
        m_threadBusy = true;
        m_inBuffer = inBuffer;
        m_outBuffer = outBuffer;

        m_workSemaphore.Release();
    }


    private static void ThreadBody()
    {
        while ( !m_killThread )
        {
            // Blocks until Compress or OnEditorQuit releases the semaphore.
            m_workSemaphore.WaitOne();

            // A release from OnEditorQuit wakes the loop only so that it can exit.
            if ( m_killThread )
            {
                return;
            }

            try
            {
                m_error = true;
                m_errorNum = -765;
            }
            catch
            {
                m_error = true;
                m_errorNum = -766;
            }
            finally
            {
                // Cleared in finally, so a job that throws still stops reporting busy.
                m_threadBusy = false;
            }
        }
    }

    /// <summary>
    /// Stop the thread and dont allow any requests
    /// </summary>
    private static void OnEditorQuit()
    {
        m_killThread = true;

        // A busy worker sees the kill flag at the top of its loop after the current job and exits.
        // Only an idle worker needs waking.
        if ( !m_threadBusy )
        {
            m_workSemaphore.Release();
        }

        // Blocks the caller until the worker has returned.
        m_workerThread.Join();
    }
}
