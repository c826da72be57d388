using UnityEngine;

public class Hit000 : MonoBehaviour
{
    private float g_falpha = 1;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Full opacity each frame. renderer.material gives this object its own material instance.
        renderer.material.color = new Color(1,1,1, g_falpha);
	    
	}
}
