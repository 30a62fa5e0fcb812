/*
 * Translates text between two languages using the word table in a caller-supplied LanguageTable,
 * in the direction fixed at construction. TransLine splits a line on whitespace, keeps
 * brace-prefixed tokens literal and passes the rest to TransWord. TransWord breaks each word on
 * periods and hands the pieces to TransWordPart. TransWordPart consumes a piece by repeatedly
 * taking the longest prefix that TransChars can translate, and TransChars does the single table
 * lookup in the configured direction.
 */
using System;
using System.Collections.Generic;

namespace ScribeMagic
{
    public class TransLogic
    {
        private LanguageTable WordTable;
        /// <summary>
        /// True looks a source up in the left-language column and returns the right-language text;
        /// false does the reverse.
        /// </summary>
        private bool TrDir;

        public TransLogic(LanguageTable Tbl, bool Dir)
        {
            WordTable = Tbl;
            TrDir = Dir;
        }

        //Handles extraneous spaces and null lines
        public string TransLine(string TransSource)
        {
            // Split(null) splits on any whitespace, so a run of two spaces yields an empty token,
            // which the loop turns back into an extra space; e.g. "a  b" gives tokens a, empty, b
            // and keeps two spaces between the translated words.
            string[] TransList = TransSource.Split(null);
            string RetString = "";

            foreach (string TempQWord in TransList)
            {
                if (TempQWord.Length == 0)
                {
                    RetString += " "; //Extra space!
                }
                else if (TempQWord.StartsWith("{")) //Don't translate this.
                {
                    // A token such as "{Name" comes out as "Name", untranslated; only the first
                    // brace is removed.
                    RetString += TempQWord.Remove(0, 1) + " "; //Strip off the bracket.
                }
                else
                {
                    RetString += TransWord(TempQWord) + " ";
                }
            }
            // Every token appended a trailing separator, so the trim drops the last one along with
            // any spaces from trailing input whitespace.
            return RetString.TrimEnd(new char[] { ' ' });
        }

        //Handles words that have extraneous periods and null words. (He calls TransWordPart for actual logic)
        public string TransWord(string TransSource)
        {
            string RetWord = "";
            string[] BitsOfWord;
            string TempString;

            switch (TransSource.Length)
            {
                case 0:
                    RetWord = TransSource;
                    break;
                case 1:
                    // A one-letter word is looked up with a period attached so an entry such as
                    // "x." can match, then every period is removed from the result.
                    RetWord = TransWordPart(TransSource + ".").Replace(".", "");
                    break;
                default:
                    BitsOfWord = TransSource.Split(new char[] { '.' });
                    foreach (string TempWord in BitsOfWord)
                    {
                        switch (TempWord.Length)
                        {
                            case 0:
                                // An empty piece, from a leading, trailing or doubled period,
                                // keeps its period.
                                RetWord += ".";
                                break;
                            case 1:
                                RetWord += TransWordPart(TempWord + ".");
                                break;
                            default:
                                // A longer piece is first tried whole with a period attached; only
                                // if that lookup fails is it broken into longest-prefix matches,
                                // with the period re-added as a separator. E.g. "ab.c" gives
                                // pieces "ab" and "c": if "ab." is not in the table, the result is
                                // TransWordPart("ab") + "." followed by TransWordPart("c.").
                                TempString = TransChars(TempWord + ".");
                                if (TempString.Equals(TempWord + "."))
                                {
                                    RetWord += TransWordPart(TempWord) + ".";
                                }
                                else
                                {
                                    RetWord += TempString;
                                }
                                break;
                        }
                    }
                    break;
            }
            try
            {
                // Drops the one trailing period left by the appended terminator, unless the result
                // is a single character.
                if ((RetWord.Length > 1) && (RetWord[RetWord.Length - 1] == '.'))
                {
                    return RetWord.Remove(RetWord.Length - 1, 1);
                }
                else
                {
                    return RetWord;
                }
            }
            catch
            {
                return RetWord;
            }
        }



        //Logic to handle actual translation
        private string TransWordPart(string TransSource)
        {
            string RetString = "";
            string TempWord = TransSource;

            while (true)
            {
                string FoundWord = "";
                string FoundSource = "";

                if (TempWord.Length < 1)
                {
                    break;
                }
                // Tries prefixes from longest to shortest and stops at the first whose lookup
                // differs from itself. When none does, the loop ends at i = 1, so the first
                // character is copied as is and each pass consumes at least one character. E.g.
                // with "ab" in the table, "abc" gives the translation of "ab" followed by "c". An
                // entry that translates to itself counts as no match.
                for (int i = TempWord.Length; i > 0; i--)
                {
                    FoundSource = TempWord.Substring(0, i);
                    FoundWord = TransChars(FoundSource);
                    if (!FoundWord.Equals(FoundSource))
                    {
                        break;
                    }
                }
                RetString += FoundWord;
                TempWord = TempWord.Substring(FoundSource.Length);
            }
            return RetString;
        }

        private string TransChars(string TransSource)
        {
            if (TrDir) //Normal translation... left to right
            {
                // Quotes are doubled to escape them inside the filter expression. A row whose
                // third column reads TRUE in any case is accepted only if its first column equals
                // the source exactly, case-sensitively; any other row found is returned at once,
                // so the first qualifying row wins.
                System.Data.DataRow[] Drow = WordTable.Rows.Select("LeftLanguage = '" + TransSource.Replace("'", "''") + "'");
                if (Drow.Length > 0)
                {
                    for (int j = 0; j < Drow.Length; j++)
                    {
                        if (Drow[j][2].ToString().ToUpper() == "TRUE")
                        {
                            if (TransSource.Equals(Drow[j][0].ToString()))
                            {
                                return Drow[j][1].ToString();
                            }
                        }
                        else
                        {
                            return Drow[j][1].ToString();
                        }
                    }
                    return TransSource; //No flagged entry matched exactly.
                }
                else
                {
                    return TransSource;
                }
            }
            else //Reverse translation, right to left
            {
                // Mirrors the forward lookup with the columns swapped: it matches on the second
                // column and returns the first.
                System.Data.DataRow[] Drow = WordTable.Rows.Select("RightLanguage = '" + TransSource.Replace("'", "''") + "'");
                if (Drow.Length > 0)
                {
                    for (int j = 0; j < Drow.Length; j++)
                    {
                        if (Drow[j][2].ToString().ToUpper() == "TRUE")
                        {
                            if (TransSource.Equals(Drow[j][1].ToString()))
                            {
                                return Drow[j][0].ToString();
                            }
                        }
                        else
                        {
                            return Drow[j][0].ToString();
                        }
                    }
                    return TransSource; //No flagged entry matched exactly.
                }
                else
                {
                    return TransSource;
                }
            }
        }
    }
}
