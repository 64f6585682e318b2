/*
 * Set operations over plain lists: diff keeps the items of the first list that are absent from the
 * second, and intersect keeps the items of the first list that appear in every other list.
 * Membership is tested with List.Contains, so output keeps the first list's order and any
 * duplicates it has.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Search {
  public static class Set<T> {
      // Brief: Difference of two sets. Returns A - B (has all elements in A that aren't in B)
      public static List<T> diff(List<T> a, List<T> b) {
        List<T> outList = new List<T>(a.Count);
        foreach (T item in a) {
          if (b.Contains(item) == false) outList.Add(item);
        }
        return outList;
      }

      //--------------------------------
      public static List<T> intersect(List<List<T>> theSets) {
          // No lists gives null, and a single list is returned itself rather than as a new list.
          if (theSets.Count == 0) return null;
          if (theSets.Count == 1) return theSets[0];

          List<T> intersection = new List<T>(200);
          foreach (T item in theSets[0]) {
              bool inList = true;
              for (int i = 1; i < theSets.Count; i++) {
                  if (theSets[i].Contains(item) == false) {
                      inList = false;
                      break;
                  }
              }
              if (inList == true) intersection.Add(item);
          }
          return intersection;
      }
      
  }
}
