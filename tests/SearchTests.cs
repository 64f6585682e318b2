/*
 * Checks the search, annealing, combinatoric and helper types through three small node types:
 * TNode, a fixed ten-node tree scored by path cost; Walk, an integer that steps by one either way
 * and is scored by its squared distance from 7; and Pt, a point on a line. Graph runs are judged
 * by the order of the names they yield, and a seeded Random makes each annealing run repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Search;
using Xunit;

// Tree node with a fixed shape; score is the path cost g.
class TNode : IGNode<TNode> {
    /// <summary>
    /// count is static and never reset, so numbers keep rising across trees; constructor arguments
    /// are built first, so children get lower numbers than their parents.
    /// </summary>
    static ulong count;
    readonly ulong num = ++count;
    readonly List<TNode> kids;
    public readonly string name;
    public TNode(string name, double g, params TNode[] kids) {
        this.name = name; score = g; this.kids = kids.ToList();
        foreach (var k in kids) k.parent = this;
    }
    public TNode parent { get; set; }
    public ulong nodeNumber => num;
    public double score { get; }
    public TNode firstChild() => kids.FirstOrDefault();
    public TNode nextSibling() {
        if (parent == null) return null;
        // TNode has no Equals override, so IndexOf finds this exact child; past the last child,
        // null is returned.
        int i = parent.kids.IndexOf(this) + 1;
        return i < parent.kids.Count ? parent.kids[i] : null;
    }
    // root -> A(1) [G1(11) [H(12)], C(2) [G2(5)]], B(5) [G3(5), D(6) [E(7)]]
    public static TNode Tree() => new TNode("root", 0,
        new TNode("A", 1, new TNode("G1", 11, new TNode("H", 12)), new TNode("C", 2, new TNode("G2", 5))),
        new TNode("B", 5, new TNode("G3", 5), new TNode("D", 6, new TNode("E", 7))));
}

// Integer walk scored (x-7)^2 (sign -1 for a MAX run); records the nodes rejected.
class Walk : ICloneable, IAnnealNode<Walk, Random> {
    public int x;
    public int sign = 1;
    public List<Walk> undone = new List<Walk>();
    /// <summary>
    /// Example: x = 4 scores 9 with sign 1 and -9 with sign -1, so both MIN and MAX runs are best
    /// at x = 7, where the score is 0.
    /// </summary>
    public double score => sign * (x - 7) * (x - 7);
    /// <summary>
    /// MemberwiseClone is shallow, so the new Walk shares the undone list with the node it came
    /// from.
    /// </summary>
    public Walk nextNode(Random r) { var w = (Walk)Clone(); w.x += r.Next(2) == 0 ? -1 : 1; return w; }
    public void undo() => undone.Add(this);
    public object Clone() => MemberwiseClone();
}

class Pt : IDoesDist {
    public double x;
    public double dist(IDoesDist other, char uMeas = 'K') => Math.Abs(x - ((Pt)other).x);
}

public class GraphTests {
    static readonly Comparison<TNode> ByScore = (a, b) => a.score.CompareTo(b.score);
    static string Names(IEnumerable<TNode> nodes) => string.Join(",", nodes.Select(n => n.name));

    [Fact]
    public void DepthFirstGoesDownBeforeAcrossAndNeedsResetToRepeat() {
        var g = new Graph<TNode>(TNode.Tree());
        Assert.Equal("root,A,G1,H,C,G2,B,G3,D,E", Names(g.depthFirst()));
        // A second walk on the same graph without reset throws; reset is what lets the third walk
        // yield all 10 nodes again.
        Assert.Throws<GraphException>(() => g.depthFirst().ToList());
        g.reset();
        Assert.Equal(10, g.depthFirst().Count());
    }

    [Fact]
    public void BreadthFirstVisitsLevelByLevel() {
        Assert.Equal("root,A,B,G1,C,G3,D,H,G2,E", Names(new Graph<TNode>(TNode.Tree()).breadthFirst()));
    }

    [Fact]
    public void BestFirstExpandsEachGenerationInScoreOrder() {
        // generation 3 is G1,C,G3,D as found; expanded as C,G3,D,G1
        var g = new Graph<TNode>(TNode.Tree(), ByScore);
        // Each generation is yielded in the order found, so the sort shows only in the next one:
        // the children of C(2), G3(5), D(6) and G1(11) come out as G2, E, H.
        Assert.Equal("root,A,B,G1,C,G3,D,G2,E,H", Names(g.bestFirst()));
    }

    [Fact]
    public void BeamKeepsWidthBestPerDepthAndReportsTheNodesCut() {
        var recs = new List<DepthChanged<TNode>>();
        var g = new Graph<TNode>(TNode.Tree(), ByScore, 2, recs.Add, null);
        // Depth 3 is yielded whole, but only C(2) and G3(5) are kept; G3 has no children, so G2 is
        // the last node and E and H never appear.
        Assert.Equal("root,A,B,G1,C,G3,D,G2", Names(g.beam()));
        var cut = recs.Single(r => r.totalNodesLost > 0);
        // The G1, C, G3, D level is depth 3, counting the root as 1; D(6) and G1(11) are cut, and
        // D is the better of the two.
        Assert.Equal(3UL, cut.depth);
        Assert.Equal(2UL, cut.totalNodesLost);
        Assert.Equal("D", cut.bestNodeLost.name);

        // a filtered node never enters the generation, so D survives and only G1 is cut
        recs.Clear();
        // G3 is still yielded, but with G1, C and D left at depth 3, width 2 keeps C(2) and D(6),
        // so D's child E now appears.
        g = new Graph<TNode>(TNode.Tree(), ByScore, 2, recs.Add, (n, depth, s) => n.name == "G3");
        Assert.Equal("root,A,B,G1,C,G3,D,G2,E", Names(g.beam()));
        Assert.Equal(1, recs.Sum(r => (int)r.totalNodesLost));
    }

    [Fact]
    public void GreedyExpandsOnlyTheBestNodeOfEachDepth() {
        // The best of A and B is A, whose children are G1 and C; the best of those is C, which
        // gives G2, and B's subtree is never expanded.
        Assert.Equal("root,A,B,G1,C,G2", Names(new Graph<TNode>(TNode.Tree(), ByScore).greedy()));
    }

    [Fact]
    public void AstarStopsOnceNoOpenNodeCanBeatTheBestGoal() {
        var g = new Graph<TNode>(TNode.Tree(), ByScore);
        TNode best = null;
        var seen = new List<TNode>();
        foreach (var n in g.Astar()) {
            seen.Add(n);
            // Goals are the nodes named G…; the strict < keeps the first goal on a tie, so G3(5)
            // does not replace G2(5).
            if (n.name.StartsWith("G") && (best == null || n.score < best.score)) best = n;
            if (g.quit(best)) break;
        }
        // G3 ties G2 and its parent B is no better, so the search ends before D, E or H
        Assert.Equal("G2", best.name);
        Assert.Equal("root,A,B,G1,C,G2,G3", Names(seen));
        var bf = new Graph<TNode>(TNode.Tree(), ByScore, 100);
        bf.bestFirst().ToList();
        Assert.False(bf.quit(best)); // only A* quits
    }

    [Fact]
    public void GraphRejectsMisconfiguredSearches() {
        var noSorter = new Graph<TNode>(TNode.Tree());
        Assert.Throws<GraphException>(() => noSorter.Astar().First());
        Assert.Throws<GraphException>(() => noSorter.beam().First());
        Assert.Throws<GraphException>(() => noSorter.bestFirst().First());
        Assert.Throws<GraphException>(() => noSorter.greedy().First());
        // With a Comparison supplied, breadth-first is rejected and beam still needs a width; a
        // width of 0 fails in the constructor itself.
        Assert.Throws<GraphException>(() => new Graph<TNode>(TNode.Tree(), ByScore).breadthFirst().First());
        Assert.Throws<GraphException>(() => new Graph<TNode>(TNode.Tree(), ByScore).beam().First());
        Assert.Throws<GraphException>(() => new Graph<TNode>(TNode.Tree(), ByScore, 0));
    }
}

public class AnnealTests {
    [Fact]
    public void AnnealerMinimisesToTheLowestScore() {
        // near-zero temperature: worse moves are always rejected, so the run is set by the seed
        var a = new Annealer<Walk, Random>(ANNEAL_TYPE.MIN, new Walk { x = 0 }, 1e-6);
        var best = a.solve(new Random(1), CancellationToken.None);
        Assert.Equal(7, best.x);
        Assert.Same(a.bestNode, best);
    }

    [Fact]
    public void AnnealGraphAcceptsBetterMovesAndRejectsWorseWithUndo() {
        var walk = new Walk { x = 0 };
        // Of the 50 nodes taken, 49 are expected to count as strong accepts whatever their score,
        // and with no rejects undo never adds to the list.
        var hot = new AnnealGraph<Walk, Random>(walk, 0, ANNEAL_TYPE.MIN); // T <= 0 accepts all
        hot.search(new Random(2)).Take(50).ToList();
        Assert.Equal(49, hot.totalStrongAccept);
        Assert.Equal(0, hot.totalReject);
        Assert.Empty(walk.undone);

        // sign -1 turns the score into -(x-7)^2, so from x = 3 (score -16) the MAX run climbs to 0
        // at x = 7.
        var up = new Walk { x = 3, sign = -1 };
        var cold = new AnnealGraph<Walk, Random>(up, 1e-6, ANNEAL_TYPE.MAX);
        var scores = cold.search(new Random(3)).Take(200).Select(n => n.score).ToList();
        Assert.Equal(scores.OrderBy(s => s), scores); // MAX never steps down
        Assert.Equal(7, cold.bestNode.x);
        Assert.True(cold.totalReject > 0);
        Assert.Equal(cold.totalReject, up.undone.Count); // clones share the undone list
        Assert.NotSame(cold.currentNode, cold.bestNode);
        Assert.Equal(6.2133, AnnealGraph<Walk, Random>.startTemp(0.1, 100, 0.2), 4);
    }

    [Fact]
    public void AnnealerStopsOnScoreOnStepLimitAndOnCancel() {
        // From x = 0 the scores run 49, 36, 25, 16, 9; x = 4 is the first below stopScore 10, and
        // with worse moves rejected no other node reaches it first.
        var a = new Annealer<Walk, Random>(ANNEAL_TYPE.MIN, new Walk { x = 0 }, 1e-6) { stopOnScore = true, stopScore = 10 };
        a.solve(new Random(4), CancellationToken.None);
        Assert.Equal(4, a.currentNode.x); // first node scoring below 10

        var b = new Annealer<Walk, Random>(ANNEAL_TYPE.MIN, new Walk { x = 0 }, 1) { maxTempSteps = 3, maxTriesAtATemp = 2 };
        b.solve(new Random(5), CancellationToken.None);
        Assert.Equal(3, b.graph.tempSteps);
        Assert.Equal(8, b.nodeCnt); // root + 3 steps of 2 tries + the node that ends it
        // The expected value implies a factor of 0.96 per step: 1 → 0.96 → 0.9216 → 0.884736,
        // checked to nine places.
        Assert.Equal(Math.Pow(0.96, 3), b.graph.temperature, 9);

        var c = new Annealer<Walk, Random>(ANNEAL_TYPE.MIN, new Walk { x = 0 }, 1);
        // An already cancelled token returns the start node unchanged and counts no nodes, not
        // even the root.
        Assert.Equal(0, c.solve(new Random(6), new CancellationToken(true)).x);
        Assert.Equal(0, c.nodeCnt);
    }

    static List<IDoesDist> Line(params double[] xs) => xs.Select(x => (IDoesDist)new Pt { x = x }).ToList();

    [Fact]
    public void TspFindsTheShortestOpenRouteAlongALine() {
        var spots = Line(0, 4, 2, 1, 3, 5);
        // The route is pinned to start at x = 0 and end at x = 5, and the TSP's rand field is
        // seeded so the run repeats.
        var tsp = new TSP(spots, spots[0], spots[5], CancellationToken.None) { rand = new Random(8) };
        tsp.annealer.graph.origTemp = 1e-6; // deterministic acceptance
        tsp.solve();
        var best = tsp.annealer.bestNode;
        Assert.Equal(new double[] { 0, 1, 2, 3, 4, 5 }, best.route.Select(p => ((Pt)p).x));
        Assert.Equal(5, best.score);
    }

    [Fact]
    public void TspMovesKeepEveryStopOnceAndTheFixedEnds() {
        foreach (bool fixedEnds in new[] { true, false }) {
            var spots = Line(0, 9, 3, 7, 1, 8, 2, 5);
            IDoesDist first = fixedEnds ? spots[0] : null, last = fixedEnds ? spots[7] : null;
            var tsp = new TSP(spots, first, last, CancellationToken.None) { rand = new Random(9) };
            var g = tsp.annealer.graph;
            double min = double.MaxValue;
            foreach (var n in g.search(tsp).Take(400)) {
                // Pt has no Equals override, so this compares the very same objects; all x values
                // differ, so matching sorted lists means every stop appears exactly once.
                Assert.Equal(spots.OrderBy(p => ((Pt)p).x), n.route.OrderBy(p => ((Pt)p).x));
                if (fixedEnds) { Assert.Same(first, n.route[0]); Assert.Same(last, n.route[7]); }
                min = Math.Min(min, n.score);
            }
            Assert.Equal(min, g.bestNode.score);
        }
        // a move that leaves the route as it was, then rejected: undo keeps every stop
        var two = Line(0, 1);
        TSPnode a = new TSPnode { route = two }, b = new TSPnode();
        a.two = b.two = new List<TSPnode> { a, b };
        var moved = a.nextNode(new TSP(two, null, null, CancellationToken.None));
        moved.undo();
        Assert.Equal(2, moved.route.Count);
        Assert.Equal(2, a.route.Count);
    }
}

public class CombinatoricsTests {
    static string S(IEnumerable<char> c) => new string(c.ToArray());

    [Fact]
    public void CombineYieldsEveryKSubsetOnceInOrderAndRestarts() {
        var c = new Combine<char>("abcde".ToList(), 3);
        var all = c.combinations().Select(S).ToList();
        Assert.Equal(new[] { "abc", "abd", "abe", "acd", "ace", "ade", "bcd", "bce", "bde", "cde" }, all);
        Assert.Equal(10, c.totReturns);
        Assert.Equal(all, c.combinations().Select(S));
        Assert.Equal("ab", S(new Combine<char>("ab".ToList(), 2).combinations().Single()));
        Assert.Throws<ApplicationException>(() => new Combine<char>("ab".ToList(), 3));
        var fresh = new Combine<char>("abcd".ToList(), 2); // next() without reset
        Assert.Equal(new[] { "ab", "ac" }, new[] { S(fresh.next()), S(fresh.next()) });

        var kept = new List<string>();
        // cut(i) drops the remaining subsets that share the current first i + 1 items: after abd,
        // cut(1) skips abe; after acd, cut(0) skips ace and ade. Take(20) only bounds the loop.
        foreach (var comb in c.combinations().Take(20)) {
            kept.Add(S(comb));
            if (kept.Last() == "abd") c.cut(1); // drop the rest of "ab.."
            if (kept.Last() == "acd") c.cut(0); // drop the rest of "a.."
        }
        Assert.Equal(new[] { "abc", "abd", "acd", "bcd", "bce", "bde", "cde" }, kept);
    }

    [Fact]
    public void PermuteYieldsNFactorialInLexicalOrderAndCutSkipsAPrefix() {
        var p = new Permute<char>("abcd".ToList());
        var all = p.permutations().Select(S).ToList();
        Assert.Equal(24, all.Distinct().Count());
        Assert.Equal(all.OrderBy(s => s, StringComparer.Ordinal), all);
        var fresh = new Permute<char>("abc".ToList()); // next() without restart
        Assert.Equal(new[] { "abc", "acb" }, new[] { S(fresh.next()), S(fresh.next()) });

        var kept = new List<string>();
        foreach (var perm in p.permutations()) {
            kept.Add(S(perm));
            if (kept.Last() == "bacd") p.cut(1); // drop the rest of "ba.."
        }
        Assert.Equal(all.Where(s => s != "badc"), kept);
    }

    [Fact]
    public void PermutorAndHeapPermutatorGiveEveryOrderingOnce() {
        var list = new List<int> { 0, 1, 2, 3 };
        // permute yields the same list object each time, rearranged in place, so each ordering is
        // turned into a string before the next one replaces it.
        var seen = Permutor<int>.permute(list).Select(l => { Assert.Same(list, l); return string.Concat(l); }).ToList();
        Assert.Equal(24, seen.Distinct().Count());

        var heap = new List<string>();
        new HeapPermutator(a => { heap.Add(string.Concat(a)); return false; }, 4).permute();
        Assert.Equal(24, heap.Distinct().Count());

        int[] held = null;
        int calls = 0;
        // Returning true stops the run at 3210; since the order is the same as in the full run,
        // the call count equals that ordering's position in it.
        new HeapPermutator(a => { calls++; held = a; return string.Concat(a) == "3210"; }, 4).permute();
        Assert.Equal("3210", string.Concat(held)); // left at the accepted ordering
        Assert.Equal(heap.IndexOf("3210") + 1, calls);
    }

    [Fact]
    public void KnuthCombinatorMatchesCombineAndStopsOnRequest() {
        var knuth = new List<string>();
        new KnuthCombinator(5, 3, c => { knuth.Add(string.Concat(c)); return false; }).combination();
        var combine = new Combine<int>(Enumerable.Range(0, 5).ToList(), 3).combinations().Select(l => string.Concat(l));
        Assert.Equal(combine, knuth);

        var upTo = new List<string>();
        new KnuthCombinator(5, 3, c => { upTo.Add(string.Concat(c)); return upTo.Last() == "124"; }).combination();
        // Returning true after 124 stops the run, so the list holds every triple before 134, the
        // one that would have come next.
        Assert.Equal(knuth.TakeWhile(s => s != "134"), upTo);
    }

    [Fact]
    public void CartesianTakesOneFromEachListLastListFastest() {
        var x = new Cartesian<int>(new List<List<int>> { new List<int> { 1, 2 }, new List<int> { 10, 20, 30 } });
        var all = x.cartesian().ToList();
        Assert.Equal(6, x.totalElements);
        Assert.Equal(new[] { "1,10", "1,20", "1,30", "2,10", "2,20", "2,30" }, all.Select(l => string.Join(",", l)));
        Assert.Equal(6, all.Select(l => string.Join(",", l)).Distinct().Count());
    }
}

public class CommonTests {
    [Fact]
    public void RandListDrawsSubsetsAndShufflesReachingEveryOrder() {
        var r = new Random(11);
        var src = new List<int> { 1, 2, 3, 4, 5 };
        Assert.Contains(RandList<int>.randomElement(src, r), src);
        Assert.Contains(RandList<int>.randomElement(src.ToArray(), r), src);
        var sub = RandList<int>.randomSubset(src, 3, r);
        Assert.Equal(3, sub.Distinct().Count());
        Assert.Subset(new HashSet<int>(src), new HashSet<int>(sub));
        Assert.Equal(src, RandList<int>.randomSubset(src, 9, r).OrderBy(i => i)); // capped at all
        Assert.Equal(src, RandList<int>.shuffledList(src, r).OrderBy(i => i));
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, src); // caller's list untouched

        // With a seeded Random, 300 shuffles of three items must produce all 3! = 6 orders, for
        // both list and array input; a shuffle that could not reach some order would fail.
        Func<List<int>>[] shufflers = { () => RandList<int>.shuffledList(new List<int> { 1, 2, 3 }, r),
                                         () => RandList<int>.shuffledList(new[] { 1, 2, 3 }, r) };
        foreach (var shuffle in shufflers)
            Assert.Equal(6, Enumerable.Range(0, 300).Select(_ => string.Concat(shuffle())).Distinct().Count());
    }

    [Fact]
    public void SetDiffKeepsOrderAndIntersectKeepsItemsInAllSets() {
        // Every element of the first list that is not in the second is kept, with duplicates and
        // order: removing 2 and 4 from 1,2,3,1,4 leaves 1,3,1.
        Assert.Equal(new[] { 1, 3, 1 }, Set<int>.diff(new List<int> { 1, 2, 3, 1, 4 }, new List<int> { 2, 4 }));
        var sets = new List<List<int>> { new List<int> { 1, 2, 3, 4 }, new List<int> { 5, 3, 2, 4 }, new List<int> { 2, 3, 9 } };
        Assert.Equal(new[] { 2, 3 }, Set<int>.intersect(sets));
        Assert.Same(sets[0], Set<int>.intersect(sets.Take(1).ToList()));
        Assert.Null(Set<int>.intersect(new List<List<int>>()));
    }

    [Fact]
    public void InsertSortedPlacesBeforeFirstNotSmallerElement() {
        var l = new List<string> { "b1", "d1" };
        Comparison<string> byLetter = (a, b) => a[0].CompareTo(b[0]);
        // Trace from b1,d1: c1 goes before d1, a1 before b1, e1 at the end, and b2 before b1,
        // since an equal key is not smaller.
        foreach (var s in new[] { "c1", "a1", "e1", "b2" }) Common.insertSorted(l, s, byLetter);
        Assert.Equal(new[] { "a1", "b2", "b1", "c1", "d1", "e1" }, l);
    }

    [Fact]
    public void NormalRandHasTheRequestedMeanAndSpread() {
        var r = new Random(12);
        // There are 20000 seeded draws; the mean's standard error is 2/√20000 ≈ 0.014, so ±0.05
        // allows about 3.5 of them.
        var xs = Enumerable.Range(0, 20000).Select(_ => Common.normalRand(r, 10, 2)).ToList();
        double mean = xs.Average(), sd = Math.Sqrt(xs.Sum(x => (x - mean) * (x - mean)) / xs.Count);
        Assert.InRange(mean, 9.95, 10.05);
        Assert.InRange(sd, 1.95, 2.05);
    }

    [Fact]
    public void InterpolatorFollowsTheLineThroughBothPoints() {
        var line = new Interpolator(new[] { 2.0, 4.0 }, new[] { 5.0, 9.0 });
        Assert.Equal(5, line.linear(2));
        Assert.Equal(9, line.linear(4));
        Assert.Equal(1, line.linear(0));
    }

    [Fact]
    public void ConvexMinFindsTheBottomOfAConvexFunction() {
        float x;
        // (v-3)^2+1 searched over [0, 10] has its minimum of 1 at v = 3; an x that is off by 0.02
        // still gives y = 1.0004, which is inside the range.
        float y = new ConvexMin(v => (v - 3) * (v - 3) + 1).getMin(0, 10, 0.01f, out x);
        Assert.InRange(x, 2.98f, 3.02f);
        Assert.InRange(y, 1f, 1.001f);
    }
}
