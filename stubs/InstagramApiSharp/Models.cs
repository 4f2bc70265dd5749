// Stand-in for the InstagramApiSharp client library (not served here): the profile models and
// the paging parameters that the program uses. Own code, written from the program's calls.
using System.Collections.Generic;

namespace InstagramApiSharp.Classes.Models
{
    /// <summary>
    /// A public profile: the fields that the program keeps as a lead (EXTRATOR_LEADS).
    /// </summary>
    public class InstaUserInfo
    {
        public long Pk { get; set; }
        public string Username { get; set; }
        public string FullName { get; set; }
        public string PublicPhoneNumber { get; set; }
        public string PublicEmail { get; set; }
        public bool IsBusiness { get; set; }
        public string Category { get; set; }
        public string AddressStreet { get; set; }
        public string CityName { get; set; }
        public string ZipCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string BusinessContactMethod { get; set; }
        public string DirectMessaging { get; set; }
        public string ExternalUrl { get; set; }
        public string Biography { get; set; }
        public long FollowingTagCount { get; set; }
        public long FollowingCount { get; set; }
        public long FollowerCount { get; set; }
        public bool IsVerified { get; set; }
        public bool IsPrivate { get; set; }
        public long MediaCount { get; set; }
        public long UsertagsCount { get; set; }
    }

    public class InstaUserShort
    {
        public string UserName { get; set; }
    }

    /// <summary>
    /// One batch of followers or followings; NextMaxId is where the next batch starts, null at
    /// the end of the list.
    /// </summary>
    public class InstaUserShortList : List<InstaUserShort>
    {
        public string NextMaxId { get; set; }
    }
}

namespace InstagramApiSharp
{
    public class PaginationParameters
    {
        public int MaximumPagesToLoad { get; private set; }
        public string NextMaxId { get; private set; }

        public static PaginationParameters MaxPagesToLoad(int maxPagesToLoad)
        {
            return new PaginationParameters { MaximumPagesToLoad = maxPagesToLoad };
        }

        public PaginationParameters StartFromMaxId(string maxId)
        {
            NextMaxId = maxId;
            return this;
        }
    }
}
