using System.Linq;

namespace Search {
    public class Interpolator {
        double startX;
        double endX;
        double startY;
        double endY;

        double m;
        double b;

        //----------------------
        // Brief: Creates an interpolator to compute vector values 
        // Parameters: Xvals arrary of x coordinates. Y cordinates computed from Ys.
        // Vector(Xvals, Yvals)  Xvals are 2 numbers, start and end of the x value. 
        // Starting y value is in Yvls[0].
        public Interpolator(double[] Xvals, double[] Yvals) {
            startX = Xvals[0];
            endX = Xvals[1];
            startY = Yvals[0];
            endY = Yvals[1];

            // Slope through the two points; equal x values divide by zero.
            m = (startY - endY) / (startX - endX);
            // Example: points (0,1) and (2,5) give m 2 and b 1, so linear(3) is 7.
            b = startY - m * startX;
        }
        //----------------------
        // Brief: returns the y value on the line through the two points at x.
        public double linear(double x) {
            return m * x + b;
        }
    }
}
//------------ end interpolate ---------------
