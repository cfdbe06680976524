/*
 * Suggests the stored Termine name closest to a search string, measuring closeness by edit
 * distance against every row of the Termines table.
 */
using System;
using System.Data.Entity;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Controls;

namespace DirectoryV02
{
    internal class AutoCorrection
    {
        private AppContext db;
        public AutoCorrection() {
            db = new AppContext();
        }
        /// <summary>
        /// Scans all rows and keeps the first name with the smallest distance, so ties go to the
        /// earlier row; with an empty table it returns an empty string.
        /// </summary>
        public string returnSimilarString(string SimilarSearchString) {

            string NameHave;
            string NameSimilar = "";
            int Similar;
            int MinSimilar = 1000000000;

            var TermineQuery = db.Database.SqlQuery<Termine>("SELECT * FROM Termines");
            foreach (Termine termine in TermineQuery)
            {
                NameHave = termine.Name;
                Similar = LivenshteinRange(NameHave, SimilarSearchString);
                if (Similar < MinSimilar)
                {
                    MinSimilar = Similar; 
                    NameSimilar = NameHave; 
                }
            }
            return NameSimilar;
        }

        /// <summary>
        /// Levenshtein distance by dynamic programming: cost[i, j] is the fewest single-character
        /// inserts, deletes or substitutions turning the first i characters of string1 into the
        /// first j of string2, e.g. "cat" to "cut" gives 1.
        /// </summary>
        private int LivenshteinRange(string string1, string string2)
        {
            var cost = new int[string1.Length + 1, string2.Length + 1];

            for (var i = 0; i <= string1.Length; i++)
            {
                cost[i, 0] = i;
            }
            for (var i = 0; i <= string2.Length; i++)
            {
                cost[0, i] = i;
            }
            for (var i = 1; i <= string1.Length; i++)
            {
                for (var j = 1; j <= string2.Length; j++)
                {
                    // Characters are compared exactly, so a case difference counts as a
                    // substitution.
                    int SubstitutionCost = (string1[i - 1] == string2[j - 1]) ? 0 : 1;
                    cost[i, j] = Math.Min(Math.Min(cost[i - 1, j] + 1, cost[i, j - 1] + 1), cost[i - 1, j - 1] + SubstitutionCost);
                }
            }
            return cost[string1.Length, string2.Length];
        }
    }
}
