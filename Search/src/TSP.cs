using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace Search
{
  public interface IDoesDist
  {
    double dist(IDoesDist other, char uMeas = 'K');
  }

  public class TSP : ICloneable
  {
    public Annealer<TSPnode, TSP> annealer;
    private List<IDoesDist> orig;
    private TSPnode root;
    public CancellationToken stopRun;
    public IDoesDist first;
    public IDoesDist last;

    public Random rand = new Random();
    // begin assumes that first is the first spot and last is the last spot in spots
    public TSP(List<IDoesDist> spots, IDoesDist first, IDoesDist last, CancellationToken stopRun)
    {
      this.first = first;
      this.last = last;
      orig = spots;
      this.stopRun = stopRun; // needs to be before annealer
      root = new TSPnode();
      List<IDoesDist> ls = new List<IDoesDist>(orig);
      root.route = ls;
      TSPnode rut = new TSPnode();
      rut.route = new List<IDoesDist>(ls);
      // Both nodes share one pair list, and each holds its own copy of the spot order.
      root.two = new List<TSPnode>() { root, rut };
      rut.two = root.two;
      // get some estimate for T max (we want high initial acceptance prob)
      double T_max = orig.Count() * orig.Count();
      annealer = new Annealer<TSPnode, TSP>(ANNEAL_TYPE.MIN, root, T_max, .96);
    }
    public void solve()
    {
      annealer.solve(this, stopRun);
    }
    public object Clone()
    {
      // Shallow copy: the clone shares the annealer, the spot list and the cancellation token.
      return this.MemberwiseClone();
    }
  }
}
