using System;
using System.Collections.Generic;
using System.Drawing;

namespace Search {
    /// <summary>
    /// Brief: Finds the min of a convex function. The class will recursively partition a space
    /// into halves using a mid point scheme. It will evaluate the points with an errFunc,
    /// and determine which portion of the space to search next to find the min.
    /// 
    /// Not currently used.
    /// </summary>
    public class ConvexMin {
        /// <summary>
        /// Assumed convex on the range searched; with other shapes the search may stop at a local
        /// minimum.
        /// </summary>
        Func<float,float> errFunc;
        public PointF leftFence;
        public PointF rightFence;
        public int leftIndx; 
        public int rightIndx; 
        public List<float> xVal;  // pts to try, if used
        public int iters;
        
        //-------------------------
        public ConvexMin(Func<float,float> funcX) {
            errFunc = funcX;
        }
        
        //-------------------------------------
        PointF getMidPt(float leftX, float rightX) {
            int midpt;
            // With no xVal list the search halves the real interval; otherwise the midpoint comes
            // from the index fences.
            if (xVal == null) {
                float midpoint = (leftX + rightX) / 2;
                return newPt(midpoint);
            }
            midpt = (leftIndx + rightIndx) / 2;
            return newPt(xVal[midpt]);
        }
        //-----------------------------
        public float getMin(float minX, float maxX, float stepSize, out float xVal) {
            leftFence = newPt(minX);
            rightFence = newPt(maxX); 
            // Here xVal is the out parameter, not the field of the same name.
            xVal = -1;
            for (; ; ) {
                iters++;
                PointF mid = getMidPt(leftFence.X, rightFence.X);
                // Stops once a step from the midpoint would reach the right fence; the midpoint is
                // taken as the minimum.
                if (mid.X + stepSize >= rightFence.X) {
                    xVal = mid.X;
                    return mid.Y;
                }
                PointF next = newPt(mid.X + stepSize);
                // If the function rises just right of the midpoint the minimum lies to its left,
                // otherwise to its right.
                if (next.Y > mid.Y) rightFence = mid;
                else leftFence = next;
            }
        }
        //-----------------------------
        /// <summary>
        /// Evaluated the function at given point.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public PointF newPt(float x) {
            return new PointF(x, errFunc(x));
        }
    }

}
