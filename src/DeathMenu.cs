using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The death screen. GameManager shows it on death, and on respawn hides the coin reward text and
/// shows the video ad button and the free coins text again.
/// </summary>
public class DeathMenu : MonoBehaviour
{
    public Text coinRewardTXT;
    public GameObject videoAdsBtn;
    public Text freeCoinsTXT;
}
