using System;
using System.Collections.Generic;

using IKVM.Attributes;

/// <summary>
/// A wrapper class around the default Executors framework.<br/>
/// This class provides handling for a task completion status.<br/>
/// The code for managing the task status is kept in a separate class, 
/// which is initialised upon class initialisation.
/// </summary>
[Implements(new String[] { "java.util.concurrent.ExecutorService" })]
public class CQExecutorService : java.lang.Object
    , java.util.concurrent.ExecutorService
    , java.util.concurrent.Executor {

    private java.util.concurrent.ExecutorService target;
    private static CQErrorHandling taskStatus;

    static CQExecutorService() {
        taskStatus = new CQErrorHandling();
    }

    public CQExecutorService()
    {
        InitTaskStatus();
    }

    /// <summary>
    /// Returns the missing files as a string
    /// </summary>
    /// <returns>comma seperated list of missing files</returns>
    public virtual String GetMissingFileList() {
        return taskStatus.GetStringListAsString();
    }

    /// <summary>
    /// Returns the completion status of the CQExecutorService
    /// </summary>
    /// <returns>true if all the tasks have been completed successfully, false otherwise</returns>
    public virtual bool GetTaskStatus() {
        return taskStatus.GetStatus();
    }

    public virtual void execute(java.lang.Runnable command) {
        target.execute(command);
    }

    /// <summary>
    /// Clears the error message string
    /// </summary>
    public virtual void ClearTaskMessage() {
        taskStatus.ClearErrorMessage();
    }

    /// <summary>
    /// Adds the message to the error message string
    /// </summary>
    /// <param name="message">the message to add to the error messages</param>
    public virtual void AddTaskMessage(String message) {
        taskStatus.AddErrorMessage(message);
    }

    public virtual void AddTaskMessage(String message, String nodeLocalPath) {
        taskStatus.AddErrorMessage(message, nodeLocalPath);
    }

    /// <summary>
    /// Returns the error message
    /// </summary>
    /// <returns>the error message as a string</returns>
    public virtual String GetTaskMessage() {
        return taskStatus.GetErrorMessage();
    }

    public virtual String GetTaskMessage(String nodeLocalPath) {
        return taskStatus.GetErrorMessage(nodeLocalPath);
    }

    /// <summary>
    /// Clears the missing files string
    /// </summary>
    public virtual void ClearMissingFileList() {
        taskStatus.ClearStringList();
    }

    /// <summary>
    /// Adds the file to the missing files string
    /// </summary>
    /// <param name="file">the file to add to missing files</param>
    public virtual void AddToMissingFileList(String file) {
        taskStatus.AddToStringList(file);
    }

    public virtual void AddToMissingFileList(String file, String nodeLocalPath) {
        taskStatus.AddToStringList(file, nodeLocalPath);
    }

    public virtual bool IsMissingFileListEmpty() {
        return taskStatus.IsStringListEmpty();
    }

    public virtual bool IsMissingFileListEmpty(String nodeLocalPath) {
        return taskStatus.IsStringListEmpty(nodeLocalPath);
    }

    public virtual String GetMissingFileList(String nodeLocalPath) {
        return taskStatus.GetStringListAsString(nodeLocalPath);
    }

    /// <summary>
    /// Returns the current error count
    /// </summary>
    /// <returns>an int representing the current value of the count variable</returns>
    public virtual int GetInternalError() {
        return taskStatus.GetCount();
    }

    public virtual int GetInternalError(String nodeLocalPath) {
        return taskStatus.GetCount(nodeLocalPath);
    }

    /// <summary>
    /// Increments the error count by 1
    /// </summary>
    public virtual void InternalError() {
        taskStatus.IncrementCount();
    }

    public virtual void InternalError(String nodeLocalPath) {
        taskStatus.IncrementCount(nodeLocalPath);
    }

    /// <summary>
    /// Sets the value of the error count
    /// </summary>
    /// <param name="value">The value to set the count to</param>
    public virtual void SetInternalError(int value) {
        taskStatus.SetCount(value);
    }

    /// <summary>
    /// Clears the count map.
    /// </summary>
    public virtual void ClearCountMap() {
        taskStatus.ClearCountMap();
    }

    public virtual void initCQExecutor() {
        target = java.util.concurrent.Executors.newFixedThreadPool(CQConnectorInterface.MYTHREADS);
    }

    public virtual void shutdown() {
        target.shutdown();
    }

    public virtual bool awaitTermination(long timeout, java.util.concurrent.TimeUnit unit) {
        return target.awaitTermination(timeout, unit);
    }

    public virtual bool isTerminated() {
        return target.isTerminated();
    }

    /// <summary>
    /// Sets the task status to the provided boolean value.
    /// </summary>
    /// <param name="status">true or false</param>
    public virtual void SetTaskStatus(bool status) {
        taskStatus.SetStatus(status);		
    }

    /// <summary>
    /// Initialises the task status
    /// </summary>
    public virtual void InitTaskStatus() {
        taskStatus.Initialize();
    }

    public virtual java.util.List invokeAll(java.util.Collection tasks) {
        return target.invokeAll(tasks);
    }

    public virtual java.util.List invokeAll(java.util.Collection tasks, long timeout, java.util.concurrent.TimeUnit unit) {
        return target.invokeAll(tasks, timeout, unit);
    }

    public virtual System.Object invokeAny(java.util.Collection tasks) {
        return target.invokeAny(tasks);
    }

    public virtual System.Object invokeAny(java.util.Collection tasks, long timeout, java.util.concurrent.TimeUnit unit) {
        return target.invokeAny(tasks, timeout, unit);
    }

    public virtual bool isShutdown() {
        return target.isShutdown();
    }

    public virtual java.util.List shutdownNow() {
        return target.shutdownNow();
    }

    public virtual java.util.concurrent.Future submit(java.util.concurrent.Callable task) {
        return target.submit(task);
    }

    public virtual java.util.concurrent.Future submit(java.lang.Runnable task) {
        return target.submit(task);
    }

    public virtual java.util.concurrent.Future submit(java.lang.Runnable task, System.Object result) {
        return target.submit(task, result);
    }
}
