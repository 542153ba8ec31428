using System;

namespace Solleren.IteratorTasks
{
  /**
   * Provides a handler for progress reporting. 
   */
  public interface IProgress<T>
  {
    /// <summary>
    /// Receives each progress value of type T that the reporting side passes.
    /// </summary>
    void Report(T value);
  }
}
