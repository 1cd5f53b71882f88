using UnityEngine;

/// <summary>
/// Holds the on-screen indicators of the four power-ups. GameManager hides them all when the
/// player dies.
/// </summary>
public class PowerupManager : MonoBehaviour
{
    public GameObject goldModeIndicator;
    public GameObject safeModeIndicator;
    public GameObject doublePointsIndicator;
    public GameObject doubleJumpIndicator;
}
