using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.IteratorTasks
{
	/// <summary>
	/// A piece of work that runs as an engine coroutine: it succeeds, faults with the exception its
	/// routine throws, or is cancelled. Nothing runs until its Run routine is started (WebAPI.StartTask
	/// does that). OnComplete callbacks run once it ends, whether it succeeded or not; IsCompleted
	/// tells which.
	/// </summary>
	public class Task
	{
		readonly List<Action> onCompletes = new List<Action>();
		bool started;

		public TaskStatus Status { get; protected set; }

		/// <summary>The exception that faulted the task, else null.</summary>
		public Exception Error { get; protected set; }

		public CancellationTokenSource Cancellation { get; set; }

		/// <summary>True when the task ran to completion (success).</summary>
		public bool IsCompleted
		{
			get { return Status == TaskStatus.RanToCompletion; }
		}

		/// <summary>True once the task has ended in any way.</summary>
		public bool IsDone
		{
			get { return Status == TaskStatus.RanToCompletion || Status == TaskStatus.Faulted || Status == TaskStatus.Canceled; }
		}

		/// <summary>The task's own work; a task made only to chain others has none.</summary>
		protected virtual IEnumerator Body()
		{
			yield break;
		}

		/// <summary>Runs the task once: steps its work, records how it ended, then runs the callbacks.</summary>
		public IEnumerator Run()
		{
			if (started)
			{
				while (!IsDone)
				{
					yield return null;
				}
				yield break;
			}
			started = true;
			Status = TaskStatus.Running;
			Stack<IEnumerator> stack = new Stack<IEnumerator>();
			stack.Push(Body());
			while (stack.Count > 0)
			{
				object current;
				try
				{
					if (!stack.Peek().MoveNext())
					{
						stack.Pop();
						continue;
					}
					current = stack.Peek().Current;
				}
				catch (Exception e)
				{
					Finish(e);
					yield break;
				}
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				yield return current;
			}
			Finish(null);
		}

		void Finish(Exception error)
		{
			Error = error;
			if (error == null)
			{
				Status = TaskStatus.RanToCompletion;
			}
			else if (error is OperationCanceledException)
			{
				Status = TaskStatus.Canceled;
			}
			else
			{
				Status = TaskStatus.Faulted;
			}
			foreach (Action callback in onCompletes.ToArray())
			{
				callback();
			}
		}

		protected void AddOnComplete(Action callback)
		{
			if (IsDone)
			{
				callback();
			}
			else
			{
				onCompletes.Add(callback);
			}
		}

		/// <summary>Adds a callback run when the task ends (success or not); returns this task.</summary>
		public Task OnComplete(Action<Task> callback)
		{
			AddOnComplete(() => callback(this));
			return this;
		}

		/// <summary>A task that runs this one, then (when this one succeeded) the task that next makes.</summary>
		public Task ContinueWithTask(Func<Task> next)
		{
			return new ChainedTask(this, next);
		}

		class ChainedTask : Task
		{
			readonly Task first;
			readonly Func<Task> next;

			public ChainedTask(Task first, Func<Task> next)
			{
				this.first = first;
				this.next = next;
			}

			protected override IEnumerator Body()
			{
				yield return first.Run();
				if (!first.IsCompleted)
				{
					throw first.Error ?? new OperationCanceledException();
				}
				Task second = next();
				yield return second.Run();
				if (!second.IsCompleted)
				{
					throw second.Error ?? new OperationCanceledException();
				}
			}
		}
	}

	/// <summary>
	/// A task with a result: its starter gets the callback that hands the result over and returns the
	/// routine that does the work.
	/// </summary>
	public class Task<T> : Task
	{
		readonly Func<Action<T>, IEnumerator> starter;
		T result;

		public Task(Func<Action<T>, IEnumerator> starter)
		{
			this.starter = starter;
		}

		/// <summary>The value handed over by the work; default until then.</summary>
		public T Result
		{
			get { return result; }
		}

		protected override IEnumerator Body()
		{
			return starter(value => result = value);
		}

		public Task<T> OnComplete(Action<Task<T>> callback)
		{
			AddOnComplete(() => callback(this));
			return this;
		}
	}
}
