using InstagramApiSharp.API;
using InstagramApiSharp.Classes;
using Newtonsoft.Json;

namespace Extrator.Classes
{
    /// <summary>
    /// An account login. Only the user name and password are saved with the settings.
    /// </summary>
    public class InstagramLogin
    {
        public string Username { get; set; }
        public string Password { get; set; }

        [JsonIgnore]
        public IInstaApi InstaApi { get; set; }

        [JsonIgnore]
        public InstaLoginResult InstaLoginResult { get; set; }
    }
}
