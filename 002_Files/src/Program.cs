/*
 * Writes each file in a directory (the first argument, else the default path) to a text file as
 * padded name and size columns, then reads that file back to the console.
 */
using System;
using System.IO;

namespace Files
{
    class Program
    {
        const string dirName = @"c:\Microsoft Visual Studio 11.0\Common7\Tools";
        const string fName = "Files.txt";

        static void Main(string[] args)
        {
            DirectoryInfo dir = new DirectoryInfo(args.Length > 0 ? args[0] : dirName);
            FileInfo[] files = dir.GetFiles();
            string line;

            using (StreamWriter outStream = new StreamWriter(fName))
            {
                foreach (FileInfo file in files)
                    outStream.WriteLine("{0,-40}{1,8}", file.Name, file.Length);
            }

            // Runs after the writer's block has closed, so the written lines are flushed before
            // reading.
            using (StreamReader inStream = new StreamReader(fName))
            {
                while ((line = inStream.ReadLine()) != null)
                    Console.WriteLine(line);
            }
        }
    }
}
