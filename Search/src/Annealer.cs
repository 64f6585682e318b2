using System;
using System.Threading;

namespace Search {
    //-----------------------------------
    public class AnnealException : System.ApplicationException {
        public AnnealException(string msg) : base(msg) { }
    }

    //-------------------------------------------
    /// <summary>
    /// Brief: The class will solve the annealing problem by looking for the 
    /// typeOfAnneal solution in a search space defined by instance of AnnealGraph.
    /// The type var should be MIN if the quest is to minimize score. It should be
    /// MAX if the quest is to maximize score.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="S"></typeparam>
    public class Annealer<T,S> where T: class,ICloneable,IAnnealNode<T,S> {

        public bool stopOnScore = false;
        public double stopScore;

        public AnnealGraph<T,S> graph;

        public TimeSpan timeTaken;
        public T currentNode;
        public int nodeCnt;
        //---------------------------------------------
        public int maxTempSteps = 1000;
        public int maxTriesAtATemp = 100;
        public int maxSuccessAtATemp = 100;
        public double annealSched = .96;

        //------------------------------------------
        public Annealer(ANNEAL_TYPE optType, T root, double origTemp, double sched = .96) {
            // The graph owns the temperature and all counters; this class only drives the search
            // and decides when to stop.
            graph = new AnnealGraph<T,S>(root, origTemp, optType);
            annealSched = sched;
        }
        //------------------------------------------
        public T bestNode {
            get {
                return graph.bestNode;
            }
        }

        /// <summary>
        /// Driver to search for annealing optimizer
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="stopRun"></param>
        /// <returns></returns>
        public virtual T solve(S userData, CancellationToken stopRun) {
            DateTime runStart = DateTime.Now;

            // Until the first node is yielded, currentNode is the clone of the root.
            currentNode = graph.bestNode;

            nodeCnt = 0;
            foreach (T node in graph.search(userData)) {

                // Cancellation returns at once and leaves timeTaken unchanged from any earlier
                // run.
                if (stopRun.IsCancellationRequested) return graph.bestNode;
                currentNode = node;
                nodeCnt++;
                // Stops as soon as a visited node, accepted or not, is strictly better than
                // stopScore.
                if (stopOnScore == true && graph.betterThan(node.score, stopScore)) break;
                if ( temperatureCheck() == true) break;
            }
            timeTaken = DateTime.Now - runStart;
            return graph.bestNode;
        }
        //-------------------------------------------------
        bool temperatureCheck() {
            // check for max temp steps
            if (graph.tempSteps >= maxTempSteps) return true;

            // check for next temp step
            if (graph.triesAtCurrentTemp >= maxTriesAtATemp || graph.successesAtCurrentTemp >= maxSuccessAtATemp) {
                // Geometric cooling. Example: start 100, schedule 0.96, after 10 steps about 66.5.
                // Setting the property also resets the per-temperature counters.
                graph.temperature *= annealSched;
                // check for freezing
                if (graph.temperature < 1e-9) return true;
            }
            return false;
        }

    }   // Annealer
}
