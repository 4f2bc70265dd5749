using System.Net;
using System.Threading.Tasks;
using InstagramApiSharp.API;
using InstagramApiSharp.Classes;

namespace Extrator.Classes
{
    public class LoginProcessor
    {
        /// <summary>
        /// Creates the API object for the credentials and logs in; the result tells whether the
        /// login succeeded or what it needs.
        /// </summary>
        public static async Task<InstagramLogin> LoginToInstagram(string username, string password, string sessionName, string origem, IWebProxy proxy)
        {
            IInstaApi instaApi = InstaApiBuilder.CreateBuilder()
                .SetUser(new UserSessionData { UserName = username, Password = password })
                .Build();

            var resultado = await instaApi.LoginAsync();

            return new InstagramLogin
            {
                Username = username,
                Password = password,
                InstaApi = instaApi,
                InstaLoginResult = resultado.Value
            };
        }

        public static async Task SendVerificationCodeToEmail(IInstaApi instaApi)
        {
            await instaApi.RequestVerifyCodeToEmailForChallengeRequireAsync();
        }

        public static async Task<bool> CheckAndVerifyCode(IInstaApi instaApi, string code)
        {
            var resultado = await instaApi.VerifyCodeForChallengeRequireAsync(code);
            return resultado.Value == InstaLoginResult.Success;
        }
    }
}
