using UnityEngine;

/// <summary>
/// One painted part of a car model: Skin_Change puts on the texture of that car in colour 0-3,
/// "car/car_skin_&lt;car&gt;_&lt;colour&gt;".
/// </summary>
public class carSkin : MonoBehaviour
{
	public void Skin_Change(int nCar, int nColor)
	{
		if (!renderer)
			return;
		renderer.material.mainTexture = Resources.Load("car/car_skin_" + nCar.ToString() + "_" + nColor.ToString()) as Texture;
	}
}
