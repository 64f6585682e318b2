using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    /// <summary>
    /// Given a collect of list objects, produce all combinations of the objects, taking one object from
    /// each list.
    /// 
    /// totalElements will be product of size of all lists.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Cartesian<T> {
        List<List<T>> toCross;
        int[] vector;
        public int totalElements = 1;
        //---------------------------------------------
        public Cartesian(List<List<T>> list) {

            toCross = list;
            vector = new int[toCross.Count];
            // Product of the list sizes; any empty list makes it zero.
            foreach (var a in list) totalElements *= a.Count;
        }
        //-------------------------------------------------
        public IEnumerable<List<T>> cartesian() {
            reset();
            // Any empty list makes totalElements zero: there is nothing to yield.
            if (totalElements == 0) yield break;
            // Odometer walk: the last list changes fastest. Example: sizes 2 and 3 give
            // (0,0),(0,1),(0,2),(1,0)... six lists in all.
            for (; ; ) {
                yield return makeList();

                int L = toCross.Count - 1;
                // Indices at their maximum roll back to zero and carry to the list on the left.
                while (vector[L] == toCross[L].Count - 1) {

                    vector[L] = 0;
                    L--;
                    if (L < 0) break;
                }
                // Carry ran past the leftmost list, so every index pattern has been produced.
                if (L < 0) break;
                vector[L]++;
            }
        }
        //--------------------------------------
        // used to convert an array into a List, for use in depth combinations
        class ConvertList<X> : IIndexer<X> {
            List<X> aList;
            public ConvertList(List<X> aList) { this.aList = aList; }
            public int Count { get { return aList.Count; } }
            public X this[int indx] { get { return aList[indx]; } }
        }
        //--------------------------------------------
        List<T> makeList() {
            // Each call builds a new list, so yielded results stay valid after the next step.
            List<T> lst = new List<T>(toCross.Count);
            for (int i = 0; i < vector.Length; i++) {
                lst.Add(toCross[i][vector[i]]);
            }
            return lst;
        }
        //--------------------------------------------
        public void reset() {
            for (int i = 0; i < toCross.Count; i++) vector[i] = 0;

        }
    }
}
