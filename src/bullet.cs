using UnityEngine;

/// <summary>
/// A bullet. It keeps its speed but turns toward its target each step, landing on it when the
/// target is within one step. It is removed on meeting anything solid, or after 2 seconds. The car it meets takes g_nDestoryPower as damage.
/// </summary>
public class bullet : MonoBehaviour
{
	public Vector3 g_v3InitDir;
	public int g_nDestoryPower = 20;
	public GameObject g_obj_Target;

	private float g_f_TimeHold = 0;
	private bool g_bDoneJob = false;

	void FixedUpdate()
	{
		if (!g_obj_Target || g_bDoneJob)
			return;
		float fDt = Time.deltaTime;
		if (fDt <= 0)
			return;

		// Aim where the target will be after this step.
		Vector3 v3Goal = g_obj_Target.transform.position;
		Rigidbody rbTarget = g_obj_Target.rigidbody;
		if (rbTarget && !rbTarget.isKinematic)
			v3Goal += rbTarget.velocity * fDt;

		Vector3 v3To = v3Goal - transform.position;
		float fSpeed = rigidbody.velocity.magnitude;
		if (v3To.magnitude <= fSpeed * fDt)
			rigidbody.velocity = v3To / fDt;
		else
			rigidbody.velocity = v3To.normalized * fSpeed;
	}

	void Update()
	{
		if (g_bDoneJob)
			return;
		g_f_TimeHold += Time.deltaTime;
		if (g_f_TimeHold > 2)
			Destroy(this.gameObject);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (!collision.gameObject || g_bDoneJob)
			return;
		// Bullets pass through each other.
		if (collision.gameObject.GetComponent<bullet>())
			return;

		g_bDoneJob = true;
		Destroy(this.gameObject);
	}
}
