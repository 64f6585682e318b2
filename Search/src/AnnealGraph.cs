using System;
using System.Collections.Generic;

namespace Search {
    /// <summary>
    /// Annealing optimization algorithm graph
    /// </summary>
    public class AnnealGraph<T,S> where T :class,IAnnealNode<T,S>,ICloneable  {

        /// <summary>
        /// MIN or MAX; decides whether a lower or a higher score counts as better in betterThan and
        /// in the acceptance test.
        /// </summary>
        ANNEAL_TYPE type;
        public double origTemp;
        public double currentTemp;

        public double prevScore = -1;      //score of last accepted transition

        Random rand = new Random();

        public T root;

        public T currentNode;
        public T bestNode;
        public int bestIter;
        public int currentIter;

        public int totalStrongAccept;
        public int totalReject;
        public int totalWeakAccept;
        public int newBests;
        public double startScore;
        public double endScore;

        //==================================================
        public AnnealGraph(T rootP, double tempP,ANNEAL_TYPE typeP) {
            type = typeP;
            origTemp = tempP;
            currentTemp = tempP;
            root = rootP;
            // bestNode is a clone so later moves that mutate the live node (TSPnode reuses two
            // nodes) cannot alter the recorded best.
            bestNode = root.Clone() as T;
            startScore = bestNode.score;
            endScore = startScore;
        }
        //--------------------------------
        public bool betterThan(double score1, double score2) {
            if (type == ANNEAL_TYPE.MIN) return score1 < score2;
            else return score1 > score2;
        }
        //-----------------------------
        public bool betterThan(IAnnealNode<T,S> node1, IAnnealNode<T,S> node2) {
            if (type == ANNEAL_TYPE.MIN) return node1.score.CompareTo(node2.score) < 0;
            else return node1.score.CompareTo(node2.score) > 0;
        }
        /// <summary>
        /// Counts consecutive non-improving steps; reset to zero on every strong accept.
        /// </summary>
        public int itersWOimprovement {get; set;}

        //-------------------------------------------------
        /// <summary>
        /// Have to reset graph node before using it to generate new graph.
        /// </summary>
        public void reset() {
            currentNode = root;
            currentTemp = origTemp;
            itersWOimprovement = 0;
            // prevScore is the baseline for the first move's score difference.
            prevScore = root.score;
            currentIter = 0;
            bestIter = 0;
            totalStrongAccept = 0;
            totalReject = 0;
            totalWeakAccept = 0;
            newBests = 0;
        }

        // anneal parameters
        public int successesAtCurrentTemp {get; set;}

        // anneal parameters
        public double temperature {
            get {
                return currentTemp;
            }
            // Setting the temperature starts a new step: both per-temperature counters go back to
            // zero and tempSteps grows by one, even if the value is unchanged.
            set {
                currentTemp = value;
                successesAtCurrentTemp = 0;
                triesAtCurrentTemp = 0;
                tempSteps++;
            }
        }

        public int tempSteps {get; set;}

        public int triesAtCurrentTemp {get; set;}

        /// <summary>
        /// Generator of next node
        /// </summary>
        /// <param name="aGraph"></param>
        /// <returns></returns>
        public IEnumerable<T> search(S aGraph) {
            // reset also restarts from root, so a second enumeration begins again from the root
            // rather than from the last accepted node.
            reset();
            prevScore = root.score;
            yield return root;
            T tmpNode;  //node generated
            // The node's nextNode returning null is the only way this generator ends by itself;
            // Annealer stops it otherwise.
            while ((tmpNode = currentNode.nextNode(aGraph)) != null) {
                currentIter++;

                // Difference against the last accepted score, not against the best score.
                double delta = tmpNode.score - prevScore;

                //convert negative values to positive
                if (type == ANNEAL_TYPE.MAX) delta = -delta;

                bool acceptNewState = false;
                // A temperature at or below zero accepts everything, which also keeps the division
                // below away from zero.
                if (delta < 0 || currentTemp <= 0) {   //strong accept
                    acceptNewState = true;
                    totalStrongAccept++;
                    itersWOimprovement = 0; //init weak accept counter
                } else {
                    itersWOimprovement++;
                    // Metropolis rule: accept a worse move with probability exp(-delta/T).
                    // Example: delta 2, T 10 gives exp(-0.2), about 0.82; at T 1 it is exp(-2),
                    // about 0.14.
                    acceptNewState = rand.NextDouble() < Math.Exp(-delta/currentTemp);
                    if (acceptNewState) totalWeakAccept++;
                }

                //reject tmpNode, recover previous
                if (acceptNewState == false) {
                    totalReject++;
                    // undo must run before tmpNode is dropped, because the node may share state
                    // with currentNode and must restore it.
                    tmpNode.undo();
                    tmpNode = currentNode;
                } else {   //otherwise accept tmpNode
                    prevScore = tmpNode.score;
                    successesAtCurrentTemp++;
                    // A new best is cloned so later nextNode calls, which may reuse this object,
                    // cannot change it.
                    if (betterThan(tmpNode,bestNode)) {
                        bestNode = tmpNode.Clone() as T;
                        endScore = bestNode.score;
                        bestIter = currentIter;
                        newBests++;
                    }
                }

                triesAtCurrentTemp++;
                currentNode = tmpNode;

                yield return currentNode;
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// Computes estimate of starting temperature based on distribution of weak accepts.
        /// That is, given a prob on average some weak accept and the score, computes a
        /// start temperature based on original temp.
        /// 
        /// Typical values prob in (.1, .3), percnt in (1.0 to .01)
        /// </summary>
        /// <param name="percnt"></param>
        /// <returns></returns>
        public static double startTemp(double percnt, double score, double prob) {
            // Solves prob = exp(-percnt*score/T) for T. Example: percnt 0.1, score 100, prob 0.2
            // gives |10 / ln 0.2|, about 6.2. prob of 1 divides by zero.
            return Math.Abs(percnt * score /(Math.Log(prob)));
        }
    }
}   // Search
