using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    // node for running annealing alg to solve traveling salesman problem
    // note: score tells how long the route is
    public class TSPnode : ICloneable, IAnnealNode<TSPnode, TSP> {
        public List<IDoesDist> route;

        // pair of nodes that nextNode() and undo() alternate between

        public List<TSPnode> two;

        public double score {
            get {
                // Computed fresh on every read, so a long route costs O(n) for each score.
                return dist(route);
            }
        }
        public bool loop;

        //------------------------------
        // Brief: copies the node, giving the copy its own route list
        public object Clone() {
            TSPnode clone = (TSPnode)MemberwiseClone();
            // Gives the copy its own route list; the two list still refers to the original pair.
            clone.route = new List<IDoesDist>(route);
            return clone;
        }

        // construct new node for next step in annealing process
        private List<IDoesDist> construct(List<IDoesDist> route, TSP tsp) {
            int itns = route.Count;
            // take two random locations from xRandom, or
            // xRandom scrambled
            // init new/extended route
            List<IDoesDist> xRoute = new List<IDoesDist>(route.Count);
            List<IDoesDist> xRandom = new List<IDoesDist>(route.Count);
            List<IDoesDist> tmp = new List<IDoesDist>(route.Count);

            // Two movable stops or fewer return a copy of the route unchanged; the move is only
            // tried with more.
            int rcount = route.Count -
                (tsp.first == null ? 0 : 1) - (tsp.last == null ? 0 : 1);
            if (rcount <= 2) return new List<IDoesDist>(route);
            // strip off firsts
            if (tsp.first != null) route.Remove(tsp.first);
            if (tsp.last != null) route.Remove(tsp.last);

            int cut1 = tsp.rand.Next(0, route.Count);
            int cut2 = tsp.rand.Next(0, route.Count);
            // Equal cuts put the fixed ends back and return a copy of the same route, so the two
            // nodes never share one list.
            if (cut1 == cut2) {
                if (tsp.first != null) route.Insert(0, tsp.first);
                if (tsp.last != null) route.Add(tsp.last);
                return new List<IDoesDist>(route);
            }

            if (cut1 > cut2) {
                int tmpCut = cut1;
                cut1 = cut2;
                cut2 = tmpCut;
            }

            // take a section of the list
            for (int i = 0; i < route.Count; i++) {
                if (i < cut1) xRoute.Add(route[i]);
                else if (i <= cut2) xRandom.Add(route[i]);
                else tmp.Add(route[i]);
            }
            // Half the time the cut section is reversed in place (2-opt), otherwise it is moved
            // whole to a random point.
            if (tsp.rand.Next(2) == 0) {
                xRandom.Reverse();	// reverse list
                xRoute.AddRange(xRandom);    // add back to list
                xRoute.AddRange(tmp);
            }
            else {
                xRoute.AddRange(tmp);
                xRoute.InsertRange(tsp.rand.Next(0, xRoute.Count + 1), xRandom);
            }

            // put first and last back on the route
            if (tsp.first != null) {
                // The input route is rebuilt with its fixed ends too, since the caller's node
                // still holds it.
                route.Insert(0, tsp.first);
                xRoute.Insert(0, tsp.first);
            }
            if (tsp.last != null) {
                route.Add(tsp.last);
                xRoute.Add(tsp.last);
            }

            // The size check catches any lost or duplicated stop.
            if (route.Count != itns || xRoute.Count != itns) {
                throw new ApplicationException(
                    String.Format("bad route logic: init-{0} start-{1} route-{2}", itns, xRoute.Count, route.Count)
                    );
            }
            return xRoute;
        }

        // total distance along the path
        public double dist(List<IDoesDist> aList) {
            double tot = 0;

            // Open path: no edge from the last stop back to the first.
            for (int ii = 0; ii < aList.Count() - 1; ii++) {
                tot += aList[ii].dist(aList[ii + 1], 'K');
            }
            return tot;
        }

        //----------------------------------
        //----------------------------------
        public TSPnode nextNode(TSP tsp) {
            TSPnode next;
            if (this == two[0]) next = two[1];
            else next = two[0];
            // Writes into the other node of the pair, so the returned node is reused and not a new
            // object.
            next.route = construct(route, tsp);
            return next;
        }
        //---------------------------
        // When a node is rejected, the problem space state reverts to the
        // prior configuration. This creates the same prior conditions by
        // using the prior route and opposite node in two
        //-------------------------
        public void undo() {
            TSPnode prevTwo;
            if (this == two[0]) prevTwo = two[1];
            else prevTwo = two[0];
            // Rolls back from the partner node; the partner must still hold the route from before
            // the move.
            route.Clear();
            route.AddRange(prevTwo.route);
        }
    }
}
