/*
 * Draws charts of the per-variable data held by a Sampler through a shared Charter: bar charts of
 * the latest block means, spline curves, a box plot of baseline against performance samples, and
 * summary bars. Each graphing method gathers its values for every variable in Sample.variables,
 * hands them to one Charter add call and then calls displayUpdates. Bars and curves are limited to
 * the variable names set by init, so init must run before graphBlocks or graphCurves.
 */
using EEGlibrary;
using System.Collections.Generic;

namespace EEG {
    public class Grapher {
        public enum SummaryType { BASE, PERF, RATIO, DIFF };

        public Charter charter;
        /// <summary>
        /// Names of the variables to plot; it stays null until init sets it.
        /// </summary>
        List<string> selections;

        public Grapher(Charter charter) { this.charter = charter; }

        /// <summary>
        /// Plots one bar per variable from the last point of each curve, marking which indices are
        /// selected for highlighting.
        /// </summary>
        public void graphBlocks(Sampler sampler, int derivedIndx,  Grader grader) {
            double[] lastAvgs = new double[Sample.variables.Count];
            List<int> indxSelected = new List<int>(Sample.variables.Count);
            for (int idx = 0; idx < Sample.variables.Count; idx++) {
                List<DataPoint> blockMeans = sampler.curveData[idx];
                if (blockMeans.Count > 0) {
                    int n = blockMeans.Count - 1;
                    // The newest block mean is the last entry; for example, a curve with 5 points
                    // gives blockMeans[4].
                    lastAvgs[idx] = blockMeans[n].value;
                }
                else { lastAvgs[idx] = double.NaN; }

                if (selections.Contains(Sample.variables[idx])) { indxSelected.Add(idx); }
            }
            charter.addBars(lastAvgs, Sample.variables, indxSelected, derivedIndx, grader, sampler.lastSampleTime);
            charter.displayUpdates();
        }

        public void graphBox(Sampler sampler, Grader grader, string boxTitle) {
            // The box is skipped when both sample lists are empty, but the display is still
            // refreshed.
            if ((sampler.baseSelectSamps.Count > 0) || (sampler.perfSelectSamps.Count > 0)) {
                charter.addBox(sampler.baseSelectSamps, "baseline", sampler.perfSelectSamps, "performance", grader, boxTitle, sampler.lastSampleTime);
            }
            charter.displayUpdates();
        }

        public void graphCurves(Sampler sampler, int derivedIndx, Grader grader) {
            // get all of the series data
            for (int i = 0; i < Sample.variables.Count; i++) {
                if (selections.Contains(Sample.variables[i])) { // if user has indicated this variable to graph
                    // Curves are drawn only once a variable has at least 3 points; shorter series
                    // are left out.
                    if (sampler.curveData[i].Count >= 3) {
                        bool usePerfTrigger = false;
                        // With no grader every curve gets usePerfTrigger false; otherwise only the
                        // variable at grader.perfIndx gets true.
                        if (grader != null) { usePerfTrigger = i == grader.perfIndx; }
                        charter.addSplines(sampler.curveData[i], Sample.variables[i], i == derivedIndx, usePerfTrigger, grader);
                    }
                }
            }

            charter.displayUpdates();
        }

        internal void graphSummary(Sampler sampler, SummaryType type) {
            // OK - here all of the available data is gathered to a single "bar" with errorbars
            // saving the data of each different variable (x) in the lists of "means" and "titles"

            List<double> means = new List<double>(Sample.variables.Count + 1);
            List<string> titles = new List<string>(Sample.variables.Count + 1);
            // Every pass of the loop sets this again, so the title chosen for the last variable is
            // used; with no variables it stays empty.
            string graphTitle = "";

            for (int x = 0; x < Sample.variables.Count; x++) {
                double ty = 0; // y value to be plotted
                bool star = false;

                if (type == SummaryType.BASE) {
                    ty = sampler.baselineData[x].mean;
                    graphTitle = "Average Baseline Values";
                }
                else if (type == SummaryType.RATIO) {
                    if (sampler.baseSamples > 0) {
                        // A baseline mean of zero gives Infinity, or NaN when the performance mean
                        // is also zero; the check below drops such values.
                        ty = sampler.performanceData[x].mean / sampler.baselineData[x].mean;
                        if (sampler.diffSignificant(x)) { star = true; }
                        graphTitle = "Performance/Baseline";
                    }
                    else { graphTitle = "No Baseline Samples"; }
                }
                else if (type == SummaryType.DIFF) {
                    ty = sampler.performanceData[x].mean - sampler.baselineData[x].mean;
                    if (sampler.diffSignificant(x)) { star = true; }
                    graphTitle = "Performance - Baseline";
                }
                else if (type == SummaryType.PERF) {
                    ty = sampler.performanceData[x].mean;
                    graphTitle = "Average Performance Values";
                }

                // Dropped values take their titles with them, so means and titles stay paired but
                // may hold fewer entries than there are variables.
                if (!(double.IsNaN(ty) || double.IsInfinity(ty))) {  // if graphable
                    means.Add(ty);
                    string title = Sample.variables[x];
                    // The asterisk marks a variable whose baseline/performance difference the
                    // sampler reports as significant.
                    if (star) { title += "*"; }
                    titles.Add(title);
                }
            }

            charter.addSummary(means, titles, graphTitle, sampler.lastSampleTime);
            charter.displayUpdates();
        }

        public void init(List<string> newSelections) {
            // Copies the list, so later changes to the caller's list do not alter what is graphed;
            // the charter is cleared for the new selection.
            this.selections = new List<string>(newSelections);
            charter.reset();
        }
    }
}
