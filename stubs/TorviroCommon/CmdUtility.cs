// Replacement for the maker's TorviroCommon.Common.CmdUtility: helpers on the active drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TorviroCommon.Common
{
    public static class CmdUtility
    {
        public static Document GetSpecDocument() => Application.DocumentManager.MdiActiveDocument;

        /// <summary>The regular expression's matches in text; true when there is one.</summary>
        public static bool ContainsPattern(string text, string pattern, out List<string> matches)
        {
            matches = Regex.Matches(text, pattern).Cast<Match>().Select(m => m.Value).ToList();
            return matches.Count > 0;
        }

        /// <summary>The local drawing-data cache: the file beside the active drawing, with its name and the extension .json.</summary>
        public static string GetJsonCacheLocalFilePath() => Path.ChangeExtension(GetSpecDocument().Name, ".json");

        /// <summary>
        /// The slab chamfer flags kept in the active drawing: the named objects dictionary's entry
        /// "SLABCHAMFER", a dictionary of Xrecords keyed by drawing number, each holding left, right,
        /// top and bottom as integers, 1 for a chamfer. Empty when the drawing has none.
        /// </summary>
        public static Dictionary<string, List<bool>> GetMapSlabChamfer()
        {
            Dictionary<string, List<bool>> mapSlabChamfer = new Dictionary<string, List<bool>>();
            Database db = GetSpecDocument().Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (nod.Contains("SLABCHAMFER"))
                {
                    DBDictionary dict = (DBDictionary)tr.GetObject(nod.GetAt("SLABCHAMFER"), OpenMode.ForRead);
                    foreach (DBDictionaryEntry entry in dict)
                    {
                        Xrecord xrec = (Xrecord)tr.GetObject(entry.Value, OpenMode.ForRead);
                        mapSlabChamfer[entry.Key] = xrec.Data.AsArray().Select(tv => Convert.ToInt32(tv.Value) == 1).ToList();
                    }
                }
                tr.Commit();
            }
            return mapSlabChamfer;
        }
    }
}
