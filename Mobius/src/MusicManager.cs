/*
 * Loads the credit and level songs through the base asset factory, prefixing each asset name with
 * musicPath. The loaded songs are ready as soon as the manager is constructed.
 */
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    public class MusicManager : Engine.AssetFactory<Song>  {

        public Song creditStart, creditLoop, jailBait, levelLoop;

        public string musicPath = "Music/";

        public MusicManager(Game game)
            : base(game) {
                creditStart = LoadAsset(musicPath + "Chipper_Doodle");
                creditLoop = LoadAsset(musicPath + "Cut_and_Run");
            
            levelLoop = LoadAsset (musicPath + "SpaceFighterLoop");

        }
    }
}
