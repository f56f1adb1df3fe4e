using System;
using System.IO;

namespace ZalleDor
{
    /// <summary>
    /// The DXCC entity names, each once and in alphabetical order, read from Countries.txt beside
    /// the program the first time the list is used.
    /// </summary>
    public static class CountryList
    {
        public static String[] countryNameUnique = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Countries.txt"));
        public static int countryCounterUnique = countryNameUnique.Length;
    }
}
