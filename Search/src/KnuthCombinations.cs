using System.Linq;

namespace Search {
    //-------------------------------
    // combinations, taken from knuths algorithm

    // KnuthCombinator(n, t, feedback) produces combinations of 0..(n-1) taken t at a time.

    // feedback functor, gets combination, return true to stop method that calls combination()
    public delegate bool KCfeedback(int[] args);

    public class KnuthCombinator {
        public int n;
        public int t;
        public int[] c;
        private int[] stops;
        public KCfeedback visit;

        //---------------------------
        public KnuthCombinator(int n, int t, KCfeedback feedback) {
            this.n = n;
            this.t = t;
            visit = feedback;

            c = new int[t];

            // stops[i] = n - t + i is the highest value slot i can take. Example: n 5, t 3 gives
            // 2, 3, 4.
            int stopVal = n - t;
            stops = new int[t];
            for (int i = 0; i < t; i++) {
                c[i] = i;
                stops[i] = stopVal;
                stopVal++;
            }

        }
        //--------------------------------
        public void combination() {
            int i;
            int j = 0;
            while (true) {
                // visit
                if (visit(c)) return;  // adds combination to list of combinatioins, return true to match old routine

                // find i, values are from 0 .. (n-1)
                i = t - 1;
                c[i]++;
                j = t;

                // Knuth Brute Force Combination Algorithm
                // i is an index, c is an array pointed to by c[i]
                // if c == {0,1,2.. n-1}, then the next valid combo is c[n-1]++ (meaning c[3] = 4)
                // stops tells where c[i] has to stop when c[i]++.
                while (c[i] > stops[i]) {
                    --i;
                    if (i < 0) return; // done, finish the process
                    c[i]++;
                    j = i;
                }
                // Slots right of the one that moved are refilled as consecutive values.
                for (int k = j + 1; k < t; k++) {
                    c[k] = c[k - 1] + 1;
                }  // end for
            }  // while
        }
    }  // class

}
