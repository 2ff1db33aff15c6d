using System;
using System.IO;
using CryptoSnake;

namespace CryptoSnakeExample
{
    /// <summary>
    /// Puts the XML file named on the command line into canonical form, prints it, and prints its
    /// GOST R 34.11-94 hash in base64.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            XMLCanonicalizer canonicalizer = new XMLCanonicalizer();
            if (!canonicalizer.TranslateToCanonical(File.ReadAllText(args[0])))
            {
                Console.Error.WriteLine(canonicalizer.Error);
                return 1;
            }
            Console.WriteLine(canonicalizer.XMLCanonicalizerResult);

            HashCreater hasher = new HashCreater();
            if (!hasher.Hash(canonicalizer.XMLCanonicalizerResult))
            {
                Console.Error.WriteLine(hasher.Error);
                return 1;
            }
            Console.WriteLine(hasher.HashValueAsBase64);
            return 0;
        }
    }
}
