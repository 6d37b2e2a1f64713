// Stand-in for java.util.concurrent (+ .atomic) of IKVM's Java class library: ConcurrentHashMap over ConcurrentDictionary,
// a fixed thread pool (workers started on demand, FIFO queue, shutdown drains), atomics over Interlocked.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using java.util;

namespace java.util.concurrent
{
	// As Java: no null keys or values.
	public class ConcurrentHashMap : AbstractMap
	{
		public ConcurrentHashMap() : base(new ConcurrentDictionary<object, object>()) { }

		internal override object Key(object key) => key ?? throw new java.lang.NullPointerException();

		public override object put(object key, object value) => base.put(key, value ?? throw new java.lang.NullPointerException());

		public virtual object putIfAbsent(object key, object value)
		{
			var dict = (ConcurrentDictionary<object, object>)map;
			object k = Key(key);
			object v = value ?? throw new java.lang.NullPointerException();
			return dict.TryAdd(k, v) ? null : dict[k];
		}

		public override object remove(object key) => ((ConcurrentDictionary<object, object>)map).TryRemove(Key(key), out object old) ? old : null;
	}

	public class RejectedExecutionException : java.lang.RuntimeException
	{
		public RejectedExecutionException(string message) : base(message) { }
	}

	public class ExecutionException : java.lang.Exception
	{
		public ExecutionException(System.Exception cause) : base(cause.Message, cause) { }
	}

	public interface Callable
	{
		object call();
	}

	public interface Future
	{
		object get();
	}

	public interface Executor
	{
		void execute(java.lang.Runnable command);
	}

	public interface ExecutorService : Executor
	{
		void shutdown();
		List shutdownNow();
		bool isShutdown();
		bool isTerminated();
		bool awaitTermination(long timeout, TimeUnit unit);
		Future submit(Callable task);
		Future submit(java.lang.Runnable task);
		Future submit(java.lang.Runnable task, object result);
		List invokeAll(Collection tasks);
		List invokeAll(Collection tasks, long timeout, TimeUnit unit);
		object invokeAny(Collection tasks);
		object invokeAny(Collection tasks, long timeout, TimeUnit unit);
	}

	public sealed class TimeUnit
	{
		public static readonly TimeUnit MILLISECONDS = new TimeUnit(1);
		public static readonly TimeUnit SECONDS = new TimeUnit(1000);
		public static readonly TimeUnit MINUTES = new TimeUnit(60000);
		public static readonly TimeUnit HOURS = new TimeUnit(3600000);
		public static readonly TimeUnit DAYS = new TimeUnit(86400000);
		private readonly long ms;

		private TimeUnit(long ms) { this.ms = ms; }

		public long toMillis(long duration) => duration > long.MaxValue / ms ? long.MaxValue : duration * ms;
	}

	public static class Executors
	{
		/// <summary>
		/// No check on the count: a count below one makes Java throw IllegalArgumentException, but
		/// here a pool of size 0 queues every task and never starts a worker to run it.
		/// </summary>
		public static ExecutorService newFixedThreadPool(int threads) => new FixedThreadPool(threads);
	}

	internal sealed class FutureTask : java.lang.Runnable, Future
	{
		private readonly Callable callable;
		private readonly java.lang.Runnable runnable;
		private readonly object result;
		private readonly ManualResetEventSlim done = new ManualResetEventSlim();
		private object value;
		private System.Exception failure;

		internal FutureTask(Callable callable) { this.callable = callable; }

		internal FutureTask(java.lang.Runnable runnable, object result)
		{
			this.runnable = runnable;
			this.result = result;
		}

		public void run()
		{
			try
			{
				if (callable != null) value = callable.call();
				else
				{
					runnable.run();
					value = result;
				}
			}
			catch (System.Exception e)
			{
				failure = e;
			}
			done.Set();
		}

		public object get()
		{
			done.Wait();
			if (failure != null) throw new ExecutionException(failure);
			return value;
		}
	}

	internal sealed class FixedThreadPool : ExecutorService
	{
		private readonly int size;
		private readonly BlockingCollection<java.lang.Runnable> queue = new BlockingCollection<java.lang.Runnable>();
		private readonly List<Thread> workers = new List<Thread>();

		internal FixedThreadPool(int size) { this.size = size; }

		public void execute(java.lang.Runnable command)
		{
			if (command == null) throw new java.lang.NullPointerException();
			lock (workers)
			{
				if (queue.IsAddingCompleted) throw new RejectedExecutionException("executor is shut down");
				queue.Add(command);
				if (workers.Count < size)
				{
					// Workers are background threads, so they do not keep the process alive, while
					// the threads of Java's default pool are non-daemon.
					var t = new Thread(Work) { IsBackground = true };
					workers.Add(t);
					t.Start();
				}
			}
		}

		// As Java's pool: a new worker per task until the pool is full. A task that throws does not end its worker.
		private void Work()
		{
			while (true)
			{
				if (!queue.TryTake(out java.lang.Runnable task, Timeout.Infinite)) return;
				try
				{
					task.run();
				}
				catch (System.Exception)
				{
				}
			}
		}

		public void shutdown()
		{
			lock (workers) queue.CompleteAdding();
		}

		public List shutdownNow()
		{
			shutdown();
			var left = new ArrayList();
			while (queue.TryTake(out java.lang.Runnable task)) left.add(task);
			return left;
		}

		public bool isShutdown() => queue.IsAddingCompleted;

		public bool isTerminated()
		{
			lock (workers) return queue.IsCompleted && workers.All(w => !w.IsAlive);
		}

		public bool awaitTermination(long timeout, TimeUnit unit)
		{
			long end = System.Environment.TickCount + System.Math.Min(unit.toMillis(timeout), int.MaxValue);
			Thread[] all;
			lock (workers) all = workers.ToArray();
			foreach (Thread w in all)
			{
				long left = end - System.Environment.TickCount;
				if (left <= 0 || !w.Join((int)System.Math.Min(left, int.MaxValue))) return isTerminated();
			}
			return isTerminated();
		}

		public Future submit(Callable task) => Submit(new FutureTask(task));

		public Future submit(java.lang.Runnable task) => Submit(new FutureTask(task, null));

		public Future submit(java.lang.Runnable task, object result) => Submit(new FutureTask(task, result));

		private Future Submit(FutureTask f)
		{
			execute(f);
			return f;
		}

		public List invokeAll(Collection tasks)
		{
			var futures = new ArrayList();
			for (Iterator it = tasks.iterator(); it.hasNext();) futures.add(submit((Callable)it.next()));
			for (Iterator it = futures.iterator(); it.hasNext();)
			{
				try
				{
					((Future)it.next()).get();
				}
				catch (ExecutionException)
				{
				}
			}
			return futures;
		}

		/// <summary>
		/// The timeout is ignored, so this waits for every task, where Java cancels the tasks left
		/// unfinished when time runs out.
		/// </summary>
		public List invokeAll(Collection tasks, long timeout, TimeUnit unit) => invokeAll(tasks);

		public object invokeAny(Collection tasks)
		{
			ExecutionException last = null;
			for (Iterator it = invokeAll(tasks).iterator(); it.hasNext();)
			{
				try
				{
					return ((Future)it.next()).get();
				}
				catch (ExecutionException e)
				{
					last = e;
				}
			}
			// With no tasks this throws ExecutionException wrapping IllegalArgumentException,
			// where Java throws IllegalArgumentException itself; Java also returns the first task
			// to succeed and cancels the rest, while this runs all of them first.
			throw last ?? new ExecutionException(new java.lang.IllegalArgumentException("no tasks"));
		}

		public object invokeAny(Collection tasks, long timeout, TimeUnit unit) => invokeAny(tasks);
	}
}

namespace java.util.concurrent.atomic
{
	public class AtomicInteger
	{
		private int value;

		public AtomicInteger(int value) { this.value = value; }

		public int get() => Volatile.Read(ref value);

		public int incrementAndGet() => Interlocked.Increment(ref value);

		public int getAndDecrement() => Interlocked.Decrement(ref value) + 1;
	}

	public class AtomicBoolean
	{
		private int value;

		public AtomicBoolean(bool value) { this.value = value ? 1 : 0; }

		public bool get() => Volatile.Read(ref value) != 0;

		public void set(bool value) => Volatile.Write(ref this.value, value ? 1 : 0);
	}
}
