using UnityEngine;

public class Scroll : MonoBehaviour {

    public float speed;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // % 1 keeps the offset within one texture width: 2.5 s × 0.6 = 1.5 → 0.5.
        Vector2 offset = new Vector2(Time.time * speed % 1, 0);

        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
