// Stand-in for the Facebook SDK for Unity (Facebook.Unity): no network and no real account. The
// signed-in user is a setting here (FB.UserId, FB.UserFirstName), and FB.API answers the game's
// Graph queries from an in-memory Graph of users and their scores.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    class Result : IGraphResult, ILoginResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public string RawResult { get; set; }
        public Texture2D Texture { get; set; }
    }

    public static class FB
    {
        /// <summary>The user that LogInWithReadPermissions signs in.</summary>
        public static string UserId = "1001", UserFirstName = "Alex";

        /// <summary>The Graph's stored scores: user id to that user's name and score.</summary>
        public static readonly Dictionary<string, (string name, int score)> Scores = new Dictionary<string, (string name, int score)>();

        static HideUnityDelegate onHideUnity;

        public static bool IsLoggedIn { get; private set; }

        /// <summary>The permission names that the last sign-in asked for.</summary>
        public static IEnumerable<string> Permissions { get; private set; }

        /// <summary>Calls onInitComplete at the end of the frame, as the SDK answers later.</summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            FB.onHideUnity = onHideUnity;
            Engine.AtEndOfFrame(() => onInitComplete());
        }

        /// <summary>The sign-in dialog covers the game, the user signs in, and the game shows again.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            onHideUnity?.Invoke(false);
            Permissions = permissions;
            IsLoggedIn = true;
            onHideUnity?.Invoke(true);
            callback(new Result());
        }

        public static void LogOut() => IsLoggedIn = false;

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            Result result = new Result();
            if (!IsLoggedIn)
            {
                result.Error = "Not signed in";
            }
            else if (query.Contains("/picture"))
            {
                result.Texture = new Texture2D(128, 128);
            }
            else if (query.StartsWith("/me?"))
            {
                result.ResultDictionary = new Dictionary<string, object> { ["first_name"] = UserFirstName };
                result.RawResult = JsonSerializer.Serialize(result.ResultDictionary);
            }
            else if (method == HttpMethod.POST && query == "/me/scores")
            {
                Scores[UserId] = (UserFirstName, int.Parse(formData["score"]));
                result.RawResult = "{\"success\":true}";
            }
            else if (query.StartsWith("/app/scores"))
            {
                result.RawResult = JsonSerializer.Serialize(new
                {
                    data = Scores.OrderByDescending(s => s.Value.score)
                        .Select(s => new { score = s.Value.score, user = new { name = s.Value.name, id = s.Key } })
                });
            }
            else
            {
                result.Error = "Unknown query " + query;
            }
            callback(result);
        }
    }
}
