// Stand-in for Unity's Social API and Game Center (UnityEngine.Social, UnityEngine.SocialPlatforms with .Impl and
// .GameCenter): the local player is signed in as "Player" (id "local"); leaderboards live in memory, filled by the
// host with Social.SetScores; callbacks run at once; ShowLeaderboardUI prints every board.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public static class Social
    {
        static readonly LocalUser local = new LocalUser();
        static readonly Dictionary<string, List<Score>> boards = new Dictionary<string, List<Score>>();

        public static ILocalUser localUser => local;

        // Host/test hook: replaces the board's scores, kept in the order given; the user is both id and name.
        public static void SetScores(string board, params (string user, long value)[] scores)
        {
            var list = new List<Score>();
            foreach (var s in scores) list.Add(new Score(s.value, s.user));
            boards[board] = list;
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            var result = boards.TryGetValue(leaderboardID, out var list) ? list.ToArray() : new Score[0];
            callback?.Invoke(result);
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            var result = new IUserProfile[userIDs.Length];
            for (int i = 0; i < userIDs.Length; i++)
                result[i] = userIDs[i] == local.id ? local : new UserProfile(userIDs[i], userIDs[i]);
            callback?.Invoke(result);
        }

        public static void ShowLeaderboardUI()
        {
            if (boards.Count == 0) { Debug.Log("[Game Center] no leaderboards"); return; }
            foreach (var b in boards)
            {
                var parts = new List<string>();
                foreach (var s in b.Value) parts.Add(s.userID + " " + s.value);
                Debug.Log("[Game Center] leaderboard " + b.Key + ": " + (parts.Count == 0 ? "(empty)" : string.Join(", ", parts)));
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string userID { get; }
        long value { get; }
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class UserProfile : IUserProfile
    {
        public UserProfile(string name, string id) { userName = name; this.id = id; }
        public string userName { get; }
        public string id { get; }
    }

    public class LocalUser : UserProfile, ILocalUser
    {
        public LocalUser() : base("Player", "local") { }
        public void Authenticate(Action<bool> callback) => callback?.Invoke(true);
    }

    public class Score : IScore
    {
        public Score(long value, string userID) { this.value = value; this.userID = userID; }
        public long value { get; }
        public string userID { get; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    // manageendless only imports this namespace; nothing of the platform is called.
    public class GameCenterPlatform { }
}
