using System.Collections.Generic;

namespace Extrator.Classes
{
    /// <summary>
    /// Holds the logins of a window.
    /// </summary>
    public class InstaPhoneProcessor
    {
        public List<InstagramLogin> InstagramLogins { get; }

        public InstaPhoneProcessor(bool saveAll, bool emails, List<InstagramLogin> instagramLogins)
        {
            InstagramLogins = instagramLogins ?? new List<InstagramLogin>();
        }
    }
}
