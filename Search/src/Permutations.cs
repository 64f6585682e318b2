using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    /// <summary>
    /// Brief: Permute objects in a list.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Permutor<T> {
        // http://www.codecodex.com/wiki/Generate_permutations#C.23

        /// <summary>
        /// Brief: Provides all the sequential permutations for the objects of a list. 
        /// NOTE: This routine permutes the objects of the list passed into the method.
        /// The permutations are taken at current position of the referenced object in the list.
        /// If you need to maintain the same config that exists in the list, then make a copy of
        /// the list (so the references are the same).
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static IEnumerable<IList<T>> permute(IList<T> aList) {
            // Heap's algorithm: each step is a single swap; c[i] counts the swaps made at level i.
            int n = aList.Count;
            int[] c = new int[n];
            // The same list object is yielded every time and changed in place; copy it to keep a
            // permutation.
            yield return aList;
            int i = 0;
            while (i < n) {
                if (c[i] < i) {
                    T p;
                    // For even i always swap with slot 0; for odd i swap with slot c[i].
                    if (i % 2 == 0) {
                        p = aList[0];
                        aList[0] = aList[i];
                        aList[i] = p;
                    }
                    else {
                        int j = c[i];
                        p = aList[j];
                        aList[j] = aList[i];
                        aList[i] = p;
                    }
                    yield return aList;
                    c[i]++;
                    // After each swap the scan starts again at the lowest level.
                    i = 0;
                }
                else {
                    c[i] = 0;
                    i++;
                }
            }
        }
    }

    //-------------------------------------------------
    /// <summary>
    /// Brief: Computes permutations of items in a list.
    /// Approach:  init initializes to 0,1,2,3...,(n-1) where n = collect.Count.
    /// Let r be largest index with S[r] < S[r+1]. If no r found then last
    /// permutation was the last one.
    /// Let k be the largest index with a[k] > a[r]
    /// Swap S[k], S[r]
    /// reverse array from S[r+1] to the end
    /// 
    /// array set = {P1, P2, P3, ... Pn} where n = num in class object
    /// indx for i = 0 to n-1, ai in {0 .. (n-1)}  (in c-sharp language)
    /// </summary>
    public class Permute<T> {
        //----------------

        public List<T> collect;

        //--------------------
        public int[] sub;

        // momument counters
        public double totReturns;
        public double maxReturns = 1;  // used to check for correct number computed
        bool firstTime = true;

        //---------------------
        // Brief: Initializes that permutation generator. 
        public Permute(List<T> col) {
            collect = col;
            // formula to compute maximum number of combinations
            for (double i = 1; i <= col.Count; i++) maxReturns *= i;
            sub = new int[collect.Count];
            restart();
        }
        //--------------------------
        void checkTot() {
            if (totReturns > maxReturns) throw new System.ApplicationException("wrong number permutations calculated");
        }
        //--------------------
        /// <summary>
        /// Use to cut bad permutations from search branches.
        /// The value is placed in index location position and all items to the right of position will get
        /// a value of one greater than the prior index.
        /// </summary>
        /// <param name="position"></param>
        public void cut(int position) {
            // Nothing is right of the last position, so there is nothing to cut.
            if (position >= sub.Length - 1) return;
            //Sort cnt elements of a subarray beginning at index location.
            Array.Sort(sub, position + 1, sub.Length - position - 1);
            reverse(position + 1);
        }
        //-----------------------------------
        List<T> formCollection() {
            var theList = new List<T>(sub.Length);
            for (int i = 0; i < sub.Length; i++) {
                theList.Add(collect[sub[i]]);
            }
            return theList;
        }

        //------------------------------------------
        /// <summary>
        /// Brief: Compute next combination, if available. 
        ///  Let r be largest index with S[r] < S[r+1]. If no r found then last
        /// permutation was the last one.
        /// Let k be the largest index with a[k] > a[r]
        /// Swap S[k], S[r]
        /// reverse array from S[r+1] to the end
        /// 
        /// array set = {P1, P2, P3, ... Pn} where n = num in class object
        /// indx for i = 0 to n-1, ai in {0 .. (n-1)}  (in c-sharp language)
        /// </summary>
        /// <returns></returns>
        public List<T> next() {
            if (firstTime) {
                firstTime = false;
                totReturns++;
                return formCollection();
            }
            //r indexes s & sets limit to 1 - cnt. Let r be largest index with S[r] < S[r+1].
            int rIndx = -1;
            // Finds the rightmost rise; the part after it is descending and has no more orders.
            for (int i = sub.Length - 2; i >= 0; i--) {
                if (sub[i] < sub[i + 1]) {
                    rIndx = i;
                    break;
                }
            }

            // if no element greater than first element exists
            if (rIndx < 0) { // done computing subsets
                checkTot();
                return null;
            }

            //k is the index used on the swap to get next permutation. 
            // Let k be the largest index with a[k] > a[r]
            int swap = -1;
            // sub[rIndx+1] is larger than sub[rIndx], so a swap slot always exists.
            for (int i = sub.Length - 1; i >= 0; i--) {
                if (sub[i] > sub[rIndx]) {
                    swap = i;
                    break;
                }
            }
            if (swap < 0) {
                checkTot();
                return null;
            }

            int temp = sub[swap]; 
            sub[swap] = sub[rIndx]; // S[k], S[r]
            sub[rIndx] = temp;

            // The tail is still descending after the swap; reversing makes it ascending, the
            // lowest next order. Example: {0,2,1} gives {1,0,2}.
            reverse(rIndx + 1);

            totReturns++;
            return formCollection();
        }
        //---------------------
        /// <summary>
        /// Generator that produces each new permutation.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<List<T>> permutations() {
            restart();
            List<T> perm;
            while ((perm = next()) != null) yield return perm;
        }

        //-----------------------
        public void restart() {
            totReturns = 0;
            // Duplicate items are treated as different by index, so repeated values give repeated
            // permutations.
            for (int i = 0; i < collect.Count; i++) sub[i] = i;
            firstTime = true;
            totReturns = 0;
        }
        //--------------------
        void reverse(int start) {
            // end-1 will be the ending index of the subarray
            for (int i = start, j = sub.Length - 1; i < j; i++, j--) {
                int tmp = sub[i];
                sub[i] = sub[j];
                sub[j] = tmp;
            }
        }
    }// clas
}
