/*
 * Holds one game's id, name, serial, region and title id as a plain value object.
 */
namespace NTRCompiler
{
    public class Game
    {
        public int GameId { get; set; }
        public string GameName { get; set; }
        public string GameSerial { get; set; }
        public string GameRegion { get; set; }
        public string GameTitleId { get; set; }

        /// <summary>
        /// The arguments are assigned in order: id, name, serial, region, title id.
        /// </summary>
        public Game(int gameId, string gameName, string gameSerial, string gameRegion, string titleId)
        {
            GameId = gameId;
            GameName = gameName;
            GameSerial = gameSerial;
            GameRegion = gameRegion;
            GameTitleId = titleId;
        }
    }
}
