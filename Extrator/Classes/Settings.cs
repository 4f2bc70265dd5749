using System.IO;
using Newtonsoft.Json;

namespace Extrator.Classes
{
    /// <summary>
    /// The interval between requests and the account login, kept in a file in the working
    /// directory.
    /// </summary>
    public class Settings
    {
        private const string Arquivo = "settings.json";

        /// <summary>
        /// The settings last loaded; null while there is no file.
        /// </summary>
        public static Settings Setting { get; set; }

        public int DelayMin { get; set; } = 5;
        public int DelayMax { get; set; } = 10;
        public InstagramLogin InstagramLogin { get; set; }

        public void Save()
        {
            File.WriteAllText(Arquivo, JsonConvert.SerializeObject(this));
        }

        public static Settings Load()
        {
            Setting = File.Exists(Arquivo) ? JsonConvert.DeserializeObject<Settings>(File.ReadAllText(Arquivo)) : null;
            return Setting;
        }
    }
}
