using UnityEngine;

/// <summary>
/// Deactivates rather than destroys, so ObjectPooler can hand the platform out again.
/// </summary>
public class PlatformDestroyer : MonoBehaviour
{

    public GameObject platformDestructionPoint;

// Use this for initialization
   void Start ()
    {
        //finds the object for our platform destruction
        platformDestructionPoint = GameObject.Find("PlatformDestructionPoint");
    }
	
	// Update is called once per frame
	void Update ()
    {
        //if the platform is on left way side destroy it
        if (transform.position.x < platformDestructionPoint.transform.position.x)
        {
            gameObject.SetActive(false);
        }
    }
}
