/*
 * Scheduler contract that starts iterator tasks, lists the running ones, and can suspend, resume,
 * and shut down with an action to run afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.Models
{
	public interface ITaskScheduler
	{
		object StartTask(Solleren.IteratorTasks.Task task);
		IEnumerable<Solleren.IteratorTasks.Task> RunningTasks { get; }
		void Shutdown(Action whenAll);
		bool IsShuttingDown { get; }
		void Suspend();
		void Resume();
		bool IsSuspend { get; }
	}
}
