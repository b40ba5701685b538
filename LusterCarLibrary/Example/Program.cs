/*
 * Runs the library's calls in turn from the command line and prints each result. It builds a brush
 * from a colour name and saves a setting, then reads the setting back. It copies an XML file into
 * isolated storage and lists its Item elements. It fills AlwaysUse.Query from key=value pairs and
 * reads each key back, then ends with the network and trial checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Media;
using System.Xml.Linq;
using LusterCarLibrary;

namespace Example
{
    /// <summary>
    /// The library's example: a colour name, a setting's name and value, an XML file, then key=value pairs.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("usage: COLOUR SETNAME SETVALUE FILE.xml [key=value ...]");
                return;
            }
            // The cast expects a SolidColorBrush. A name getBrush doesn't match, such as "BLUE"
            // for "Blue", gives opaque black, printed as 255,0,0,0.
            Color color = ((SolidColorBrush)AlwaysUse.getBrush(args[0])).Color;
            Console.WriteLine("getBrush(" + args[0] + "): " + color.A + "," + color.R + "," + color.G + "," + color.B);

            Isolated.saveSet(args[1], args[2]);
            Console.WriteLine("readSet(" + args[1] + "): " + Isolated.readSet(args[1]));

            // getData takes the name without ".xml", so the file is copied in under that name.
            string name = Path.GetFileNameWithoutExtension(args[3]);
            using (IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication())
            using (IsolatedStorageFileStream copy = iso.OpenFile(name + ".xml", FileMode.Create))
            using (FileStream file = File.OpenRead(args[3]))
            {
                // The usings close both streams before getData runs, so it reads the whole copy.
                // FileMode.Create overwrites an earlier copy of the same name.
                file.CopyTo(copy);
            }
            foreach (XElement item in Isolated.getData(name))
            {
                Console.WriteLine("getData(" + name + "): " + item.ToString(SaveOptions.DisableFormatting));
            }

            AlwaysUse.Query = new Dictionary<string, string>();
            for (int i = 4; i < args.Length; i++)
            {
                // Split stops at the first '=', so "a=b=c" gives key "a" and value "b=c". A
                // repeated key keeps its last value.
                string[] pair = args[i].Split(new[] { '=' }, 2);
                AlwaysUse.Query[pair[0]] = pair[1];
            }
            foreach (string key in AlwaysUse.Query.Keys)
            {
                Console.WriteLine("NavigetaToString(" + key + "): " + AlwaysUse.NavigetaToString(key));
            }

            Console.WriteLine("Network(): " + AlwaysUse.Network());
            Console.WriteLine("Trial.check(): " + Trial.check());
        }
    }
}
