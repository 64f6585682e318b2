using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
    /// <summary>
    /// Brief: Creates randomization actions over collections and arrays.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class RandList<T> {

        public static T randomElement(List<T> listToDrawFrom, Random rand) {
            // An empty list makes the index throw.
            return listToDrawFrom[rand.Next(listToDrawFrom.Count)];
        }

        public static T randomElement(T[] arrayToDrawFrom, Random rand) {
            return arrayToDrawFrom[rand.Next(arrayToDrawFrom.Length)];
        }

        /// <summary>
        /// Creates a new  list containing LIST ITEMS ONLY with random values.
        /// </summary>
        /// <param name="listToDrawFrom"></param>
        /// <returns></returns>
        public static List<T> randomSubset(List<T> listToDrawFrom, 
                                        int qtyToGet, Random rand) {
            // Asking for more items than exist returns every item in random order.
            if (qtyToGet > listToDrawFrom.Count) qtyToGet = listToDrawFrom.Count;

            // create a list from zero to then use the list shuffler
            List<int> indxList = new List<int>(listToDrawFrom.Count);
            for (int i = 0; i < listToDrawFrom.Count; i++) indxList.Add(i);
            indxList = RandList<int>.shuffledList(indxList, rand);
            List<T> randList = new List<T>(qtyToGet);
            for (int i = 0; i < qtyToGet; i++) {
                randList.Add(listToDrawFrom[indxList[i]]);
            }
            return randList;
        }
        //-----------------------------
        public static List<T> shuffledList(List<T> listToShuffle, Random rand) {
            // Works on a copy; the caller's list keeps its order.
            List<T> shuffle = new List<T>(listToShuffle);

            // Fisher-Yates: the index may equal i, so each order is equally likely. Stepping i
            // down to 0 only swaps slot 0 with itself.
            for (int i = shuffle.Count - 1; i >= 0; --i) {
                // randomly pick integer from 0 to i
                int ranIndx = rand.Next(i + 1);

                // swap the ith argument with the element
                // pointed to by ran
                T tmp = shuffle[i];
                shuffle[i] = shuffle[ranIndx];
                shuffle[ranIndx] = tmp;
            }
            return shuffle;
        }
        //--------------------------------------
        public static List<T> shuffledList(T[] arrayToShuffle, Random rand) {
            List<T> shuffle = new List<T>(arrayToShuffle.Length);
            for (int i = 0; i < arrayToShuffle.Length; i++) shuffle.Add(arrayToShuffle[i]);
            for (int i = shuffle.Count - 1; i >= 0; --i) {
                // randomly pick integer from 0 to i
                int ranIndx = rand.Next(i + 1);

                // swap the ith argument with the element
                // pointed to by ran
                T tmp = shuffle[i];
                shuffle[i] = shuffle[ranIndx];
                shuffle[ranIndx] = tmp;
            }
            return shuffle;
        }

    }
}
