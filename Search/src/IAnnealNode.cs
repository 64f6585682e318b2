/*
 * Declares the node contract and min/max direction used for annealing.
 */
using System;

namespace Search
{
  public delegate bool DFilterOut<T>(T node, ulong depth, Comparison<T> sorter);

  /// <summary>
  /// T must be a cloneable class that implements this interface itself.
  /// </summary>
  public interface IAnnealNode<T,S> where T : class, ICloneable, IAnnealNode<T,S>
  {
    T nextNode(S graph);
    void undo();
    double score { get; }
  }
  public enum ANNEAL_TYPE
  {
    MIN,
    MAX
  }
}
