/*
 * Tests the shared static Data class: URL building from the id and page fields, region extraction,
 * cheat detection and node queries against a site that the test command starts, and folder
 * creation and recursive copying in new temporary folders. Each test sets the static fields it
 * reads before using them. Parallel runs are switched off so that no two tests change those fields
 * at once.
 */
using System;
using System.IO;
using HtmlAgilityPack;
using Xunit;

// Data is static shared state, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NTRCompiler.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Each call gives a new empty folder under the system temp path, named by a fresh GUID so
        /// tests do not share folders.
        /// </summary>
        private static string NewTempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "ntr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void UrlsJoinIdAndFollowPageNumber()
        {
            Data.SelectedGameId = 7;
            Data.GateSharkUrlId = 9;
            Data.PageNumber = 1;
            Assert.Equal("http://127.0.0.1:8765/game?id=7&page=1", Data.GameUrl);
            // Both URLs read PageNumber at each access, so changing the page changes the next URL
            // without resetting either id.
            Data.PageNumber = 2;
            Assert.Equal("http://127.0.0.1:8765/game?id=7&page=2", Data.GameUrl);
            Assert.Equal("http://127.0.0.1:8765/game?id=9&page=2", Data.GateSharkUrl);
        }

        [Fact]
        public void RegionDropsTrailingSpaceAndNeedsFiveCharacters()
        {
            // A trailing space is dropped before the region is taken, and a name shorter than five
            // characters gives an empty string rather than an exception.
            Assert.Equal("(USA)", Data.Region("Some Game (USA) "));
            Assert.Equal("", Data.Region("abc"));
        }

        // These two read the stand-in site in stubs/, which the test command starts.
        [Fact]
        public void CheckForCheatsIsTrueOnlyWhereACheatIs()
        {
            Data.GateSharkUrlId = 1;
            Data.PageNumber = 1;
            Data.CheatNo = 2;
            Assert.True(Data.CheckForCheats);
            // Number 5 is past the last cheat on that page, so the check is false.
            Data.CheatNo = 5;
            Assert.False(Data.CheckForCheats);
            // An id with no cheats fails even at number 2, the first number Example's loop tries.
            Data.GateSharkUrlId = 99;
            Data.CheatNo = 2;
            Assert.False(Data.CheckForCheats);
        }

        [Fact]
        public void QueriesReadGameDetailsAndSecondCheat()
        {
            Data.SelectedGameId = 1;
            Data.PageNumber = 1;
            // Cheat numbers start at 2, so CheatNo 3 is the second cheat, which is why NodeTwo
            // reads "Cheat 2".
            Data.CheatNo = 3;
            var doc = new HtmlWeb().Load(Data.GameUrl).DocumentNode;
            string Read(string node) => doc.SelectSingleNode(node).InnerText.Trim();
            Assert.Equal("Alpha Quest", Read(Data.NodeGameName));
            Assert.Equal("Alpha Quest (USA)", Read(Data.NodeGameNameLoc));
            Assert.Equal("1", Read(Data.NodeGameId));
            Assert.Equal("CTR-P-AQSE", Read(Data.NodeGameSerial));
            Assert.Equal("Cheat 2", Read(Data.NodeTwo));
            Assert.StartsWith("D3000000", Read(Data.NodeOne));
        }

        [Fact]
        public void CreatePluginDirMakesNestedFolderOnce()
        {
            Data.PluginDir = Path.Combine(NewTempDir(), "NTR", "plugin");
            Data.CreatePluginDir();
            Assert.True(Directory.Exists(Data.PluginDir));
            // A second call on an existing folder must not throw.
            Data.CreatePluginDir();
            Assert.True(Directory.Exists(Data.PluginDir));
        }

        [Fact]
        public void CopyCopiesTreeAndOverwrites()
        {
            var source = NewTempDir();
            var target = Path.Combine(NewTempDir(), "out");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "sub", "a.txt"), "one");
            Data.Copy(source, target);
            Assert.Equal("one", File.ReadAllText(Path.Combine(target, "sub", "a.txt")));

            // Copying again after the source changes checks that existing target files are
            // replaced, not kept.
            File.WriteAllText(Path.Combine(source, "sub", "a.txt"), "two");
            Data.Copy(source, target);
            Assert.Equal("two", File.ReadAllText(Path.Combine(target, "sub", "a.txt")));

            var empty = Path.Combine(NewTempDir(), "empty");
            // Copying an empty source still creates the target folder.
            Data.Copy(NewTempDir(), empty);
            Assert.True(Directory.Exists(empty));
        }
    }
}
