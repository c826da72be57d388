using UnityEngine;

/// <summary>
/// The car's gun. A shot goes at the nearest target in front: another car for the ground gun (type
/// 0), a helicopter for the sky gun (type 1); with none in reach it goes straight ahead. Each gun
/// level adds 5 to the bullet's power. The gun models, one per level, are shown by BodyShow.
/// </summary>
public class Shoot_Gun : MonoBehaviour
{
	public GameObject gobj_Bullet;
	public GameObject[] gobjs_Body;

	// Targets count within this angle of the car's heading and this distance.
	private const float g_fAimAngle = 45;
	private const float g_fRange = 150;
	private const float g_fBulletSpeed = 300;

	/// <summary>
	/// Shows the gun model of that level and hides the others.
	/// </summary>
	public void BodyShow(int nModelLevel)
	{
		if (gobjs_Body == null)
			return;
		for (int i = 0; i < gobjs_Body.Length; i++)
		{
			if (gobjs_Body[i] && gobjs_Body[i].renderer)
				gobjs_Body[i].renderer.enabled = (i == nModelLevel);
		}
	}

	public void Fire_Start(int nType, int nLevel)
	{
		if (!gobj_Bullet)
			return;

		Transform trCar = transform.root;
		Vector3 v3Fwd = trCar.forward;
		Vector3 v3Pos = trCar.position + v3Fwd * 3 + Vector3.up * 0.5f;

		GameObject goTarget = Find_Target(nType == 0 ? "cars" : "Heli", trCar, v3Pos);

		Vector3 v3Dir = v3Fwd;
		if (nType == 1)
			v3Dir = (v3Fwd + Vector3.up * 0.5f).normalized;
		if (goTarget)
			v3Dir = (goTarget.transform.position - v3Pos).normalized;

		GameObject goBll = Instantiate(gobj_Bullet, v3Pos, Quaternion.LookRotation(v3Dir)) as GameObject;
		if (XML_DB.g_nSet_SW_Snd == 0 && goBll.audio)
			goBll.audio.Stop();

		bullet scpBll = goBll.GetComponent<bullet>();
		scpBll.g_v3InitDir = v3Fwd;
		scpBll.g_nDestoryPower = 20 + 5 * nLevel;
		scpBll.g_obj_Target = goTarget;
		goBll.rigidbody.velocity = v3Dir * g_fBulletSpeed;

		foreach (FlameSpark fs in trCar.GetComponentsInChildren<FlameSpark>())
			fs.ShowSpark();
	}

	/// <summary>
	/// Nearest object with the tag within the aim cone and range, leaving out the shooter's own car.
	/// </summary>
	GameObject Find_Target(string strTag, Transform trCar, Vector3 v3Pos)
	{
		GameObject goBest = null;
		float fBest = g_fRange;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(strTag))
		{
			if (go.transform == trCar)
				continue;
			Vector3 v3To = go.transform.position - v3Pos;
			float fDis = v3To.magnitude;
			if (fDis < 1 || fDis >= fBest)
				continue;
			if (Vector3.Angle(trCar.forward, v3To) >= g_fAimAngle)
				continue;
			fBest = fDis;
			goBest = go;
		}
		return goBest;
	}
}
