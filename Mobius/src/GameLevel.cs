/*
 * Pairs a level's config file path with a completion flag. The flag starts false, and the game
 * layout sets it when the level ends.
 */
namespace Mobius {
    class GameLevel {
        private string configFile;
        private bool completed;

        public string ConfigFile {
            get { return configFile; }
        }

        public bool Completed {
            get { return completed; }
            set { completed = value; }
        }

        public GameLevel(string configFile) {
            this.completed = false;
            this.configFile = configFile;
        }
    }
}
