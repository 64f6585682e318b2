namespace Search {
    // graph interface for annealing: interface of search node for anneal problems
    public interface IAnnealNode<T,S> {
        // score to use as measurement in order maximize/minimize problem
        double score { get; }
        
        // supplies next node in graph or returns null, which terminates processing
        T nextNode(S theProblem);

        // undo last nextNode() call
        void undo();
    }

    
    //----------------------
    // interface for Graph and A* problems. 
    // the initial children of a node are placed in an array which determines the depth of the search problem
    // for each level, each individual child is evaluated and the best is chosen.
    // a maximal no. of nodes is kept in sequence until we discover a better node for the array.
    // it is possible that no nodes can be found that exceed a low level and we have to back up
    // when the parent in the sequence runs out of children.
    public interface IGNode<T> {
        /// <summary>
        /// Each call must return a node whose nextSibling goes through the rest of the children;
        /// null means no children.
        /// </summary>
        T firstChild(); // use this on the root node 
        T nextSibling();
        /// <summary>
        /// Graph breaks score ties by this value, so it must be unique for each node.
        /// </summary>
        ulong nodeNumber {get;set;}   // a unique identifier
        T parent { get; set; }
    }
}
