/*
 * Base for runnable tasks that log start and end with a shared running-task count.
 */
using System;
using java.util.concurrent.atomic;

public abstract class CQTask : java.lang.Object
    , java.lang.Runnable {

    public static AtomicInteger concurrentTasks = new AtomicInteger(0);
    private String taskName;

    public CQTask(String taskName) {
        this.taskName = taskName;
    }
	
    public static AtomicInteger getConcurrentTasks() {
        return concurrentTasks;
    }

    public virtual void PostRun() {
        // Logs the count before decrementing: a lone task logs 1 at START and at End.
        CQConnectorUtil.WriteStringToLog("End " + taskName + ": NUMBER OF CONCURRENT TASKS: "
            + getConcurrentTasks().getAndDecrement());
    }

    /// <summary>
    /// run does not call this; call it first, or PostRun drives the count below zero.
    /// </summary>
    public virtual void Prerun() {
        CQConnectorUtil.WriteStringToLog("START " + taskName + ": NUMBER OF CONCURRENT TASKS: "
            + getConcurrentTasks().incrementAndGet());
    }

    public virtual void run() {
        try {
            RunInternal();
        } catch (System.Exception e) {
			// Mapped exceptions are logged and swallowed so PostRun runs; unmapped ones rethrow
			// and skip it.
			java.lang.Exception z = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (z == null) {
				throw;
			}
			CQConnectorUtil.WriteStackToLog(z, "!!! Task Failed !!! Task name is: " + taskName);
        }
        PostRun();
    }

    public abstract void RunInternal();
}
