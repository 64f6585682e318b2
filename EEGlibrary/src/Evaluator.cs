using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RDparser;
using Calc = System.Func<double[], double>;
using Term = System.Collections.Generic.KeyValuePair<string, System.Func<double[], double>>;

namespace EEGlibrary
{
    /// <summary>
    /// Parses a Derived formula over numbers, variable names, + - * / and parentheses ('#' starts
    /// a comment), and evaluates it for each sample. The grammar has no left recursion, since the
    /// parser searches depth-first; the tails fold to the left, so a-b-c is (a-b)-c.
    /// </summary>
    public class Evaluator : GeneralParser
    {
        Calc formula;
        string[] lines;
        /// <summary>
        /// The value of the last evaluation; NaN before any.
        /// </summary>
        public double last = double.NaN;
        double low = double.NaN;
        double high = double.NaN;

        class Formula : ParseResult
        {
            public Calc value;
            public RDError error;

            public override bool betterThan(ParseResult bestQuery)
            {
                return bestQuery == null;
            }
        }

        public Evaluator()
        {
            string[] names = { "NUMBER", "NAME", "PLUS", "MINUS", "TIMES", "DIVIDE", "LPAREN", "RPAREN" };
            string[] patterns = { @"^[0-9]+(\.[0-9]+)?", @"^[A-Za-z_][A-Za-z0-9_]*", @"^\+", @"^-", @"^\*", @"^/", @"^\(", @"^\)" };
            terminals = new List<TermDef>(names.Length);
            for (int i = 0; i < names.Length; i++) terminals.Add(new TermDef(names[i], i, new Regex(patterns[i])));
            ruleList = RDGrammar.makeRuleText(new List<string> {
                "sum : product sumTail",
                "sumTail : PLUS product sumTail",
                "sumTail : MINUS product sumTail",
                "sumTail : EMPTY",
                "product : factor productTail",
                "productTail : TIMES factor productTail",
                "productTail : DIVIDE factor productTail",
                "productTail : EMPTY",
                "factor : NUMBER",
                "factor : NAME",
                "factor : LPAREN sum RPAREN" });
            rootRule = "sum";
        }

        /// <summary>
        /// Makes text the formula; false, with the error and its position, when it does not
        /// parse or names an unknown variable.
        /// </summary>
        public new bool parse(string text, out RDError error)
        {
            reset();
            lines = text.Split('\n');
            Formula result = (Formula)base.parse(text, out error);
            if (error == null && result == null) error = new RDError("failed to parse");
            if (error == null) error = result.error;
            if (error != null) return false;
            formula = result.value;
            return true;
        }

        /// <summary>
        /// Drops the formula, the last value and the range seen.
        /// </summary>
        public void reset()
        {
            formula = null;
            last = low = high = double.NaN;
        }

        /// <summary>
        /// The formula's value for one sample's values (NaN without a formula).
        /// </summary>
        public double evaluate(double[] values)
        {
            if (formula == null) return double.NaN;
            last = formula(values);
            if (!double.IsNaN(last) && !double.IsInfinity(last))
            {
                low = double.IsNaN(low) ? last : Math.Min(low, last);
                high = double.IsNaN(high) ? last : Math.Max(high, last);
            }
            return last;
        }

        /// <summary>
        /// Where v lies, 0..1, in the range of the values seen since reset; 0 when that range
        /// cannot say.
        /// </summary>
        public double normal(double v)
        {
            if (double.IsNaN(v) || !(high > low)) return 0;
            return Math.Max(0, Math.Min(1, (v - low) / (high - low)));
        }

        public override ParseResult newResult()
        {
            return new Formula();
        }

        public override void process(ParseTree node)
        {
            List<ParseTree> c = node.child;
            switch (node.ruleHead.asString)
            {
                case "NUMBER":
                    double number = double.Parse(node.ruleHead.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    node.result = new Calc(v => number);
                    break;
                case "NAME":
                    node.result = variable((TermDef)node.ruleHead);
                    break;
                case "factor":
                    node.result = c.Count == 1 ? c[0].result : c[1].result;
                    break;
                case "sumTail":
                case "productTail":
                    var tail = new List<Term>();
                    if (c.Count > 0)
                    {
                        tail.Add(new Term(c[0].ruleHead.ToString(), (Calc)c[1].result));
                        tail.AddRange((List<Term>)c[2].result);
                    }
                    node.result = tail;
                    break;
                case "sum":
                case "product":
                    node.result = fold((Calc)c[0].result, (List<Term>)c[1].result);
                    ((Formula)untypedResult).value = (Calc)node.result;
                    break;
            }
        }

        Calc variable(TermDef name)
        {
            int indx = Sample.variables.IndexOf(name.text);
            if (indx < 0 || indx == Sample.derivedIndx)
            {
                Formula result = (Formula)untypedResult;
                if (result.error == null)
                {
                    result.error = new RDError(name.lineNumber, lines[name.lineNumber].TrimEnd('\r'), name.posInLine);
                }
                return v => double.NaN;
            }
            return v => v[indx];
        }

        static Calc fold(Calc first, List<Term> tail)
        {
            Calc value = first;
            foreach (var term in tail)
            {
                Calc left = value;
                Calc right = term.Value;
                switch (term.Key)
                {
                    case "+": value = v => left(v) + right(v); break;
                    case "-": value = v => left(v) - right(v); break;
                    case "*": value = v => left(v) * right(v); break;
                    default: value = v => left(v) / right(v); break;
                }
            }
            return value;
        }
    }
}
