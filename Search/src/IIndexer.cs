/*
 * Declares a minimal int-indexed collection with a count and get-only access.
 */
using System.Runtime.CompilerServices;

namespace Search
{
  public interface IIndexer<T>
  {
    int Count { get; }
    T this[int indx] { get; }
  }
}
