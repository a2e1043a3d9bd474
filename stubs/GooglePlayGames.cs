// Stand-in for Google Play Games (namespaces GooglePlayGames, GooglePlayGames.BasicApi,
// GooglePlayGames.BasicApi.Multiplayer).
// No Google service is reached. Sign-in always succeeds as a local player; scores are kept in
// memory per leaderboard (the best one) and the leaderboard "UI" prints them. Real-time
// multiplayer has no other player on this machine: creating or joining a room reports setup
// progress once and then waits for ever, the room never connects, messages reach nobody (a line
// is printed) and LeaveRoom reports OnLeftRoom. Invitations never arrive by themselves;
// PlayGamesPlatform.ReceiveInvitation delivers one (for tests).

using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public Participant(string participantId, string displayName)
        {
            ParticipantId = participantId;
            DisplayName = displayName;
        }

        public string ParticipantId { get; private set; }
        public string DisplayName { get; private set; }
    }

    public class Invitation
    {
        public Invitation(string invitationId, Participant inviter)
        {
            InvitationId = invitationId;
            Inviter = inviter;
        }

        public string InvitationId { get; private set; }
        public Participant Inviter { get; private set; }
    }

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    public interface IRealTimeMultiplayerClient
    {
        void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void AcceptFromInbox(RealTimeMultiplayerListener listener);
        void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener);
        void DeclineInvitation(string invitationId);
        void ShowWaitingRoomUI();
        Participant GetSelf();
        List<Participant> GetConnectedParticipants();
        Participant GetParticipant(string participantId);
        void SendMessageToAll(bool reliable, byte[] data);
        bool IsRoomConnected();
        void LeaveRoom();
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform instance;

        private bool authenticated;
        private readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        private InvitationReceivedDelegate invitationDelegate;

        private PlayGamesPlatform()
        {
            RealTime = new LocalRealTimeClient(this);
        }

        // Made on first use; Reset drops it so the next use starts afresh (signed out, no scores,
        // no room, no invitation delegate).
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        // Not part of Play Games: the engine stand-in's reset calls it so that each test starts
        // with a new platform.
        public static void Reset()
        {
            instance = null;
        }

        public IRealTimeMultiplayerClient RealTime { get; private set; }

        public string localUserName
        {
            get
            {
                return "Local Player";
            }
        }

        public bool IsAuthenticated()
        {
            return authenticated;
        }

        public void Authenticate(System.Action<bool> callback)
        {
            authenticated = true;
            UnityEngine.Debug.Log("Play Games: signed in as " + localUserName);
            if (callback != null)
            {
                callback(true);
            }
        }

        public void SignOut()
        {
            authenticated = false;
            UnityEngine.Debug.Log("Play Games: signed out");
        }

        // Keeps the best (highest) score per leaderboard. Fails when not signed in.
        public void ReportScore(long score, string leaderboardId, System.Action<bool> callback)
        {
            bool success = authenticated;
            if (success)
            {
                long kept;
                if (!scores.TryGetValue(leaderboardId, out kept) || score > kept)
                {
                    scores[leaderboardId] = score;
                }
            }
            if (callback != null)
            {
                callback(success);
            }
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            long kept;
            if (scores.TryGetValue(leaderboardId, out kept))
            {
                UnityEngine.Debug.Log("Leaderboard " + leaderboardId + ": " + localUserName + " " + kept);
            }
            else
            {
                UnityEngine.Debug.Log("Leaderboard " + leaderboardId + ": " + localUserName + " has no score");
            }
        }

        public void RegisterInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
        {
            this.invitationDelegate = invitationDelegate;
        }

        // Not part of Play Games: delivers an invitation to the registered delegate (for tests).
        public void ReceiveInvitation(Invitation invitation, bool shouldAutoAccept)
        {
            if (invitationDelegate != null)
            {
                invitationDelegate(invitation, shouldAutoAccept);
            }
        }
    }

    // Real-time rooms on a machine with no other player: a room is set up but never connects.
    internal class LocalRealTimeClient : IRealTimeMultiplayerClient
    {
        private readonly PlayGamesPlatform platform;
        private RealTimeMultiplayerListener listener;

        public LocalRealTimeClient(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            EnterRoom("Play Games: looking for a quick match opponent", listener);
        }

        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            EnterRoom("Play Games: invitation screen; no friend to invite on this machine", listener);
        }

        public void AcceptFromInbox(RealTimeMultiplayerListener listener)
        {
            EnterRoom("Play Games: invitation inbox; joining", listener);
        }

        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
        {
            EnterRoom("Play Games: accepting invitation " + invitationId, listener);
        }

        public void DeclineInvitation(string invitationId)
        {
            UnityEngine.Debug.Log("Play Games: declined invitation " + invitationId);
        }

        private void EnterRoom(string message, RealTimeMultiplayerListener listener)
        {
            this.listener = listener;
            UnityEngine.Debug.Log(message + " (waiting; no other player on this machine)");
            listener.OnRoomSetupProgress(20f);
        }

        public void ShowWaitingRoomUI()
        {
            UnityEngine.Debug.Log("Play Games: waiting room");
        }

        public Participant GetSelf()
        {
            return new Participant("p_local", platform.localUserName);
        }

        // Empty with no room; in a room, only the local player.
        public List<Participant> GetConnectedParticipants()
        {
            List<Participant> participants = new List<Participant>();
            if (listener != null)
            {
                participants.Add(GetSelf());
            }
            return participants;
        }

        public Participant GetParticipant(string participantId)
        {
            Participant self = GetSelf();
            if (participantId == self.ParticipantId)
            {
                return self;
            }
            return null;
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            int length = data == null ? 0 : data.Length;
            UnityEngine.Debug.Log("Play Games: sent " + length + " bytes to nobody");
        }

        public bool IsRoomConnected()
        {
            return false;
        }

        public void LeaveRoom()
        {
            UnityEngine.Debug.Log("Play Games: left the room");
            RealTimeMultiplayerListener left = listener;
            listener = null;
            if (left != null)
            {
                left.OnLeftRoom();
            }
        }
    }
}
