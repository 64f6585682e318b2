using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    /// <summary>
    /// Brief: Computes combinations of k elements from aList,
    /// that is, sublists of size k taken from aList.
    /// Approach: Init sub[] to 0..k-1. Each call to next() returns sublist and
    /// computes next array. Lexicographic order is maintained. When no more 
    /// combinations, returns empty list.
    /// 
    /// Other: http://msdn.microsoft.com/en-us/library/s1zx505c.aspx#Y1154
    /// </summary>
    public class Combine<T> {
        //----------------
        public List<T> collect;
        //----------------
        // number of object in the combinations
        public int atATime;
        //--------------------
        // subscript into list
        public int[] sub;
        //---------------
        public int startUps;
        // momument counters

        public double totReturns;
        /// <summary>
        /// n choose k built step by step as a product of ratios in double; only compared to the
        /// count produced.
        /// </summary>
        public double maxReturns = 1;  // used to check for correct number computed
        bool firstTime= true;
        //----------------------------------------
        // Brief: Initializes that combination processor. 
        public Combine(List<T> collectionP, int atATimeP) {
            collect = collectionP;
            atATime = atATimeP;
            sub = new int[atATimeP];
            // Runs after sub is allocated; only k larger than the list size is rejected.
            if (atATime > collectionP.Count) throw new ApplicationException("atATimes > collection size");

            // formula to compute number of combinations
            for (int i = 0; i < atATime; i++) maxReturns *= (double)(collect.Count-i)/(i+1);
            reset();
        }

        //-----------------------------------------------
        public IEnumerable<List<T>> combinations() {
            // reset restores sub to 0..k-1, so every enumeration starts again at the first
            // combination.
            reset();
            List<T> aComb;
            while ((aComb = next()) != null) yield return aComb;
        }
        //-------------------------
        /// <summary>
        /// Use to cut bad combinations from search branches.
        /// All items to the right of position are set to their last value, so next() moves on
        /// past every combination that begins with the items up to position.
        /// </summary>
        /// <param name="position"></param>
        public void cut(int position) {
            for (int i = sub.Length - 1; i > position; i--) sub[i] = collect.Count - atATime + i;
        }
        //----------------------------------
        List<T> formCollection() {
            List<T> theList = new List<T>(sub.Length);
            for (int i = 0; i < sub.Length; i++) {
                theList.Add(collect[sub[i]]);
            }
            return theList;
        }
        //------------------------------------------
        /// <summary>
        /// Compute next combination, if available.
        /// </summary>
        /// <returns></returns>
        public List<T> next() {
            // The first call returns the starting 0..k-1 set without moving forward.
            if (firstTime) {
                firstTime = false;
                totReturns++;
                return formCollection();
            }
            //position that's changing
            int position = -1;

            //0..(collect.Count-1) are all the available positions
            // the match to sub[] is at the higher indexes, i.e., at the end of the array
            // startUps is the offset to subtract from the end of the array
            int startUps = 0;
            // find change position

            for (int i = sub.Length - 1; i >= 0; i--) {

                //if the current position's value is less than the adjusted index
                // then we can move the elment at the current positon upwards by one
                // if it is equal to the adjusted index, then we cannot

                if (sub[i] < collect.Count - 1 - startUps) {
                    position = i;
                    break;
                }
                startUps++;
            }
            // if no element greater than first element exists
            if (position < 0) { // done computing subsets
                // A tolerance of 1 covers rounding in the double-based maxReturns; a cut returns
                // fewer.
                if (totReturns - maxReturns > 1) throw new ApplicationException("wrong number combinations calculated");
                return null;
            }

            // move element at the identified position upwards
            sub[position]++;
            
            // perform shuffle to get next permutation
            for (int i = position + 1; i < atATime; i++) sub[i] = sub[i - 1] + 1;
            // Entries right of the moved slot are refilled as consecutive values to keep the
            // lowest order.
            totReturns++;

            return formCollection();
        }
        //-----------------------------------
        public void reset() {
            totReturns = 0;
            // A slot is only valid while its value is below the next slot's value.
            for (int i = 0; i < atATime; i++) sub[i] = i;
            firstTime = true;
        }
    }
}
