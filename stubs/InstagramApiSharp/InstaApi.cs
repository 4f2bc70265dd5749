// Stand-in for the InstagramApiSharp client library and the Instagram service (neither can be
// had here). Own code, written from the program's calls: it logs in, asks for and checks the
// e-mail code, and answers profiles and follower/following lists from a JSON data file named by
// the INSTAGRAM_DATA environment variable, else instagram.json in the working directory.
// Every call completes at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using InstagramApiSharp.Classes;
using InstagramApiSharp.Classes.Models;
using Newtonsoft.Json;

namespace InstagramApiSharp.API
{
    public interface IInstaApi
    {
        IUserProcessor UserProcessor { get; }
        bool IsUserAuthenticated { get; }
        Task<IResult<InstaLoginResult>> LoginAsync();
        Task<IResult<bool>> RequestVerifyCodeToEmailForChallengeRequireAsync();
        Task<IResult<InstaLoginResult>> VerifyCodeForChallengeRequireAsync(string verifyCode);
    }

    public interface IUserProcessor
    {
        Task<IResult<InstaUserInfo>> GetUserInfoByUsernameAsync(string username);
        Task<IResult<InstaUserShortList>> GetUserFollowersAsync(string username, PaginationParameters paginationParameters, string searchQuery, bool mutualsFirst);
        Task<IResult<InstaUserShortList>> GetUserFollowingAsync(string username, PaginationParameters paginationParameters, string searchQuery);
    }

    public class UserSessionData
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class InstaApiBuilder
    {
        private UserSessionData user;

        public static InstaApiBuilder CreateBuilder()
        {
            return new InstaApiBuilder();
        }

        public InstaApiBuilder SetUser(UserSessionData user)
        {
            this.user = user;
            return this;
        }

        public IInstaApi Build()
        {
            string path = Environment.GetEnvironmentVariable("INSTAGRAM_DATA");
            if (string.IsNullOrEmpty(path))
                path = "instagram.json";
            return new InstaApi(user, JsonConvert.DeserializeObject<InstagramData>(File.ReadAllText(path)));
        }
    }

    internal class InstagramData
    {
        public List<Account> Accounts { get; set; } = new List<Account>();
        public List<Profile> Profiles { get; set; } = new List<Profile>();
    }

    internal class Account
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Code { get; set; }
    }

    internal class Profile : InstaUserInfo
    {
        public List<string> Followers { get; set; } = new List<string>();
        public List<string> Following { get; set; } = new List<string>();
    }

    internal class InstaApi : IInstaApi, IUserProcessor
    {
        private const int PageSize = 100;
        // The service remembers, for this process, the accounts whose code was confirmed.
        private static readonly HashSet<string> verifiedAccounts = new HashSet<string>();

        private readonly UserSessionData user;
        private readonly InstagramData data;
        private Account challengeAccount;
        private bool codeSent;

        public InstaApi(UserSessionData user, InstagramData data)
        {
            this.user = user;
            this.data = data;
        }

        public IUserProcessor UserProcessor => this;
        public bool IsUserAuthenticated { get; private set; }

        public Task<IResult<InstaLoginResult>> LoginAsync()
        {
            var account = data.Accounts.FirstOrDefault(a => a.Username == user.UserName);
            InstaLoginResult result;
            if (account == null)
                result = InstaLoginResult.InvalidUser;
            else if (account.Password != user.Password)
                result = InstaLoginResult.BadPassword;
            else if (!string.IsNullOrEmpty(account.Code) && !verifiedAccounts.Contains(account.Username))
                result = InstaLoginResult.ChallengeRequired;
            else
                result = InstaLoginResult.Success;

            challengeAccount = result == InstaLoginResult.ChallengeRequired ? account : null;
            codeSent = false;
            IsUserAuthenticated = result == InstaLoginResult.Success;
            return Answer(result, IsUserAuthenticated ? ResponseType.OK : ResponseType.WrongRequest, result.ToString());
        }

        public Task<IResult<bool>> RequestVerifyCodeToEmailForChallengeRequireAsync()
        {
            codeSent = challengeAccount != null;
            return Answer(codeSent, codeSent ? ResponseType.OK : ResponseType.WrongRequest, codeSent ? "Code sent" : "No challenge");
        }

        public Task<IResult<InstaLoginResult>> VerifyCodeForChallengeRequireAsync(string verifyCode)
        {
            if (!codeSent || verifyCode != challengeAccount.Code)
                return Answer(InstaLoginResult.ChallengeRequired, ResponseType.WrongRequest, "Wrong code");

            verifiedAccounts.Add(challengeAccount.Username);
            challengeAccount = null;
            IsUserAuthenticated = true;
            return Answer(InstaLoginResult.Success, ResponseType.OK, "Success");
        }

        public Task<IResult<InstaUserInfo>> GetUserInfoByUsernameAsync(string username)
        {
            if (!IsUserAuthenticated)
                return Answer<InstaUserInfo>(null, ResponseType.LoginRequired, "Login required");
            InstaUserInfo profile = FindProfile(username);
            if (profile == null)
                return Answer<InstaUserInfo>(null, ResponseType.WrongRequest, "User not found");
            return Answer(profile, ResponseType.OK, "");
        }

        /// <summary>
        /// In this stub, GetUserFollowersAsync ignores searchQuery and mutualsFirst, and
        /// GetUserFollowingAsync ignores searchQuery, so every caller gets the whole stored list
        /// page by page. The real library passes the search query to Instagram, which narrows the
        /// list to matching users.
        /// </summary>
        public Task<IResult<InstaUserShortList>> GetUserFollowersAsync(string username, PaginationParameters paginationParameters, string searchQuery, bool mutualsFirst)
        {
            return Page(username, paginationParameters, p => p.Followers);
        }

        public Task<IResult<InstaUserShortList>> GetUserFollowingAsync(string username, PaginationParameters paginationParameters, string searchQuery)
        {
            return Page(username, paginationParameters, p => p.Following);
        }

        private Profile FindProfile(string username)
        {
            return data.Profiles.FirstOrDefault(p => p.Username == username);
        }

        /// <summary>
        /// Pages of 100 user names from the position in NextMaxId ("" or null: the start), at
        /// least one page.
        /// </summary>
        private Task<IResult<InstaUserShortList>> Page(string username, PaginationParameters paginationParameters, Func<Profile, List<string>> users)
        {
            if (!IsUserAuthenticated)
                return Answer<InstaUserShortList>(null, ResponseType.LoginRequired, "Login required");
            Profile profile = FindProfile(username);
            if (profile == null)
                return Answer<InstaUserShortList>(null, ResponseType.WrongRequest, "User not found");

            List<string> names = users(profile) ?? new List<string>();
            int start = string.IsNullOrEmpty(paginationParameters.NextMaxId) ? 0 : int.Parse(paginationParameters.NextMaxId);
            int count = Math.Max(1, paginationParameters.MaximumPagesToLoad) * PageSize;

            var list = new InstaUserShortList();
            list.AddRange(names.Skip(start).Take(count).Select(n => new InstaUserShort { UserName = n }));
            int end = start + list.Count;
            list.NextMaxId = end < names.Count ? end.ToString() : null;
            return Answer(list, ResponseType.OK, "");
        }

        private static Task<IResult<T>> Answer<T>(T value, ResponseType responseType, string message)
        {
            return Task.FromResult<IResult<T>>(new Result<T>(value, responseType, message));
        }
    }
}
