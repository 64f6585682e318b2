using System;
using System.Collections.Generic;
using System.Linq;

using System.Text.RegularExpressions;
using System.IO;

namespace RDparser {
    // ************************************************************

    public class DFSNode : Search.IGNode<DFSNode> {
        /// <summary>
        /// Search nodes share ParseTree objects, so a child's choices are written into the same
        /// tree the parent points at.
        /// </summary>
        public DFSNode theParent;
        public string type = "fc";
        public ParseTree parseTree;
        /// <summary>
        /// Goals still to be expanded or matched. The top is the leftmost pending symbol, which
        /// gives a leftmost derivation.
        /// </summary>
        public Stack<ParseTree> goalStack;
        public List<TermDef> input;
        public int nextInput;
        /// <summary>
        /// This is static, so only one RDparser can drive a search at a time. doParse sets it
        /// before searching.
        /// </summary>
        public static RDparser parser;
        public ulong nodeNumbr;

        public DFSNode() {
            goalStack = new Stack<ParseTree>(10);
        }

        #region ------------ Search Phase -------------
        public DFSNode parent { get { return theParent; } set { theParent = value; } }

        /// <summary>
        /// Copies the goal stack so siblings can pop and push without disturbing each other. The
        /// ParseTree nodes on it are still shared.
        /// </summary>
        public DFSNode clone() {
            DFSNode newNode = (DFSNode)MemberwiseClone();
            // ToArray lists the top first, so pushing from the end rebuilds the same order.
            ParseTree[] goals = goalStack.ToArray();
            newNode.goalStack = new Stack<ParseTree>(goalStack.Count + 10);
            for (int i = goals.Length - 1; i >= 0; i--) {
                newNode.goalStack.Push(goals[i]);
            }
            // Numbers come from the running parser's counter, which doParse resets to zero for
            // each parse.
            newNode.nodeNumbr = parser.nodeNumber++;
            // The caller sets the tree node this clone expands.
            newNode.parseTree = null;
            return newNode;
        }


        /// <summary>
        /// Expands the top goal with the first rule whose head matches it. No child is made when
        /// the goals are empty or the top is a terminal that did not match the input, which ends
        /// that branch.
        /// </summary>
        public DFSNode firstChild() {
            if (goalStack.Count == 0)
                return null;

            if (goalStack.Peek().ruleHead.isTerminal)
                return null;

            // This node stays unchanged, so nextSibling can start again from it with a later rule.
            DFSNode savedState = clone();
            savedState.parent = this;
            savedState.parseTree = savedState.goalStack.Pop();      // rule head
                     
            // Rules are tried in list order, so grammar order decides which parse is found first.
            for (int r = 0; r < parser.rules.Count; r++) {
                Rule rule = parser.rules[r];
                // Heads are compared by symbolInt, which getRules assigns once for each distinct
                // symbol name.
                if (rule.head.symbolInt == savedState.parseTree.ruleHead.symbolInt) {
                    savedState.parseTree.ruleNumber = r;
                    savedState.parseTree.species = rule.rText.species;
                    savedState.parseTree.asString = rule.rText.text;
                    savedState.pushTail(rule, savedState.parseTree);   // add new children to tree node and push on stack
                    savedState.reduceInput();
                    return savedState;
                }
            }
            
            return null;   // should not get here
        }


        /// <summary>
        /// Tries the next alternative for the goal the parent expanded. The search resumes after
        /// this node's rule number, so each rule is tried at most once per goal.
        /// </summary>
        public DFSNode nextSibling() {
            if (parent == null)
                return null;

            // A rule number at the end of the list means no alternatives are left.
            if (parseTree.ruleNumber + 1 >= parser.rules.Count)
                return null;

            if (parent.goalStack.Peek().ruleHead.isTerminal)
                return null;

            // The clone starts from the parent's state, as if this node's expansion had never
            // happened.
            DFSNode savedState = parent.clone();
            savedState.parent = parent;
            savedState.type = "ns";
            savedState.parseTree = savedState.goalStack.Pop();    // rule head

            // Reusing the popped ParseTree means the new choice overwrites the old ruleNumber and
            // children in the shared tree.
            for (int r = parseTree.ruleNumber + 1; r < parser.rules.Count; r++) {
                Rule rule = parser.rules[r];
                if (rule.head.symbolInt == savedState.parseTree.ruleHead.symbolInt) {    // get ruleHead from input rule
                    savedState.parseTree.ruleNumber = r;
                    savedState.parseTree.species = rule.rText.species;
                    savedState.parseTree.asString = rule.rText.text;
                    savedState.pushTail(rule, savedState.parseTree);     // add to child
                    savedState.reduceInput();
                    return savedState;
                }
            }
          
            return null;   // should not get here
        }

        public ulong nodeNumber {
            get {
                return nodeNumbr;
            }
        }
        #endregion

        /// <summary>
        /// The children are added in rule order and then pushed in reverse. That leaves the first
        /// tail symbol on top of the stack.
        /// </summary>
        private void pushTail(Rule rule, ParseTree parent) {
            parent.child = new List<ParseTree>(rule.tail.Count);
            foreach (SymbolDef goal in rule.tail) {
                // EMPTY symbols make no child. An all-EMPTY rule expands to nothing and consumes
                // no input.
                if (!(goal.ToString() == "EMPTY")) {
                    parent.child.Add(new ParseTree(goal));
                }
            }

            for (int i = parent.child.Count - 1; i >= 0; i--) {
                goalStack.Push(parent.child[i]);
            }
        }


        /// <summary>
        /// Matches terminal goals against the tokens in order. It stops at the first goal that is a
        /// nonterminal or that does not match the next token.
        /// </summary>
        private void reduceInput() {
            while (goalStack.Count > 0 && nextInput < input.Count &&
                goalStack.Peek().ruleHead.symbolInt == input[nextInput].symbolInt) {
                ParseTree pt = goalStack.Pop();
                // The ParseTree now points at the token clone, so walkers can read its matched
                // text and position.
                pt.ruleHead = input[nextInput];
                pt.species = "terminal";
                nextInput++;
            }

        }

        // ------- Best-First Search specific Properties --------
        public double score {
            get {
                return 0.0;
            }
        }


        #region -------------- Search only --------------
        // ------ just for debugging ----
        public override string ToString() {
            return type + ":" + parseTree.ruleHead.asString
                + "-" + parser.rules[parseTree.ruleNumber].rText.text;
        }
        #endregion

    }


    // ************************************************************
    public class GeneralParser : RDGrammar {
        public ParseResult untypedResult;       // needed by parse()

        // inherits everything from its base class; must re-declare base constructor
        public GeneralParser() : base(null, null) { }

        /// <summary>
        /// Expects process to have already set each child's result to a string. For example,
        /// results "a" and "b" give "a b ", with a trailing space.
        /// </summary>
        public string mergeChildren(ParseTree node) {
            string s = "";
            foreach (ParseTree c in node.child)
                s = s + (string)c.result + " ";
            return s;
        }


        // virtual methods to be overriden by subclasses
        public virtual ParseResult newResult() {
            throw new ApplicationException("sublclasses must implement newQuery");
        }

        /// <summary>
        /// Lists every complete parse of the query and keeps the one that betterThan ranks highest.
        /// Returns null when the grammar or lexer fails or no parse is better.
        /// </summary>
        public ParseResult parse(string queryString, out RDError error) {
            error = null;
            untypedResult = newResult();
            ParseResult bestResult = null;
            // "#" is the comment mark, so text after it on a line is not tokenized.
            RDparser parser = new RDparser(new StringReader(queryString), terminals, ruleList, "#");
            if (parser.error != null) {
                error = parser.error;
                return null;
            }
            SymbolDef startSymbol = parser.grammar.matchSymbol(rootRule);
           
            // doParse yields one shared tree object that the search keeps changing. Each tree is
            // walked right away, before the next one is asked for.
            foreach (ParseTree parseTree in parser.doParse(startSymbol)) {

                // The error null tree is yielded at the end, after any successful parses, so an
                // earlier result can be returned alongside the error.
                if (parser.error != null) {
                    error = parser.error;
                    return bestResult;
                }

                untypedResult = newResult();
                walkTree(parseTree);
                untypedResult.setType();
                // The first call passes null, so betterThan must accept a null bestQuery.
                if (untypedResult.betterThan(bestResult)) {
                    bestResult = untypedResult;
                }
            }
            return bestResult;
        }

        public virtual void process(ParseTree node) {
            throw new ApplicationException("subclasses must implement process");
        }

        /// <summary>
        /// Post-order walk: children are processed before their parent, so process can combine the
        /// children's results.
        /// </summary>
        public void walkTree(ParseTree node) {
            foreach (ParseTree c in node.child) walkTree(c);
            process(node);
        }
        public virtual Regex getPrompt() {
            throw new ApplicationException("subclasses must implement getPrompt()");
        }
    }
    // ************************************************************
    /// <summary>
    /// this is the base class the return type of parse();
    /// it mostly acts as an interface; it is extended with
    /// default methods that usually need to be overridden.
    /// </summary>
    public class ParseResult {
        public virtual bool betterThan(ParseResult bestQuery) {
            throw new ApplicationException("subclasses must implement betterThan");
        }
        public virtual void setType() {
        }
    }
    // ************************************************************
    public class RDGrammar {
        public List<RuleText> ruleList;
        public List<TermDef> terminals;
        public List<SymbolDef> allSymbols;
        public string rootRule;

        public Dictionary<string, List<string>> termPhrases = new Dictionary<string, List<string>>(40);

        ///<summary>constructor:</summary>
        public RDGrammar(List<RuleText> aRuleList, List<TermDef> terminals) {
            ruleList = aRuleList;
            this.terminals = terminals;
            allSymbols = new List<SymbolDef>(40);
        }

        /// <summary>
        /// Terminals come first in allSymbols. Each new name gets symbolInt equal to its index, so
        /// matchSymbol by name and symbolInt stay consistent. Calling this twice on one grammar
        /// would add the terminals again.
        /// </summary>
        public List<Rule> getRules(out string errMsg) {
            allSymbols.AddRange(terminals);          // the 1st n symbols are the terminals; nonterminal rhs symbols are added in below
            errMsg = null;
            var rules = new List<Rule>(200);
            foreach (RuleText rText in ruleList) {
                // The split on ':' and spaces makes "expr: term PLUS expr" give the head expr and
                // the tail term PLUS expr.
                string[] words = rText.text.Split(new char[] { ':', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                SymbolDef aSymbol = matchSymbol(words[0]);    // the rule head is the first word in the rule
                if (aSymbol != null && aSymbol.isTerminal) {
                    throw new ApplicationException("head of rule is a terminal: " + rText);
                }
                if (aSymbol == null) {      // if we can't find this rule head in the existing symbol list,
                    aSymbol = new SymbolDef(words[0], allSymbols.Count);     // add a new rule-head symbol to the symbol list
                    allSymbols.Add(aSymbol);
                }
                // words.Length-1 is the tail size. Rule numbers are positions in the list, which
                // matches how the search indexes parser.rules.
                Rule rule = new Rule(aSymbol, rules.Count, rText, words.Length-1);
                for (int i = 1; i < words.Length; i++) {   // going through the rule symbols at the rhs of the rule, from left to right
                    aSymbol = matchSymbol(words[i]);
                    if (aSymbol == null) {
                        aSymbol = new SymbolDef(words[i], allSymbols.Count);
                        allSymbols.Add(aSymbol);
                    }
                    rule.tail.Add(aSymbol);
                }
                rules.Add(rule);
            }
            // Returns null with errMsg set when any nonterminal in a tail has no rule.
            if (rulesAreOK(rules, out errMsg)) {
                return rules;
            }
            return null;
        }
        /// <summary>
        /// add the locations in the ruleList of the right rules
        /// </summary>
        /// <param name="bnf">list of rules as text</param>
        /// <returns></returns>
        public static List<RuleText> makeRuleText(List<string> bnf) {
            // species holds the rule's index in the list as a string, such as "0", "1" and so on.
            List<RuleText> ruleText = new List<RuleText>(bnf.Count);       // one for each BFN rule line
            for(int i = 0; i < bnf.Count; i++) {
                ruleText.Add(new RuleText(bnf[i], i.ToString()));
            }
            return ruleText;
        }

        public bool rulesAreOK(List<Rule> rules, out string errMsg) {
            errMsg = null;
            foreach (Rule rule in rules) {
                foreach (SymbolDef goal in rule.tail) {
                    // EMPTY is allowed without a rule because pushTail drops it.
                    if (!goal.isTerminal && goal.asString != "EMPTY") {
                        bool found = false;
                        foreach (Rule otherRule in rules) {
                            if (otherRule.head.symbolInt == goal.symbolInt) {
                                found = true;
                                break; // go to the next rule
                            }
                        }
                        if (!found) {
                            errMsg = "Cannot find rule to match goal: " +
                                goal.asString + " in rule: " + rule.rText.text;
                            return false;
                        }
                    }
                }
            }
            return true;
        }




        public SymbolDef matchSymbol(string sym) {
            foreach (SymbolDef s in allSymbols) {
                if (sym == s.asString) return s;
            }
            return null;
        }
    }
    // ************************************************************
    public class RDError {
        public int lineNumber;
        public int pos;
        public string line = "";
        public DFSNode bestNode;
        private string errMsg;

        /// <summary>
        /// pos is a column in line. It is used to place the caret in ToString.
        /// </summary>
        public RDError(int lineNumber, string line, int pos, DFSNode bestNode = null) {
            this.lineNumber = lineNumber;
            this.line = line;
            this.pos = pos;
            this.bestNode = bestNode;
        }
        public RDError(string someError) {
            errMsg = someError;
        }

        public override string ToString() {
            if (errMsg != null)
                return errMsg;
            return ToString(true);
        }

        public string ToString(bool doLineNumber=false) {
            if (errMsg != null)
                return errMsg;
            string s = "parse error";
            string p = " ";
            if (doLineNumber) {
                p = " line " + lineNumber;
            }

            string retVal = s;
            // For line "abc" and pos 1 this produces "a^bc". When pos is at or past the end, the
            // caret is appended.
            if (line.Length > 0 && pos >= 0) {
                retVal = "parse error at " + p + " pos " + pos + ": ";
                if (pos >= line.Length) {
                    retVal = retVal + line + "^";
                } else {
                    retVal = retVal + line.Substring(0, pos) + "^"
                        + line.Substring(pos);
                }
            }

            return retVal;
        }
    }


    // ************************************************************
    /// <summary>
    /// A SymbolDef represents a nonterminal; TermDef extends
    /// it to represent terminals that are matched against input.
    /// 
    /// In particular, if you need a method that works for nonterminals,
    /// add a virtual method to the base class and implement it
    /// for nonterminals.
    /// </summary>
    public class SymbolDef {
        public int symbolInt;
        public string asString;
        /// <summary>
        /// SymbolDef constructor:
        /// </summary>
        /// <param name="aString">the string value of the symbol</param>
        public SymbolDef(string aString, int symInt) {

            this.symbolInt = symInt;
            asString = aString;
        }

        public virtual bool isTerminal {
            get {
                return false;
            }
        }
        /// <summary>
        /// return the symbol's string value
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            return asString;
        }
    }
    // ************************************************************
    /// <summary>
    /// A terminal defined by a regular expression; clones of it
    /// hold the matched text and its position in the input.
    /// </summary>
    public class TermDef : SymbolDef {
        public string text; //the matched string

        public int lineNumber;
        public string line;
        public Regex regEx;
        public int posInLine = -1;

        /// <summary>
        /// ------------ constructors ------------
        /// </summary>
        /// <param name="aString">terminal name as a string</param>
        /// <param name="regEx">regex of terminal</param>
        ///

        public TermDef(string aString, int symInt, Regex regEx) : base(aString, symInt) {
            this.regEx = regEx;
        }

        public TermDef(string aString, int symInt, List<string> regexList)
            : this(aString, symInt, makeRegEx(regexList)) {
        }

        public TermDef clone() {
            return (TermDef)this.MemberwiseClone();
        }

        public override bool isTerminal {
            get {
                return true;
            }
        }

        /// <summary>
        /// Each word in a pattern must be followed by whitespace, and the patterns are joined as
        /// alternatives. For example, "order by" becomes "(order[\s]+by[\s]+)". That trailing
        /// whitespace is why the scanner appends a space to every line.
        /// </summary>
        public static Regex makeRegEx(List<string> regexList) {
            var regdexList = new List<string>(regexList.Count + 5);
            foreach (var rdex in regexList) {
                string[] words = rdex.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string r = "";
                foreach (var w in words) {
                    r = r + w + @"[\s]+";
                }
                regdexList.Add(r);
            }

            string regXtn = "";
            for (int i = 0; i < regdexList.Count; i++) {
                string r = "(" + regdexList[i] + ")";
                if (i == 0) {
                    regXtn = r;
                } else {
                    regXtn = regXtn + "|" + r;
                }
            }
            // The pattern is not anchored. The scanner accepts only matches that start at index 0.
            return new Regex(regXtn);
        }


        /// <summary>
        /// returns the matched text.
        /// </summary>
        public override string ToString() {
            return text;
        }
    }

    // ************************************************************
    /// <summary>
    /// This is here because we need to strip out comments
    /// as we parse, and in spite of their arguable existence
    /// in grammars traditionally, we do really want and
    /// need to support comments, at least for testing,
    /// so that test cases with expected results can be
    /// embedded almost directly with the queries that are
    /// tested.
    /// </summary>
    public class Lexer : IDisposable {
        public bool err;
        public RDError theError;
        private List<TermDef> input = new List<TermDef>(750);
        TextReader textReader;
        public List<string> theLines;
        private string commentMark;
        List<TermDef> termDefs;

        /// <summary>
        /// In most cases, you will only need to supply the
        /// TextReader and the comment mark; regular
        /// expressions are applied anywhere a match is
        /// possible in the input.
        /// </summary>
        /// <param name="textReader">the input source as a TextReader</param>
        /// <param name="commentMark">the comment mark for the file - usually # or //</param>
        public Lexer(TextReader textReader, List<TermDef> termDefs,
            string commentMark = null) {
            this.textReader = textReader;
            this.termDefs = termDefs;
            this.commentMark = commentMark;
        }
        public virtual void Dispose() {
            textReader.Dispose();
        }

        public List<string> getLines(out RDError err) {
            err = null;
            // Starts at -1 so that it holds the index of the last line read.
            int lineNumber = -1;
            theLines = new List<string>(100);
            string line = null;
            try {
                while ((line = textReader.ReadLine()) != null) {
                    theLines.Add(line);
                    lineNumber++;
                }
            } catch (Exception exception) {
                err = new RDError(lineNumber, " Lexer io error: " +
                    exception.Message, 0);
            }
            return theLines;
        }

        /// <summary>
        /// This method tokenizes the input based on the terminal definitions.
        /// </summary>
        /// <returns></returns>
        public virtual List<TermDef> scanner() {
            // theLines is a list of lines from the input file
            // theLines should be immutable in scanner
            getLines(out theError);

            if (theLines == null || err) {
                return null;
            }
            if (theLines.Count == 0) {
                theError = new RDError(0, " No input to parse ", 0);
                return null;
            }

            input.Clear();
            for (int lineNumber = 0; lineNumber < theLines.Count; lineNumber++) {
                // The added space lets the last word on a line satisfy the whitespace that
                // makeRegEx requires after each word.
                string line = theLines[lineNumber] + " ";     // silk purse from sow's ear hack
                // pos counts the characters consumed so far, so token positions refer to the
                // original line.
                int pos = 0;     // the position in the line of characters already found
                while (line.Length > 0) {
                    Match m = new Regex(@"^\s+").Match(line);   // remove white space at the beginning
                    if (m.Success) {
                        pos += m.Length;
                        line = line.Substring(m.Length);
                    }
                    // ----- done with white space

                    if (line.Length == 0) break;
                    if (commentMark != null && line.Substring(0, commentMark.Length) == commentMark) break;
                    // ----- done with comment lines

                    bool match = false;
                    // The first terminal in list order that matches wins, so more specific
                    // terminals must come before general ones.
                    foreach (TermDef td in termDefs) {
                        m = td.regEx.Match(line);    // try to match at the beginning
                        // A zero-length match would consume nothing and loop forever, so it is
                        // rejected.
                        if (m.Success && m.Index == 0 && m.Length > 0) {
                            TermDef t = td.clone();
                            t.lineNumber = lineNumber;
                            t.posInLine = pos;
                            // This holds the rest of the line from the token onward, not the whole
                            // line.
                            t.line = line;
                            t.text = m.Value.Trim();         // get teh (unclean) text
                            pos = pos + m.Length;
                            line = line.Substring(m.Length);
                            input.Add(t);
                            match = true;
                            break;
                        }
                    }
                    if (!match) {
                        // The error points at the first character that no terminal can match.
                        theError = new RDError(lineNumber, theLines[lineNumber], pos);
                        return null;     // syntax error
                    }
                }
            }
            if (input.Count == 0) {
                theError = new RDError(0, " No input to parse ", 0);
                return null;
            }
            return input;
        }
    }


    // ************************************************************
    // CODE STARTS HERE!
    public class RDparser {
        public List<Rule> rules;
        public bool parseOK;
        public int nodesSearched;
        public DFSNode root;
        public DFSNode result;
        public ulong nodeNumber;
        public Lexer lexer;
        public int bytesRead;
        public RDError error;
        public RDGrammar grammar;
        public List<TermDef> input;

        int parseCount;
        public RDparser(StringReader reader, List<TermDef> terminals, List<string> bnf, string commentMark = null) :
            this(reader, terminals, RDGrammar.makeRuleText(bnf), commentMark)  { }

        public RDparser(StringReader reader, List<TermDef> terminals, List<RuleText> bnf,
            string commentMark = null) {
            // reader is the stream containing the  inputdata (input)
            // terminals is a list of terminals and their REGEX
            // bnf is the rules to be used, in RuleText format
            lexer = new Lexer(reader, terminals, commentMark);     // tokenizes the input    
            grammar = new RDGrammar(bnf, terminals);     // grammer is a list of PLY rules in BNF
            string errMsg;
            rules = grammar.getRules(out errMsg);
            if (errMsg != null) {
                error = new RDError(errMsg);
            }
        }

        /// <summary>
        /// Yields the same tree object each time a complete parse is reached. If the input cannot
        /// be tokenized or no parse is found, it sets error and yields null.
        /// </summary>
        public IEnumerable<ParseTree> doParse(SymbolDef startSymbol) {
            input = lexer.scanner();
            if (input == null) {
                error = lexer.theError;
                yield return null;
            } else {
                DFSNode.parser = this;
                ParseTree tree = new ParseTree(startSymbol);    // initialize stuff
                root = new DFSNode();
                root.goalStack.Push(tree);
                root.input = input;
                nodesSearched = 0;
                nodeNumber = 0;
                var g = new Search.Graph<DFSNode>(root);
                // Tracks the node that consumed the most input. The error is reported there if no
                // parse succeeds.
                DFSNode bestParse = root;      // here to take case of error cases
                List<DFSNode> allNodes = new List<DFSNode>(200);

                parseOK = false;
                int inputGone = 0;
                foreach (DFSNode node in g.depthFirst()) {
                    nodesSearched++;
                    if (node.nextInput > inputGone) {
                        bestParse = node;   // to take case of error cases
                        inputGone = node.nextInput;
                    }
                    allNodes.Add(node);
                    // A parse is complete only when no goals remain and every token has been
                    // consumed.
                    if (node.goalStack.Count == 0 && node.nextInput >= input.Count) {
                        parseOK = true;
                        result = node;
                        allNodes.Clear();

                        parseCount++;
                        yield return tree;
                    }
                }  // end of depthFirst Search

                // get here if failed to find node; problem with rules??
                if (!parseOK) {
                    int pos;
                    TermDef nextIn;
                    // When all the input was consumed but goals remained, the error points just
                    // past the end of the last token's line.
                    if (bestParse.nextInput >= bestParse.input.Count) {
                        // generate error at last line
                        nextIn = bestParse.input[bestParse.input.Count - 1];
                        pos = lexer.theLines[nextIn.lineNumber].Length;
                    } else {
                        nextIn = bestParse.input[bestParse.nextInput];
                        pos = nextIn.posInLine;
                    }


                    // let the error reporter decide....
                    if (nextIn != null)
                        error = new RDError(nextIn.lineNumber,
                             lexer.theLines[nextIn.lineNumber], pos, bestParse);
                    else
                        error = new RDError(-1, "failed to parse", 0);
                    yield return null;
                }
            }
        }
    }


    // ************************************************************
    public class ParseTree {
        public SymbolDef ruleHead;
        public int ruleNumber = -1;        // the rule used below; if -1, this is a terminal
        public List<ParseTree> child = new List<ParseTree>(5);
        public string species;
        public string asString;           // semantic action text

        public object result;     // used to hold results constructed by the later parse tree walk
        public int nodeNumber;
        /// <summary>
        /// This is static and never reset, so node numbers keep increasing across parses.
        /// </summary>
        public static int nextNodeNumber = 0;

        public ParseTree(SymbolDef head) {
            ruleHead = head;
            child = new List<ParseTree>(10);
            nodeNumber = nextNodeNumber++;
        }
        public override string ToString() {
            return ruleHead.asString
                + "-" + ruleNumber;
        }
    }
    public class RuleText {
        public string text;
        public string species;
        public RuleText(string rule, string species) {
            text = rule;
            this.species = species;
        }
    }

    // ************************************************************
    public class Rule {
        public SymbolDef head;
        public List<SymbolDef> tail;
        public RuleText rText;
        public int number;

        /**
         * constructor:
         * @param rText is the text of this rule
         */
        public Rule(SymbolDef head, int ruleNumber, RuleText rText, int sizeTail) {
            this.head = head;
            this.rText = rText;
            this.number = ruleNumber;
            this.tail = new List<SymbolDef>(sizeTail);
        }
        public override string ToString() {
            return rText.text;
        }
    }
}
