/*
 * Shows a splash image, fades it out, then stores a status value and loads scene 1.
 */
using UnityEngine;

public class iGUICode_Welcome : MonoBehaviour
{
	[HideInInspector]
	public iGUI.iGUIContainer container1;
	[HideInInspector]
	public iGUI.iGUIImage image1;
	[HideInInspector]
	public iGUI.iGUIRoot root1;
	
	static iGUICode_Welcome instance;
	/// <summary>
	/// Starting at 1.5 keeps the image untouched for about one second before the two-second fade
	/// begins.
	/// </summary>
	private float g_fOpacity=1.5f;
	
	void Awake()
	{
		instance = this;
	}
	
	public static iGUICode_Welcome getInstance()
    {
        return instance;
    }

	void Update()
	{
		if(g_fOpacity<1.0f){
			image1.opacity=g_fOpacity;
		}
		g_fOpacity-=0.5f*Time.deltaTime;
		if(g_fOpacity<0)
		{
			PreviewLabs.PlayerPrefs.SetInt("WordGUIStatus",555);
			GlobalParam.g_nWorldGUIStage=10;

			Application.LoadLevel(1);
		}
	}
}
