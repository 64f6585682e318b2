/*
 * Keeps a list of formula strings mirrored in a formulae.txt file inside the given folder. The
 * constructor loads the file's lines when it exists; each add or delete changes the list and then
 * rewrites the whole file from it. IO failures are not thrown but stored as a message in errMsg.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EEG
{
    public class Formula
    {
        public string path;
        public string folder { get; set; }
        public string fileName = "formulae.txt";
        public List<string> formulae = new List<string>(10);
        public string errMsg = "";

        public Formula(string folder) {
            this.path = folder + Path.DirectorySeparatorChar + fileName;
            // With no file the list starts empty; the file is first created by the next write.
            if (File.Exists(path)) { getFormulae(); }
        }

        void getFormulae() {
            try {
                string buf;
                StreamReader sr = new StreamReader(path);
                while ((buf = sr.ReadLine()) != null) { formulae.Add(buf); }
                sr.Dispose();
            }
            catch (Exception e) { errMsg = "IO err: " + e.Message; }
        }

        public void addFormula(string formula) {
            foreach (string existing in formulae) {
                // Matching is exact and case-sensitive, and a duplicate leaves both the list and
                // the file untouched.
                if (formula == existing) { return; } // already exists - don't add again
            }
            formulae.Add(formula);
            writeFormulae();
        }

        /// <summary>
        /// Removes every entry equal to the given text and rewrites the file even if nothing
        /// matched.
        /// </summary>
        public void deleteFormula(string formula) {
            List<string> newList = new List<string>(formulae.Count);
            foreach (string formula1 in formulae) {
                if (formula1 != formula) { newList.Add(formula1); }
            }
            formulae = newList;
            writeFormulae();
        }

        /// <summary>
        /// Rewrites the whole file from the in-memory list; a write error leaves errMsg set, and the
        /// list and file can then differ.
        /// </summary>
        void writeFormulae() {
            try {
                // This constructor overwrites any existing file rather than appending to it.
                StreamWriter sr = new StreamWriter(path);
                foreach (string formula in formulae) { sr.WriteLine(formula); }
                sr.Dispose();
            }
            catch (Exception e) { errMsg = "IO err: " + e.Message; }
        }

    }
}
