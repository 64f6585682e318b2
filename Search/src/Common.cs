using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    public class Common {

        static Common theCommon = new Common();
        static Random rand = new Random();

        /// <summary>
        /// The lock makes access to the shared Random serial, since Random is not thread-safe; each
        /// caller gets its own seeded generator.
        /// </summary>
        public static Random makeRandom() { lock (theCommon) { return new Random(rand.Next()); } }
        public static Random makeRandom(int seed) { lock (theCommon) { return new Random(seed); } }
        //-------------------------
        // Brief: Inserts elementToInsert into the right place in a sorted list
        // Parameters: addTo -- List<T> to add element to
        // elementToInsert: element to put in the list
        // sorter -- procedure for comparing two elements, ec1, ec2.
        //      return <= 0 if ec1 is nextto or greater than ec2  (inserts before ec2)
        //      return > 0 if ec1 is  less than ec2  (inserts after ec2)
        public static void insertSorted<T>(List<T> addTo, T elementToInsert, Comparison<T> sorter) {
            for (int i = 0; i < addTo.Count; i++) {
                // Inserts before the first element that is not smaller, so equal elements go ahead
                // of existing ones.
                if (sorter(elementToInsert, addTo[i]) <= 0) {
                    addTo.Insert(i, elementToInsert);
                    return;
                }
            }
            addTo.Add(elementToInsert);
        }
        
        //----------------------------
        // box muller from wikipedia  generates normal with mean of 0 and variance of 1
        public static double normalRand(Random rand, double mean = 0, double stdDev = 1) {
            double u1 = 1.0 - rand.NextDouble(); //these are uniform(0,1] and [0,1) random doubles
            double u2 = rand.NextDouble();
            // Box-Muller. u1 is never 0, so Log stays finite.
            double randStdNormal = Math.Sqrt(-2.0 * Math.Log(u1)) *
                         Math.Sin(2.0 * Math.PI * u2); //random normal(0,1)
            
            return mean + stdDev * randStdNormal; //random normal(mean,stdDev^2)
        }
    }
}
