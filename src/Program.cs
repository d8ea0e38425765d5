/*
 * A two-stage console puzzle. It first needs a folder at the root of the C drive, named from
 * today's date, holding a.txt. It asks for a first name, reads the file one line at a time, turns
 * each line from hex into a character and compares the text it builds with the name. A match sets
 * secondpart, and the do loop then keeps asking for a password guess until the exact one is typed.
 * Otherwise the loop ends after its first pass.
 */
using System;
using System.IO;


namespace TestAsm
{
    class Program
    {
        static void Main(string[] args)
        {
            // Set once the file runs past its allowed length. It is never reset, but it is only
            // read after the file is read in that same pass.
            bool FailureDetected = false;
            DateTime dt = DateTime.Now;
            bool secondpart = false;
            bool exit = false;
            string folderPath = "c:\\";
            // Gives the folder name: four-digit year, month and day joined by underscores, then
            // "_RE", then a trailing backslash.
            folderPath += dt.ToString("yyyy_MM_dd_RE") + "\\";
            string fileName = "a.txt";

            if (Directory.Exists(folderPath) == false)
                Console.WriteLine("can't find " + folderPath);
            else if (File.Exists(folderPath + fileName) == false)
                Console.WriteLine("can't find " + fileName);
            else
            {
                // The first pass always runs the name check. Later passes happen only after that
                // check passes, and they run only the guessing block.
                do
                {
                    if (secondpart)
                    {
                        Console.WriteLine("Please enter your guess");
                        string guess = Console.ReadLine();
                        // Plain string equality is ordinal and case-sensitive, so only this exact
                        // spelling sets exit and ends the loop.
                        if (guess == "REVER5E")
                        {
                            Console.WriteLine("\n\n\n\n~ * ~ * ~ * ~ !!! You reached all the 100 Points !!! ~ * ~ * ~ * ~ ");
                            Console.WriteLine("\nYou Are reenignE !!");
                            Console.WriteLine("\nVisit: https://he.wikipedia.org/wiki/%D7%94%D7%A0%D7%93%D7%A1%D7%94_%D7%94%D7%A4%D7%95%D7%9B%D7%94");
                            exit = true;
                            Console.WriteLine("\n\nPress any key to exit ...");
                            Console.ReadKey();
                        }
                        else if (guess == "REVERSE")
                        {
                            Console.WriteLine("\nAAAUUOOOOCH\nOPEN BIG EYE5 - you are very close.");
                        }
                        else if (guess.ToUpper() == "REVERSE" || guess.ToUpper() == "REVER5E")
                        {
                            Console.WriteLine("\nClose .... but it is case sensitive");
                        }
                        else
                            Console.WriteLine(":(    NO ...  look for 100 points !!!");
                    }
                    //First part check file
                    if (secondpart == false && exit == false)
                    {
                        Console.WriteLine("Please Enter Your First Name");
                        string actualString = Console.ReadLine();
                        //check for short name
                        if (actualString.Length < 3)
                        {
                            Console.WriteLine("Name Too Short\n");
                            break;
                        }
                        int i = 0;
                        using (StreamReader sr = File.OpenText(folderPath + fileName))
                        {
                            string s = "";
                            string val = "";
                            Console.WriteLine("\n----------------------------");
                            while ((s = sr.ReadLine()) != null)
                            {
                                i++;
                                // Each line must be a hex number. For example, "41" parses to 65,
                                // which is 'A'. A line that is not valid hex makes Convert throw a
                                // FormatException, and nothing here catches it.
                                char c = (char)Convert.ToInt32(s, 16);
                                Console.Write(c);
                                val += c;
                                if (i > actualString.Length + 7)
                                {
                                    Console.WriteLine("\nFile contains too much info\n");
                                    FailureDetected = true;
                                }
                            }
                            Console.WriteLine("\n----------------------------");

                            // A count of zero means ReadLine returned null at once, so the file
                            // had no lines.
                            if (i == 0)
                                Console.WriteLine("Error: File Is Empty");
                            else if (FailureDetected == false)
                            {
                                // The decoded text must equal the typed name exactly, with case
                                // counted.
                                if (val == actualString)
                                {
                                    // Setting this keeps the do loop running, so the next pass
                                    // goes straight to the guessing stage.
                                    secondpart = true;
                                    Console.WriteLine("\n\n\n\n~ * ~ * ~ * ~ !!! Nice ! You reached 50 Points !!! ~ * ~ * ~ * ~ ");
                                    Console.WriteLine("Last Step !!!\n\n");
                                    Console.WriteLine("You need to guess a password");
                                    Console.WriteLine("Hint : try the tool + base64(\"T3BlbiB0aGUgZXhlIHdpdGggSGV4IEVkaXRvciAobGlrZSBIeEQpIGFuZCB0cnkgdG8gZmluZCB0aGU6IDEgMCAwICAgcCBvIGkgbiB0IHMgLg==\")");
                                }
                                else
                                    Console.WriteLine("Sorry, try again 1 ");
                            }
                            else
                                Console.WriteLine("Sorry, try again 2 ");

                        }

                    }

                } while (secondpart == true && exit == false);
            }
        }
    }
}
