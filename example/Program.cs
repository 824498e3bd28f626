/*
 * Does a caller's part: reads a game and its cheats off the site that Resources names, then copies
 * a folder into the plugin folder. Usage: Example <game id> <folder>
 */
using System;
using HtmlAgilityPack;

namespace NTRCompiler.Example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Both ids take the first argument, so the game page and the cheat pages are read for
            // one game; a missing or non-numeric argument throws here.
            Data.SelectedGameId = Data.GateSharkUrlId = int.Parse(args[0]);
            Data.PageNumber = 1;
            Console.WriteLine(Data.GameUrl);

            var doc = new HtmlWeb().Load(Data.GameUrl).DocumentNode;
            // Returns the trimmed text of the first node the query matches; a query matching
            // nothing makes SelectSingleNode return null, so this throws.
            string Read(string node) => doc.SelectSingleNode(node).InnerText.Trim();
            var game = new Game(int.Parse(Read(Data.NodeGameId)), Read(Data.NodeGameName), Read(Data.NodeGameSerial),
                Data.Region(Read(Data.NodeGameNameLoc)), Read(Data.NodeTitleId));
            Data.MyGameList.Add(game);
            Console.WriteLine("{0} {1} {2} {3}", game.GameName, game.GameSerial, game.GameRegion, game.GameTitleId);

            // Pages load while the previous one yielded a cheat: if pages 1 and 2 have cheats and
            // page 3 has none, three pages load.
            for (var pageHasCheats = true; pageHasCheats; Data.PageNumber++)
            {
                pageHasCheats = false;
                doc = new HtmlWeb().Load(Data.GateSharkUrl).DocumentNode;
                // The iterator runs after each body, so pageHasCheats turns true only once a cheat
                // is read.
                for (Data.CheatNo = 2; Data.CheckForCheats; Data.CheatNo++, pageHasCheats = true)
                {
                    var cheat = Read(Data.NodeTwo) + Environment.NewLine + Read(Data.NodeOne);
                    Data.Cheats.Add(cheat);
                    Console.WriteLine(cheat);
                }
            }

            Data.CreatePluginDir();
            Data.Copy(args[1], Data.PluginDir);
            Console.WriteLine("Plugin folder: " + Data.PluginDir);
        }
    }
}
