using System;

namespace ScribeMagic
{
    public class Program
    {
        //Translates standard input line by line with the word list named in args[0]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: Translator WORDS [reverse]");
                return 1;
            }
            // Any second argument other than "reverse" keeps the forward direction.
            bool Dir = !(args.Length > 1 && args[1] == "reverse"); //Left to right unless reversed.
            TransLogic Trans = new TransLogic(new LanguageTable(args[0]), Dir);
            string Line;
            // ReadLine gives null at end of input, so empty lines are still translated and
            // written.
            while ((Line = Console.ReadLine()) != null)
            {
                Console.WriteLine(Trans.TransLine(Line));
            }
            return 0;
        }
    }
}
