/*
 * Runs built console programs as child processes in fresh temporary folders, then checks their
 * exit codes, printed lines and the files they write; each test prepares inputs with NewFolder,
 * calls Run, then recomputes the expected output from the written files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        // Starts a built program (dotnet <dll>) in the given working folder; returns its exit code and output lines.
        static (int ExitCode, string[] Lines) Run(string dll, string workDir, params string[] args)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = workDir,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            // The dll is found beside the test assembly, while the working folder decides where
            // output files land.
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, dll));
            foreach (string arg in args)
                start.ArgumentList.Add(arg);
            using Process process = Process.Start(start);
            // Reading all output before WaitForExit keeps a full pipe from stalling the child.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Empty entries are dropped, so lines[1] is the second non-empty line.
            return (process.ExitCode, output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        }

        static string NewFolder()
        {
            return Directory.CreateTempSubdirectory().FullName;
        }

        [Fact]
        public void AverageWritesTenValuesPrintsThemAndTheirAverage()
        {
            string work = NewFolder();

            var (exitCode, lines) = Run("Average.dll", work);

            Assert.Equal(0, exitCode);
            byte[] data = File.ReadAllBytes(Path.Combine(work, "Data.dat"));
            Assert.Equal(40, data.Length);
            // The 40 bytes are read as ten 4-byte integers, e.g. bytes 4..7 give the second value.
            int[] values = Enumerable.Range(0, 10).Select(i => BitConverter.ToInt32(data, i * 4)).ToArray();
            Assert.All(values, v => Assert.InRange(v, 0, 99));
            // Each value fills four columns, so 7 and 42 give "   7  42".
            Assert.Equal(string.Concat(values.Select(v => string.Format("{0,4}", v))), lines[1]);
            // Dividing by 10.0 keeps the fraction: a sum of 495 gives 49.5.
            Assert.Equal(string.Format("Průměr hodnot v souboru je {0}", values.Sum() / 10.0), lines[^1]);
        }

        [Fact]
        public void FilesListsOnlyTheFilesDirectlyInTheFolder()
        {
            string folder = NewFolder();
            File.WriteAllBytes(Path.Combine(folder, "a.txt"), new byte[3]);
            File.WriteAllBytes(Path.Combine(folder, "b.bin"), new byte[1234]);
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllBytes(Path.Combine(folder, "sub", "c.txt"), new byte[7]);
            string work = NewFolder();

            var (exitCode, lines) = Run("Files.dll", work, folder);

            Assert.Equal(0, exitCode);
            // Sorting makes the check order-independent; the file in the subfolder must not
            // appear.
            Assert.Equal(new[] { string.Format("{0,-40}{1,8}", "a.txt", 3), string.Format("{0,-40}{1,8}", "b.bin", 1234) },
                lines.Order());
            Assert.Equal(lines, File.ReadAllLines(Path.Combine(work, "Files.txt")));
        }
    }
}
