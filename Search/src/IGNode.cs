/*
 * Declares a tree-node contract: first child, next sibling, settable parent, number and score.
 */
using System.Runtime.CompilerServices;

namespace Search
{
   /// <summary>
   /// The self-referencing constraint makes navigation return the concrete node type.
   /// </summary>
   public interface IGNode<T> where T : IGNode<T>
   {
      T firstChild();
      T nextSibling();
      T parent {
         get; set;
      }
      ulong nodeNumber {
         get;
      }
      double score {
         get;
      }
   }
}
