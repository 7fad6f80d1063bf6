/*
 * Turns a semicolon table embedded in the assembly into a list of T. The first line that is
 * neither blank nor starts with # names one property per column. Each later such line becomes a
 * new T, whose values are converted with invariant culture, so decimals use a dot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Ixlavio.Calculation.Isokorb.KST.AnschlussDaten
{
    /// <summary>
    /// Liest die eingebetteten Datentabellen: ;-getrennt, # leitet Kommentarzeilen ein, die erste
    /// andere Zeile nennt die Eigenschaft jeder Spalte.
    /// </summary>
    internal static class Tabellen
    {
        /// <summary>
        /// An unknown resource name gives a null stream, and the StreamReader constructor then
        /// throws ArgumentNullException.
        /// </summary>
        internal static List<T> Lese<T>(string name) where T : new()
        {
            var liste = new List<T>();
            using (var leser = new StreamReader(typeof(Tabellen).Assembly.GetManifestResourceStream(name)))
            {
                string[] spalten = null;
                string zeile;
                while ((zeile = leser.ReadLine()) != null)
                {
                    if (zeile.StartsWith("#") || zeile.Trim() == "")
                        continue;
                    var werte = zeile.Split(';');
                    if (spalten == null)
                    {
                        spalten = werte;
                        continue;
                    }
                    var objekt = new T();
                    // Runs over the header's columns, so extra fields are ignored and a short row
                    // throws IndexOutOfRangeException. A header name with no matching public
                    // property gives null here and then a NullReferenceException.
                    for (var i = 0; i < spalten.Length; i++)
                    {
                        var eigenschaft = typeof(T).GetProperty(spalten[i]);
                        eigenschaft.SetValue(objekt, eigenschaft.PropertyType.IsEnum
                            ? Enum.Parse(eigenschaft.PropertyType, werte[i])
                            : Convert.ChangeType(werte[i], eigenschaft.PropertyType, CultureInfo.InvariantCulture));
                    }
                    liste.Add(objekt);
                }
            }
            return liste;
        }
    }
}
