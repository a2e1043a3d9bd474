using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerSceneController : MonoBehaviour
{
    public Text playingMessageText;
    public float logoStartTime;
    public float logoLeftTime;
    public bool playingGame;

    public void EnableMessagePanel()
    {
    }

    public void DisableMessagePanel()
    {
    }

    public void EnableLogoButtonPanel()
    {
    }

    public void DisableLogoButtonPanel()
    {
    }

    public void UpdatePlayerPointUI(bool correct)
    {
    }

    public IEnumerator PlayNextLogo(bool correct)
    {
        yield return null;
    }
}
