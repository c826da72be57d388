using UnityEngine;

/// <summary>
/// The car's missile launcher. A missile leaves forward (view direction 0 or 1) or backward (2 or
/// 3). A ground missile (type 0) goes for the nearest other car that way, a sky missile (type 1) for
/// the nearest helicopter. SRAM is short range, LRCM long range, AMM the heaviest; each level adds
/// 10 power. The launcher models, one per level, are shown by BodyShow.
/// </summary>
public class Shoot_Missile : MonoBehaviour
{
	public GameObject gobj_Missile;
	public GameObject[] gobjs_Body;

	/// <summary>
	/// View the launcher is turned to: below 10 forward, 10 and up backward.
	/// </summary>
	public int g_n_WeaponOritent = 0;

	// Per kind (SRAM, LRCM, AMM): power, range and speed.
	private static readonly int[] g_nPower = { 40, 60, 90 };
	private static readonly float[] g_fRange = { 150, 400, 250 };
	private static readonly float[] g_fSpeed = { 120, 150, 100 };
	private const float g_fAimAngle = 60;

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

	public void Fire_Start(int nDir, int nType, int nKind, int nLevel)
	{
		if (!gobj_Missile)
			return;

		Transform trCar = transform.root;
		Vector3 v3Dir = trCar.forward;
		if (nDir >= 2)
			v3Dir = -v3Dir;
		Vector3 v3Pos = trCar.position + v3Dir * 3.5f + Vector3.up * 1.2f;

		GameObject goTarget = Find_Target(nType == 0 ? "cars" : "Heli", trCar, v3Pos, v3Dir, g_fRange[nKind]);
		if (nType == 1)
			v3Dir = (v3Dir + Vector3.up * 0.5f).normalized;

		GameObject goMis = Instantiate(gobj_Missile, v3Pos, Quaternion.LookRotation(v3Dir)) as GameObject;
		if (XML_DB.g_nSet_SW_Snd == 0 && goMis.audio)
			goMis.audio.Stop();

		Missile scpMis = goMis.GetComponent<Missile>();
		scpMis.g_nCarID = Car_ID(trCar.gameObject.name);
		scpMis.g_nDestoryPower = g_nPower[nKind] + 10 * nLevel;
		scpMis.g_fRange = g_fRange[nKind];
		scpMis.g_fSpeed = g_fSpeed[nKind];
		scpMis.g_obj_Target = goTarget;
		goMis.rigidbody.velocity = v3Dir * g_fSpeed[nKind];
	}

	/// <summary>
	/// The id in a car name "…ID&lt;id&gt;_", or -1.
	/// </summary>
	static int Car_ID(string strName)
	{
		int nAt = strName.LastIndexOf("ID");
		if (nAt < 0)
			return -1;
		string strID = strName.Substring(nAt + 2).TrimEnd('_');
		int nID;
		return int.TryParse(strID, out nID) ? nID : -1;
	}

	GameObject Find_Target(string strTag, Transform trCar, Vector3 v3Pos, Vector3 v3Dir, float fRange)
	{
		GameObject goBest = null;
		float fBest = fRange;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(strTag))
		{
			if (go.transform == trCar)
				continue;
			Vector3 v3To = go.transform.position - v3Pos;
			float fDis = v3To.magnitude;
			if (fDis < 1 || fDis >= fBest)
				continue;
			if (Vector3.Angle(v3Dir, v3To) >= g_fAimAngle)
				continue;
			fBest = fDis;
			goBest = go;
		}
		return goBest;
	}
}
