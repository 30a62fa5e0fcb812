using System.Data;
using System.IO;

namespace ScribeMagic
{
    //The word table, filled from a word list: left text, a tab, right text, and optionally a tab and true
    public class LanguageTable
    {
        public DataTable Rows = new DataTable();

        public LanguageTable(string WordFile)
        {
            Rows.Columns.Add("LeftLanguage");
            Rows.Columns.Add("RightLanguage");
            Rows.Columns.Add("Exact"); //Entries that must match the source text exactly.
            foreach (string Line in File.ReadAllLines(WordFile))
            {
                if (Line.Trim().Length > 0) //Skips blank lines.
                {
                    // The fields fill the columns in order; a missing flag is left empty.
                    Rows.Rows.Add(Line.Split('\t'));
                }
            }
        }
    }
}
