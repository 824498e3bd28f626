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
        public Game(int gi, string gm, string gs, string gr, string ti)
        {
            GameId = gi;
            GameName = gm;
            GameSerial = gs;
            GameRegion = gr;
            GameTitleId = ti;
        }
    }
}
