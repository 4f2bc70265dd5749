// Stand-in for the InstagramApiSharp client library (not served here): the result types that
// the program reads. Own code, written from the program's calls.
namespace InstagramApiSharp.Classes
{
    public enum ResponseType
    {
        OK,
        LoginRequired,
        RequestsLimit,
        NetworkProblem,
        UnExpectedResponse,
        WrongRequest
    }

    public enum InstaLoginResult
    {
        Success,
        BadPassword,
        InvalidUser,
        ChallengeRequired
    }

    public class ResultInfo
    {
        public ResultInfo(ResponseType responseType, string message)
        {
            ResponseType = responseType;
            Message = message;
        }

        public ResponseType ResponseType { get; }
        public string Message { get; }
    }

    public interface IResult<out T>
    {
        T Value { get; }
        ResultInfo Info { get; }
    }

    public class Result<T> : IResult<T>
    {
        public Result(T value, ResponseType responseType, string message)
        {
            Value = value;
            Info = new ResultInfo(responseType, message);
        }

        public T Value { get; }
        public ResultInfo Info { get; }
    }
}
