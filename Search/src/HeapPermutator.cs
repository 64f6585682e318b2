namespace Search
{
    /// <summary>
    /// Receives the shared working array itself, not a copy; returning true ends the enumeration
    /// early.
    /// </summary>
    public delegate bool HPfeedback(int[] permuted);

    public interface IHpFeedback
    {
        bool deliverPermute();
    }

    public class HeapPermutator
    {
        /// <summary>
        /// Starts as 0..n-1 and is rearranged in place by swaps, so each callback sees the current
        /// order.
        /// </summary>
        int[] toPermute;
        int cntr;
        HPfeedback feedback;
        bool stop;

        public HeapPermutator(HPfeedback theFunc, int n)
        {
            feedback = theFunc;
            toPermute = new int[n];
            for (int c = 0; c < n; c++)
            {
                toPermute[c] = c;
            }
        }

        public void permute()
        {
            permuteRecurse(toPermute.Length);
            // Cleared so a later call enumerates again; after an early stop the array keeps the
            // order it had reached.
            stop = false;
        }

        void permuteRecurse(int n)
        {
            cntr++;
            if (n == 1)
            {
                // A true result sets stop, which each enclosing level checks right after its
                // recursive call returns.
                if (feedback(toPermute)) {
                    stop = true;
                    return;
                }
            } else {
                if (stop)
                {
                    return;
                }
                int t;
                for (t = 0; t < n; t++)
                {
                    permuteRecurse(n - 1);
                    if (stop)
                    {
                        return;
                    }
                    int m;
                    // Odd n swaps first and last, even n swaps the t-th and last; for n=3 this
                    // yields 012,102,201,021,120,210.
                    if (n % 2 == 1)
                    {
                        m = toPermute[0];
                        toPermute[0] = toPermute[n - 1];
                        toPermute[n - 1] = m;
                    }
                    else
                    {
                        m = toPermute[t];
                        toPermute[t] = toPermute[n - 1];
                        toPermute[n - 1] = m;
                    }
                }
            }
        }
    }

}
