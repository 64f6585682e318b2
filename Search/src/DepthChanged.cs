using System;

namespace Search {
    [Serializable]
    public class DepthChanged<NodeT> {
        /// <summary>
        /// Lowest nodeNumber among the nodes cut in this depth.
        /// </summary>
        public ulong minNodeNumber;
        public NodeT bestNodeLost;   // node that we are about to lose
        public ulong totalNodesLost;
        /// <summary>
        /// Graph writes the finished depth into this record before passing it to notify.
        /// </summary>
        public ulong depth = 1;
    }
}
