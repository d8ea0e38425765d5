/*
 * Runs the built program as a child process in a throwaway temp folder, types lines into its
 * standard input and checks what it prints. Run lays out the dated folder and a.txt as each test
 * asks, starts the program, closes input and reads all output before deleting the folder. The
 * tests cover a missing folder or file, the name check against the file's lines, and the password
 * rounds.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TestAsm.Tests
{
    public class ProgramTests
    {
        // On Linux the backslashes are part of the names: the folder and the file sit side by side.
        static readonly string Folder = "c:\\" + DateTime.Now.ToString("yyyy_MM_dd_RE") + "\\";

        // Starts the built program as a user does, in a fresh folder. folder: make today's folder;
        // file: the hex lines of a.txt, or null for no file. Returns what the program printed.
        static string Run(bool folder, string file, params string[] typed)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            if (folder)
                Directory.CreateDirectory(Path.Combine(dir, Folder));
            if (file != null)
                File.WriteAllLines(Path.Combine(dir, Folder + "a.txt"), file.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Program.dll"))
            {
                WorkingDirectory = dir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(info))
            {
                foreach (string line in typed)
                    p.StandardInput.WriteLine(line);
                // Closing input lets the program reach end of input if it asks for more lines than
                // were typed, so ReadToEnd can return.
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Directory.Delete(dir, true);
                return output;
            }
        }

        [Fact]
        public void Job1_FindsTheDaysFolderAndFile()
        {
            Assert.Contains("can't find " + Folder, Run(false, null));
            Assert.Contains("can't find a.txt", Run(true, null));
        }

        [Fact]
        public void Job2_NameSpelledByTheFileGives50Points()
        {
            string output = Run(true, "42 6f 62", "Bob");
            Assert.Contains("----------------------------\nBob\n----------------------------", output);
            Assert.Contains("You reached 50 Points", output);
        }

        [Theory]
        [InlineData("Bo", "42 6f", "Name Too Short")]
        [InlineData("Bob", "", "Error: File Is Empty")]
        [InlineData("Bob", "62 6f 62", "Sorry, try again 1")]
        [InlineData("Bob", "41 41 41 41 41 41 41 41 41 41 41", "File contains too much info", "Sorry, try again 2")]
        public void Job2_MistakesEndTheRunWithoutPoints(string name, string file, params string[] expected)
        {
            string output = Run(true, file, name);
            foreach (string message in expected)
                Assert.Contains(message, output);
            // Both score lines contain "Points", so this shows that no score was printed.
            Assert.DoesNotContain("Points", output);
        }

        [Fact]
        public void Job3_PasswordGuessesUntilREVER5E()
        {
            // Each typed line answers one prompt in turn: the name, then four password guesses.
            string output = Run(true, "42 6f 62", "Bob", "REVERSE", "reverse", "hello", "REVER5E");
            int at = output.IndexOf("You reached 50 Points");
            foreach (string message in new[] { "very close", "case sensitive", "NO ...", "You reached all the 100 Points" })
            {
                // Each search starts at the previous match, so the messages must appear in this
                // order after the 50-point line.
                at = output.IndexOf(message, at);
                Assert.True(at >= 0, message + " missing or out of order in:\n" + output);
            }
        }
    }
}
