/*
 * Tests check translation through TransLogic, built on a LanguageTable read from a temporary word
 * file, and through Program.Main with the console redirected. WordFile writes a list, Translate
 * runs one line through a new translator, and RunMain feeds input to Main and returns what it
 * printed.
 */
using System;
using System.IO;
using Xunit;

namespace ScribeMagic.Tests
{
    // One class, so the tests that redirect the console never run side by side.
    public class TranslatorTests
    {
        //Writes a word list to a new file and returns its path
        private static string WordFile(string Text)
        {
            string FilePath = Path.GetTempFileName();
            File.WriteAllText(FilePath, Text);
            return FilePath;
        }

        private static string Translate(string Words, bool Dir, string Line)
        {
            // A new table and translator are built on each call, each with its own temporary file.
            return new TransLogic(new LanguageTable(WordFile(Words)), Dir).TransLine(Line);
        }

        private static string RunMain(string Input, params string[] Args)
        {
            StringWriter Output = new StringWriter();
            Console.SetIn(new StringReader(Input));
            Console.SetOut(Output);
            // The exit code is checked before the output is returned, so a failing Main fails the
            // test here.
            Assert.Equal(0, Program.Main(Args));
            return Output.ToString();
        }

        [Fact]
        public void ExactEntriesMatchOnlyTheirOwnCaseInBothDirections()
        {
            string Words = "Sun\tSol\ttrue\nsun\tsol\nmoon\tluna\ttrue\n";
            // Expects "SUN" to skip the exact "Sun" and fall back to "sun", and "Moon" to be left
            // as is, since "moon" is exact.
            Assert.Equal("Sol sol sol Moon luna", Translate(Words, true, "Sun sun SUN Moon moon"));
            Assert.Equal("Sun sun LUNA moon", Translate(Words, false, "Sol sol LUNA luna"));
        }

        [Fact]
        public void LineKeepsSpacesAndBracesAndTakesLongestPrefix()
        {
            string Words = "sun\tsol\nsunday\tdomingo\nday\tdia\ndon't\tno\n";
            // Expects "sundays" to take the longer "sunday" and keep its trailing "s", "{{" to
            // become "{", and a word after a brace to stay untranslated.
            Assert.Equal("domingos  {sun sun xyz no can't", Translate(Words, true, "sundays  {{sun {sun xyz don't can't"));
        }

        [Fact]
        public void PeriodsAreKeptAndEntriesWithPeriodsTakenFirst()
        {
            string Words = "mr.\tsr.\nend\tfin\n";
            // Expects "Mr." to match "mr." regardless of case, and "end." to be translated with
            // its period kept.
            Assert.Equal("sr. fin. fin", Translate(Words, true, "Mr. end. end"));
        }

        [Fact]
        public void MainTranslatesEachLineOfInput()
        {
            string Words = WordFile("hello\thola\n\nworld\tmundo\n");
            // Carriage returns are removed so the check holds with any line ending.
            Assert.Equal("hola mundo\n\n", RunMain("hello world\n\n", Words).Replace("\r", ""));
            Assert.Equal("hello world\n", RunMain("hola mundo\n", Words, "reverse").Replace("\r", ""));
        }

        [Fact]
        public void MainWithoutArgumentsPrintsUsage()
        {
            StringWriter Error = new StringWriter();
            Console.SetError(Error);
            Assert.Equal(1, Program.Main(new string[0]));
            Assert.StartsWith("Usage:", Error.ToString());
        }
    }
}
