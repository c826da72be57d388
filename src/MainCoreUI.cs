using UnityEngine;

public class MainCoreUI : MonoBehaviour
{
    // Use this for initialization
	void Start ()
    {
        // At startup the world GUI root is shown and the other root hidden.
        iGUICode_World.root1.setEnabled(true);
        iGUICode_ggs.root2.setEnabled(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


}
