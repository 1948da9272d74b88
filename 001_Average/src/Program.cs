using System;
using System.IO;

namespace Average {
    class Program {
        const string fName = "Data.dat";
        const int number = 10;
        public static void CreateFile(string fName) {
            //vytvoření souboru pro zápis
            using (FileStream fs = new FileStream(fName, FileMode.Create)) {
                using (BinaryWriter bw = new BinaryWriter(fs)) {
                    Random rnd = new Random();
                    for (int i = 0; i < number; i++) {
                        // Next(100) yields 0 to 99, each written as a 4-byte Int32, so ten values
                        // make a 40-byte file.
                        bw.Write(rnd.Next(100));
                    }
                }
            }
        }//CreateFile
        public static void WriteFile(string fName) {
            Console.WriteLine("Hodnoty uložené v souboru: ");
            //načítaní hodnot ze souboru do proměnné number
            int number;
            //otevření souboru pro čtení
            using (FileStream fs = new FileStream(fName, FileMode.Open)) {
                using (BinaryReader br = new BinaryReader(fs)) {
                    // Reads 4 bytes per step until the stream ends, in the same order CreateFile
                    // wrote them.
                    while (br.PeekChar() != -1) {
                        number = br.ReadInt32();
                        // Width 4 right-aligns values up to 99 with spaces between them.
                        Console.Write("{0,4}", number);
                    }
                    Console.WriteLine();
                }
            }
        }//WriteFile
        //vrací průměrnou hodnotu všech čísel uložených v souboru
        public static double CountAverage(string fname) {
            // The sum of ten values is at most 990, far below Int32 overflow.
            int secti = 0;
            using (FileStream fs = new FileStream(fname, FileMode.Open)) {
                using (BinaryReader br = new BinaryReader(fs)) {
                    while (br.PeekChar() != -1) {
                        secti = secti + br.ReadInt32();
                    }//while   
                }
            }
            //vyhodnocení průměru
            return (double)secti / number;
        }
        
        static void Main(string[] args) {

            //vytvoření souboru pro čtení
            CreateFile(fName);
            //vypis hodnot ze souboru
            WriteFile(fName);
            // The average divides the sum by number, the count of values CreateFile writes; for
            // example, a sum of 495 gives 49.5.
            double avarage = CountAverage(fName);
            //vypis 
            Console.WriteLine("Průměr hodnot v souboru je {0}", avarage);
        }
    }
}
