/*
 * Keeps the program's shared static state and builds the lookup URLs and XPath queries from it. It
 * also checks whether a page has a code listing, and prepares local folders by creating the plugin
 * folder or copying whole directory trees. The URL and node properties are rebuilt on every read.
 * Callers must therefore set SelectedGameId, GateSharkUrlId, PageNumber and CheatNo before reading
 * them.
 */
using HtmlAgilityPack;
using NTRCompiler.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NTRCompiler
{
    public static class Data
    {
        public static bool GameLoadStop;
        public static bool CheatLoadStop;
        public static bool HasLoadedGames;

        public static int CheatCount = 1;
        public static int CheatNo = 2;

        private static string CheatNoText => CheatNo.ToString();
        private static string _prenode = "//*[@id=\"main\"]/div[";

        public static int PageNumber = 1;
        public static int GateSharkUrlId = 1;

        public static int SelectedGameId = 1;


        public static string CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// All three folder paths are rooted next to the executable, so they do not depend on the
        /// process working directory.
        /// </summary>
        public static string NTRDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\NTR\\";
        public static string DevkitProDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\devkitPro\\";
        public static string PluginDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\NTR\\plugin";

        public static bool CanSave;
        public static bool Canstart = true;

        /// <summary>
        /// Each read joins the resource prefix, the id, the resource suffix and the page number.
        /// Changing PageNumber therefore changes both URLs at once.
        /// </summary>
        public static string GameUrl => Resources.Pre_URL + SelectedGameId + Resources.Post_URL + PageNumber;
        public static string GateSharkUrl => Resources.Pre_URL + GateSharkUrlId + Resources.Post_URL + PageNumber;

        public static List<Game> MyGameList = new List<Game>();

        public static List<string> Cheats = new List<string>();

        public static string NodeOne => _prenode + CheatNoText + "]/div/textarea";
        public static string NodeTwo => _prenode + CheatNoText + "]/h4/a";
        public static string NodeGameNameLoc => "//*[@id=\"navpath\"]/a[3]";
        public static string NodeGameName => "//*[@id=\"ar3ds-gamedisplay\"]/tbody/tr[1]/td/div[2]/strong[1]";
        public static string NodeGameId => "//*[@id=\"ar3ds-gamedisplay\"]/tbody/tr[1]/td/div[2]/text()[5]";
        public static string NodeGameSerial => "//*[@id=\"ar3ds-gamedisplay\"]/tbody/tr[1]/td/div[2]/text()[7]";
        public static string NodeTitleId => "//*[@id=\"ar3ds-gamedisplay\"]/tbody/tr[1]/td/div[2]/text()[5]";

        /// <summary>
        /// Takes the last five characters before any trailing whitespace, so "Some Game (USA) "
        /// gives "(USA)". A title shorter than five characters has no match and gives an empty
        /// string.
        /// </summary>
        public static string Region(string title) => Regex.Match(title, @"(.{5})\s*$").Groups[1].Value;
        public static string GameName { get; set; }
        public static string GameId { get; set; }

        public static string GameSerial { get; set; }
        public static string GameRegion { get; set; }
        public static string TitleId { get; set; }

        public static string LoadGameName { get; set; }
        public static string LoadGameId { get; set; }
        public static string LoadGameSerial { get; set; }
        public static string LoadGameRegion { get; set; }

        public static bool CheckForCheats
        {
            get
            {
                try
                {
                    // Uses GateSharkUrlId rather than SelectedGameId, together with the current
                    // PageNumber and CheatNo.
                    var doc = new HtmlWeb().Load(GateSharkUrl);

                    var cheats = doc.DocumentNode.SelectNodes(NodeOne);

                    // SelectNodes returns null when nothing matches, so indexing it throws and the
                    // getter returns false. A failed download ends in the same catch.
                    var cheatCode = cheats[0].InnerText;

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }


        public static void CreatePluginDir()
        {
            // Also creates the NTR parent if it is missing, and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(PluginDir);
        }

        // Copy from SourceDirectory to Targetdirectory.
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            CopyAll(diSource, diTarget);
        }

        // Recursive call for Directory Copy
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Called before the loops so that an empty source still produces its target folder.
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (var fi in source.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                // The true argument overwrites files that are already in the target, so the copy
                // can run again over an earlier one.
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (var diSourceSubDir in source.GetDirectories())
            {
                var nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }
    }
}
