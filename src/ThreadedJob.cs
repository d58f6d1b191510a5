/*
 * Runs ThreadFunction on a worker thread. Start begins the work, and Update, polled from the main
 * thread, returns true once the work is done, after calling OnFinished there.
 */
using System.Threading;

public class ThreadedJob
{
    private bool isDone;
    private object handle = new object();

    public virtual void Start()
    {
        Thread thread = new Thread(run);
        thread.Start();
    }

    protected virtual void ThreadFunction()
    {
    }

    protected virtual void OnFinished()
    {
    }

    public virtual bool Update()
    {
        lock (handle)
        {
            if (!isDone)
            {
                return false;
            }
        }
        OnFinished();
        return true;
    }

    private void run()
    {
        ThreadFunction();
        lock (handle)
        {
            isDone = true;
        }
    }
}
