/*
 * Listens to Google Play Games real-time rooms for one-opponent matches and keeps the match state
 * that other code polls through its read-only properties. Each static entry point replaces
 * sInstance with a fresh listener before handing it to the platform, so Instance refers to the
 * latest room attempt until CleanUp clears it. Incoming packets are told apart by their first
 * byte: 'S' carries five bytes of logo setup, 'U' two bytes with the opponent's answer, and 'F'
 * ends the game. Received values stay in fields until callers read them and reset them with the
 * Clean methods.
 */
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class MultiplayerListener : RealTimeMultiplayerListener
{
    /// <summary>
    /// The state moves from SettingUp to Playing or SetupFailed on connect, to Finished on a finish
    /// broadcast, and to Aborted when the room loses its opponent or is left early.
    /// </summary>
    public enum GameState {SettingUp, Playing, Finished, SetupFailed, Aborted};
    private const int QuickGameOpponents = 1;
    private const int GameVariant = 0;
    private const int MinOpponents = 1;
    private const int MaxOpponents = 1;
    private static MultiplayerListener sInstance = null;

    private GameState mGameState;
    /// <summary>
    /// Time.time when this listener was created, which callers can compare against to time out room
    /// setup.
    /// </summary>
    private float mRoomSetupStartTime;
    /// <summary>
    /// One-based position of this player in the connected participant list. It is 0 until the room
    /// connects.
    /// </summary>
    private int mConnectOrder;
    private string mMyParticipantId = string.Empty;

    private int mDataVersion;
    private int mQuizType;
    private int mLevel;
    private int mLogo;
    /// <summary>
    /// -1 means no answer has been received. CleanBroadCastOpponentAnswer restores it.
    /// </summary>
    private int mOpponentAnswer = -1;

    /// <summary>
    /// Reused send buffers, one size per packet kind. Receive checks compare incoming lengths
    /// against these sizes.
    /// </summary>
    byte[] mSetupPacket = new byte[5];
    byte[] mAnswerPacket = new byte[2];
    byte[] mFinalPacket = new byte[1];

    /// <summary>
    /// Private, so listeners are created only by the static entry points below.
    /// </summary>
    private MultiplayerListener()
    {
        mRoomSetupStartTime = Time.time;
    }

    public static MultiplayerListener Instance
    {
        get
        {
            return sInstance;
        }
    }

    public GameState State
    {
        get
        {
            return mGameState;
        }
    }

    public float RoomSetupStartTime
    {
        get
        {
            return mRoomSetupStartTime;
        }
    }

    public int ConnectOrder
    {
        get
        {
            return mConnectOrder;
        }
    }

    public int DataVersion
    {
        get
        {
            return mDataVersion;
        }
    }

    public int QuizType
    {
        get
        {
            return mQuizType;
        }
    }

    public int Level
    {
        get
        {
            return mLevel;
        }
    }

    public int Logo
    {
        get
        {
            return mLogo;
        }
    }

    public int OpponentAnswer
    {
        get
        {
            return mOpponentAnswer;
        }
    }

    public static void CreateQuickGame()
    {
        sInstance = new MultiplayerListener();
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame
        (
            QuickGameOpponents, QuickGameOpponents, GameVariant, sInstance
        );
    }

    public static void CreateWithInvitationScreen()
    {
        sInstance = new MultiplayerListener();
        PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen
        (
            MinOpponents, MaxOpponents, GameVariant, sInstance
        );
    }

    public static void AcceptFromInbox()
    {
        sInstance = new MultiplayerListener();
        PlayGamesPlatform.Instance.RealTime.AcceptFromInbox(sInstance);
    }

    public static void AcceptInvitation(string invitationId)
    {
        sInstance = new MultiplayerListener();
        PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitationId, sInstance);
    }

    // RealTimeMultiplayerListener Interface
    public void OnRoomConnected(bool success)
    {
        Debug.Log("On Room Connected: " + success);
        if(success)
        {
            mMyParticipantId = GetSelf().ParticipantId;
            List<Participant> participants = GetParticipants();
            // Scans the whole list; if self is the second connected participant, mConnectOrder
            // becomes 2.
            for(int i = 0; i < participants.Count; ++i)
            {
                if(participants[i] != null &&
                   participants[i].ParticipantId.Equals(mMyParticipantId))
                {
                    mConnectOrder = i + 1;
                }
            }
            mGameState = GameState.Playing;
        }
        else
        {
            mGameState = GameState.SetupFailed;
        }
        // In fake mode, the scene's message panel shown during setup is closed here whether or not
        // the connection succeeded.
        if(Configure.instance.fakeMultiplayer)
        {
            MultiplayerSceneController multiplayerSceneController = GameObject.FindGameObjectWithTag("Multiplayer Scene Controller").GetComponent<MultiplayerSceneController>();

            multiplayerSceneController.DisableMessagePanel ();
        }
    }

    public void OnPeersConnected(string[] peers)
    {
    }

    public void OnPeersDisconnected(string[] peers)
    {
        List<Participant> participants = GetParticipants();
        if (mGameState == GameState.Playing)
        {
            // The other player may have left the game,
            // or the connection may have been lost: end the game.
            if (participants == null || participants.Count < MinOpponents + 1)
            {
                // A game needs self plus MinOpponents, so fewer than two connected participants
                // ends it.
                mGameState = GameState.Aborted;
            }
        }
    }

    public void OnRoomSetupProgress(float percent)
    {
        // Real mode shows the platform's waiting room UI on every progress callback. Fake mode
        // shows the scene's own message panel instead.
        if(!Configure.instance.fakeMultiplayer)
            PlayGamesPlatform.Instance.RealTime.ShowWaitingRoomUI();
        else
        {
            MultiplayerSceneController multiplayerSceneController = GameObject.FindGameObjectWithTag("Multiplayer Scene Controller").GetComponent<MultiplayerSceneController>();

            multiplayerSceneController.EnableMessagePanel ();
        }
    }

    public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
    {
        if(data == null || data.Length < 1)
        {
            return;
        }

        // The length is checked against the packet size before indexing, so a short 'U' or 'S'
        // packet is ignored.
        if(data[0] == 'U' && data.Length >= mAnswerPacket.Length)
        {
            Debug.Log("Received Opponent Answer");

            // The answer travels as one byte and arrives as 0 to 255, so an answer sent as -1
            // would arrive as 255.
            mOpponentAnswer = data[1];
        }
        else if (data[0] == 'S' && data.Length >= mSetupPacket.Length)
        {
            Debug.Log("Received Logo Info");

            mDataVersion = data[1];
            mQuizType = data[2];
            mLevel = data[3];
            mLogo = data[4];
        }
        else if(data[0] == 'F' && mGameState == GameState.Playing)
        {
            // Receiving 'F' while playing sets Finished and sends a finish packet back. The
            // Playing check stops that echo from bouncing again once both sides are Finished.
            FinishGameBroadCast();
        }
               
    }

    public void OnLeftRoom()
    {
        // Leaving after a finish keeps the Finished state; any other exit counts as Aborted.
        if (mGameState != GameState.Finished)
        {
            mGameState = GameState.Aborted;
        }
    }

    public void OnParticipantLeft(Participant participant)
    {
    }

    private Participant GetSelf()
    {
        return PlayGamesPlatform.Instance.RealTime.GetSelf();
    }

    private List<Participant> GetParticipants()
    {
        return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
    }

    private Participant GetParticipant(string participantId)
    {
        return PlayGamesPlatform.Instance.RealTime.GetParticipant(participantId);
    }

    public void CleanUp()
    {
        // Also clears sInstance, so Instance is null until another entry point runs.
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
        mGameState = GameState.SettingUp;
        sInstance = null;
    }

    public void BroadCastLogoInfo(int version, int type, int level, int logo)
    {
        mSetupPacket[0] = (byte)'S';
        // Each value is cast to one byte, so values above 255 wrap: a level of 300 arrives as 44.
        mSetupPacket[1] = (byte)version;
        mSetupPacket[2] = (byte)type;
        mSetupPacket[3] = (byte)level;
        mSetupPacket[4] = (byte)logo;

        Debug.Log("Broadcast Logo Info");

        PlayGamesPlatform.Instance.RealTime.SendMessageToAll
        (
            true,       // reliable or not
            mSetupPacket
        );
    }

    public void BroadCastAnswer(int answer)
    {
        mAnswerPacket[0] = (byte)'U';
        mAnswerPacket[1] = (byte)answer;

        Debug.Log("Broadcast Answer");

        PlayGamesPlatform.Instance.RealTime.SendMessageToAll
        (
            true,
            mAnswerPacket
        );
    }

    public void FinishGameBroadCast()
    {
        // The state changes before sending, so an 'F' echo arriving later is ignored by
        // OnRealTimeMessageReceived.
        mGameState = GameState.Finished;
        mFinalPacket[0] = (byte)'F';
        Debug.Log("Broadcast Finish Message");
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll
        (
            true,
            mFinalPacket
        );
    }

    public bool IsRoomConnected()
    {
        return PlayGamesPlatform.Instance.RealTime.IsRoomConnected();
    }

    public void LeaveRoom()
    {
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }

    public void CleanBroadCastLogoInfo()
    {
        // Zeroes the received setup values so that a later read reflects only a new 'S' packet.
        mDataVersion = 0;
        mQuizType = 0;
        mLevel = 0;
        mLogo = 0;
    }

    public void CleanBroadCastOpponentAnswer()
    {
        mOpponentAnswer = -1;
    }
}
