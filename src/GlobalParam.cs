using UnityEngine;

public class GlobalParam : MonoBehaviour {

    static public int g_nWorldGUIStage = 0;

    void Awake()
    {
        // Survives scene loads, so this object lasts the whole session.
        DontDestroyOnLoad(this);
    }

    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
