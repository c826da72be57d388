using UnityEngine;

/// <summary>
/// The race camera. Once g_b_RunAllow is set (the countdown has begun) it follows its target car
/// from the view in XML_DB.g_nSet_View: 0-2 behind the car (near, far, low), 10-12 the same in
/// front of it looking back (any other view as 0). It widens to 60 degrees while the car
/// boosts and narrows back to 45.
/// </summary>
public class camfollow : MonoBehaviour
{
	public Transform target;

	static public float CamFOV = 45.0f;
	static public bool g_b_RunAllow = false;

	// Distance behind (or ahead of) the car and height, for views 0, 1 and 2.
	private static readonly float[] g_fDistance = { 8, 14, 4 };
	private static readonly float[] g_fHeight = { 3, 6, 1.6f };

	void Awake()
	{
		// A new race level waits for its own countdown.
		g_b_RunAllow = false;
		CamFOV = 45.0f;
	}

	void LateUpdate()
	{
		if (!target || !g_b_RunAllow)
			return;

		float fWantFOV = 45.0f;
		JCtrl jc = target.GetComponent<JCtrl>();
		if (jc && jc.g_f_TurboBoost > 0)
			fWantFOV = 60.0f;
		CamFOV = Mathf.MoveTowards(CamFOV, fWantFOV, 30 * Time.deltaTime);
		if (camera)
			camera.fieldOfView = CamFOV;

		Vector3 v3Fwd = target.forward;
		v3Fwd.y = 0;
		v3Fwd.Normalize();
		int nView = XML_DB.g_nSet_View;
		int n = nView % 10;
		if (n < 0 || n > 2)
			n = 0;
		Vector3 v3Side = nView >= 10 ? v3Fwd : -v3Fwd;
		Vector3 v3Want = target.position + v3Side * g_fDistance[n] + Vector3.up * g_fHeight[n];

		transform.position = Vector3.Lerp(transform.position, v3Want, 0.3f);
		transform.LookAt(target.position + Vector3.up, Vector3.up);
	}
}
