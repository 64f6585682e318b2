using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    /// <summary>
    /// Brief: Used to create depth first, breadth first, best first graph searches.
    /// 
    /// BFS
    /// left to right search;
    /// push root onto open (the first generation. the problem space) 
    /// while children are present
    ///     for every node in open
    ///         compute children
    ///         
    ///         if there are no more children and there are nodes available in the next generation
    ///             open = nextGeneration
    ///             set children to nextGeneration
    /// 
    /// 
    /// Note the BFS search generates a group but precess only one. It keeps all the nodes for the generation
    /// open until the current generation is finished.
    /// </summary>
    public interface ICKPT {
        ulong depth { get; set; }
        ulong minNodeNumber { get; set; }
        /// <summary>
        /// Holds the next generation as an untyped object.
        /// </summary>
        object bestNodeLost {get;set;}   // object is the next gen
    }

    public class GraphException : System.ApplicationException {
        public GraphException(string msg) : base(msg) { }
    }


    /// <summary>
    /// Schema for graph searches. (T) is class defining nodes in the search space.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <remarks>If sorter is not supplied, BFS is performed. 
    /// cutOff is used to set max nodes used in A*, BFS, BestFirst searches.
    /// </remarks>
    public class Graph<T> : IComparer<T> where T : class, IGNode<T> {

        //-- fields ---
        public T root;

        /// <summary>
        /// Last node handed out; nextNode moves forward from its sibling.
        /// </summary>
        T lastNode;
        bool endOfGraph;
        List<T> theOpenNodes;
        List<T> nextGeneration;

        // predicate for sort algorithms
        // determines the search mechanism used.  
        Comparison<T> sorter;

        /// <summary>
        /// Set by Astar and cleared by reset; quit() only stops a search when this is true.
        /// </summary>
        bool isAstar = false;

        // cut off at nodeses per depth when greater than zero
        public int maxNodes = -1;
        // only works for greedy search
        bool rmvParents = false;

        DNotifyDepthChanged<T> notify = null;
        DFilterOut<T> filterOut = null;

        // record of the current depth, passed to notify when the depth changes
        DepthChanged<T> depthChangedRec = null;

        /// <summary>
        /// True only when built with the notify constructor; reset keeps it true.
        /// </summary>
        public bool doingCkpt { get { return depthChangedRec != null; } }

        // depth changed by reset() and next(), which updates it.
        ulong currentDepth = 1;

        //-- ctors --------------------
        // intended for depth first, or (with subsequent set sorter comparator) best-first 
        // without depth limit
        public Graph(T rootNode) {
            root = rootNode;
        }


        // intended for just for A* and bestFirst and beam
        // A* assumes that the comparator uses f(n) = g(n) + h(n)
        public Graph(T rootNode, Comparison<T> sortr)
            : this(rootNode) {
            sorter = sortr;
        }

        // intended for A*, bestFirst, beam
        public Graph(T rootNode, Comparison<T> sortr, int cutOff)
            : this(rootNode, sortr) {
            // Zero or negative cut-offs are rejected here, but the cutOff property accepts any
            // value.
            if (cutOff <= 0) throw new GraphException("cutOff not > 0");
            maxNodes = cutOff;
        }


        // used for searches that are notified at each depth change. Note, you
        // must store sorter function as an external function 
        public Graph(T rootNode, Comparison<T> sortr, int cutOff,
            DNotifyDepthChanged<T> notify, DFilterOut<T> filter)
            : this(rootNode, sortr, cutOff) {
            this.notify = notify;
            filterOut = filter;
            depthChangedRec = new DepthChanged<T>();
        }
        //---------------------------------------
        // a mutator for the cuttoff
        public int cutOff { get { return maxNodes; } set { maxNodes = value; } }
        public bool removeParents { get { return rmvParents; } set { rmvParents = value; } }
        //---------------------------
        // A* search
        public IEnumerable<T> Astar() {
            reset();
            if (sorter == null) throw new GraphException("comparator not supplied for Astar");
            isAstar = true;
            // A* uses a single list as both open and next generation, so children are queued in
            // the same list they are taken from.
            placeRoot(theOpenNodes);
            yield return root;
            for (; ; ) {
                T item = nextNode(ref theOpenNodes, ref theOpenNodes);
                if (item == null) break;

                yield return item;
                if (maxNodes > 0) {
                    // After each node, everything past maxNodes is dropped from the open list.
                    if (theOpenNodes.Count > maxNodes) {

                        int cnt = theOpenNodes.Count - maxNodes;
                        theOpenNodes.RemoveRange(maxNodes, cnt);
                    }
                }
            }
        }

        //---------------------------
        // Beam search
        public IEnumerable<T> beam() {
            reset();
            if (sorter == null) throw new GraphException("comparator not supplied for Beam");
            // Beam needs a positive width; updateNextGen cuts each generation to that many nodes.
            if (maxNodes <= 0) throw new GraphException("maxNodes not supplied for Beam");

            nextGeneration = new List<T>(1500);
            placeRoot(nextGeneration);
            yield return root;
            for (; ; ) {
                T item = nextNode(ref theOpenNodes, ref nextGeneration);
                if (item == null) break;

                yield return item;

            }
        }


        //---------------------------------
        //----A* / Best First Search -----
        public IEnumerable<T> bestFirst() {
            reset();
            if (sorter == null) throw new GraphException("comparator not supplied for bestFirst");

            // the next generation
            nextGeneration = new List<T>(1500);

            // push root
            placeRoot(nextGeneration);

            yield return root;
            for (; ; ) {
                T item = nextNode(ref theOpenNodes, ref nextGeneration);
                if (item == null) break;

                yield return item;
            }
        }
        //-----------------------------
        // breadth first search
        // left to right search;
        // push root onto open (the first generation. the problem space) 
        // while children are present
        //     for every node in open
        //         compute children
        //         
        //         if there are no more children and there are nodes available in the next generation
        //             open = nextGeneration
        //             set children to nextGeneration
        public IEnumerable<T> breadthFirst() {
            reset();
            currentDepth = 1;
            // BFS has no sorter, so every child is appended and none is dropped.
            if (sorter != null) throw new GraphException("BFS, but sorter was supplied");

            placeRoot(theOpenNodes);


            yield return root;

            for (; ; ) {

                T item = nextNode(ref theOpenNodes, ref theOpenNodes);
                if (item == null) break;

                yield return item;
            }
        }

        //-------------------------------------------
        // depth first search
        // done right to left
        // objects: 
        // Root node: the primordial ancestor, that has neither parent nor siblings
        // Ancestor of node n:  any node that is an ancestor of node  n's parent
        // Terminal node: any node that has no children
        // Depth-first traversal:
        //     1) visit root (push root onto stack)
        //     2) pop the stack
        //     3) if this node has a child, push it on the stack
        //     4) otherwise (no children), find the next unvisited ancestor (push its sibling onto the stack)
        //     5) repeat until the stack is empty
        public IEnumerable<T> depthFirst() {

            // depthFirst does not call reset; after one full walk, call reset() first.
            if (endOfGraph) throw new GraphException("called depthFirst at end of graph");

            lastNode = root;
            yield return root;
            for (; ; ) {
                // Visits go down to the first child before any sibling.
                T next = lastNode.firstChild();

                if (next == null) {
                    // back track to parent, find sibling or repeat
                    next = lastNode;
                    // Climbs the parents until one has a next sibling; reaching past the root ends
                    // the walk.
                    do {
                        T sibling = next.nextSibling();
                        if (sibling != null) {
                            next = sibling;

                            break;
                        }
                        next = next.parent;

                    } while (next != null);
                }
                // must set last node before test because do..while above
                // assigned a sibling to next when it finished with sibling == null
                lastNode = next;
                if (lastNode == null) {
                    endOfGraph = true;
                    break;
                }

                yield return lastNode;
            }
        }


        //---------------------------
        // Greedy search
        public IEnumerable<T> greedy() {
            reset();
            if (sorter == null) throw new GraphException("comparator not supplied for greedy");
            // Greedy forces a width of one for good; the field stays 1 after this search.
            maxNodes = 1;

            // the next generation
            nextGeneration = new List<T>(1500);

            // push root
            placeRoot(nextGeneration);

            yield return root;
            for (; ; ) {
                T item = nextNode(ref theOpenNodes, ref nextGeneration);
                if (item == null) break;

                yield return item;
            }
        }


        //--------------------------
        // frame controller for space search
        //--------------------------
        T nextNode(ref List<T> open, ref List<T> nextGen) {
            // Moves through the children of the current parent from left to right.
            lastNode = lastNode.nextSibling();
            while (lastNode == null) {
                // When the current generation is empty and a separate next generation exists, that
                // becomes the open list and depth grows by one. This is skipped when both lists
                // are the same, as in BFS and A*.
                if (open.Count == 0 && nextGen != open ) {
                    if (depthChangedRec != null) {
                        depthChangedRec.depth = currentDepth;
                        // notify is called with the finished depth's record, and then a fresh
                        // record begins.
                        notify(depthChangedRec);
                        depthChangedRec = new DepthChanged<T>();
                    }
                    open = nextGen;
                    currentDepth++;
                    nextGen = new List<T>(1500);
                }

                // we ran out of breadth
                if (open.Count == 0) {
                    endOfGraph = true;
                    break;
                }
                // Open nodes are used in order from the front; each opened node gives its first
                // child as the next candidate.
                lastNode = open[0].firstChild();
                // Removing the parent link lets the ancestors be freed, but quit() then sees a
                // null parent.
                if (rmvParents == true) open[0].parent = null;
                open.RemoveAt(0);
            }// while


            if (endOfGraph == false) {
                // The first child of a new generation is always kept, whatever it is worth.
                if (sorter == null || nextGen.Count == 0) nextGen.Add(lastNode);
                // sorting:
                // -sort if maxNode size is 1 (greedy search), only keep the low one (A* search)
                // -if the maxNode count is > 1, then sort the nodes (bestFirst search)
                // once sorted, cut off nodes beyond maxNodes count
                else if (maxNodes == 1) {
                    // check to see if current node is lower valued, then the only entry
                    // if not, discard it, else replace entry
                    if (Compare(lastNode, nextGen[0]) < 0) {
                        nextGen.Clear();
                        nextGen.Add(lastNode);
                    }
                } else updateNextGen(nextGen, lastNode);
                return lastNode;
            } else return null;
        }
        //--------------------------
        void placeRoot(List<T> open) {
            // Once a search ends, another search that places the root throws unless reset runs
            // first.
            if (endOfGraph) throw new System.ApplicationException("called Graph at end of graph");
            lastNode = root;
            open.Add(root);

        }
        //--------------------------
        /// <summary>
        /// Used in Astar. If current open[0] node is worse, then no other node can exceed current node.
        /// </summary>
        /// <param name="solutionNode"></param>
        /// <returns></returns>
        public bool quit(T solutionNode) {
            if (isAstar == false) return false;
            if (theOpenNodes.Count == 0) return true;
            if (solutionNode == null) return false;
            // Compares against the parent of the front open node, since that node has already
            // produced children.
            T openN0 = theOpenNodes[0].parent;
            if (openN0 == null) return false;
            // The found solution is no worse than anything still open, so A* can stop.
            if (sorter(solutionNode, openN0) <= 0) return true;
            return false;
        }

        //-----------------------------
        public void reset() {
            currentDepth = 1;
            lastNode = default(T);
            endOfGraph = false;
            isAstar = false;
            theOpenNodes = new List<T>(10);
            nextGeneration = null;
            if (depthChangedRec != null) depthChangedRec = new DepthChanged<T>();
            // A null root makes the next search end at once.
            if (root == null) endOfGraph = true;
        }
        //-----------
        /// <summary>
        ///  mutator for root -- used to change the root while leaving the current configuration
        ///  of search options in place. 
        /// 
        /// WARNING: don't forget to update other aspects of T. For example, if T is a move
        /// than the state in the tree also need changing.
        ///  </summary>
        ///  <param name="newRoot"></param>
        public void reset(T newRoot) {
            root = newRoot;
            reset();
        }
        
        //----------------------
        void updateNextGen(List<T> nextGen, T someNode) {
            // The filter can drop a node before it enters the generation, so it is never counted
            // as lost.
            if (filterOut != null && filterOut(someNode, currentDepth, sorter) == true) return;

            // Compare breaks ties by nodeNumber, so equal scores keep a fixed order and the binary
            // search is repeatable.
            int indx = nextGen.BinarySearch(someNode, this);
            if (indx < 0) indx = ~indx;

            nextGen.Insert(indx, someNode);

            // cut nodes out of the next level
            if (maxNodes <= 0 || nextGen.Count <= maxNodes) return;

            T lostNode = nextGen[nextGen.Count - 1];
            nextGen.RemoveAt(nextGen.Count - 1);

            if (depthChangedRec != null) {
                if (depthChangedRec.bestNodeLost == null) {
                    depthChangedRec.bestNodeLost = lostNode;
                    depthChangedRec.minNodeNumber = lostNode.nodeNumber;
                }
                depthChangedRec.minNodeNumber = Math.Min(depthChangedRec.minNodeNumber, lostNode.nodeNumber);
                // Tracks the best of all nodes cut in this depth.
                if (sorter(lostNode, depthChangedRec.bestNodeLost) < 0) depthChangedRec.bestNodeLost = lostNode;
                depthChangedRec.totalNodesLost++;
            }
        }
        //-------------------------------------
        public int Compare(T x, T y) {
            int theComp = sorter(x,y);
            // Nodes with equal scores are ordered by nodeNumber, so only one node compares equal
            // to itself.
            if (theComp == 0) return x.nodeNumber.CompareTo(y.nodeNumber);
            return theComp;
        }

        //-------------------------------------
        // returns false if x and y have the same sortValue but different nodeNumber
        public bool Equals(T x, T y) {
            if (x == y) return true;
            if (Compare(x,y) == 0) return true;
            return false;
        }
    }
}
