using UnityEngine;

/// <summary>
/// The runner on "Player". GameManager and PauseMenu use only its gameObject and transform: they
/// hide and show it and put it back at its start position.
/// </summary>
public class PlayerController : MonoBehaviour
{
}
