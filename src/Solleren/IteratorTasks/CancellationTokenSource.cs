/*
 * A source holds a one-way cancel flag, and every token made from it reads that flag live, so
 * cancelling later reaches tokens handed out earlier. A default token has no source and never
 * reports cancellation.
 */
using System;

namespace Solleren.IteratorTasks
{
	/// <summary>
	/// Cancels the tasks that watch its Token.
	/// </summary>
	public class CancellationTokenSource
	{
		public bool IsCancellationRequested { get; private set; }

		public CancellationToken Token
		{
			get { return new CancellationToken(this); }
		}

		public void Cancel()
		{
			IsCancellationRequested = true;
		}
	}

	public struct CancellationToken
	{
		readonly CancellationTokenSource source;

		public CancellationToken(CancellationTokenSource source)
		{
			this.source = source;
		}

		public bool IsCancellationRequested
		{
			get { return source != null && source.IsCancellationRequested; }
		}

		/// <summary>Throws OperationCanceledException once its source is cancelled.</summary>
		public void ThrowIfCancellationRequested()
		{
			if (IsCancellationRequested)
			{
				// Task.Finish treats this exception type as cancellation rather than a fault.
				throw new OperationCanceledException();
			}
		}
	}
}
