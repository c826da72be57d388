using UnityEngine;

/// <summary>
/// A missile. It flies at g_fSpeed, turning toward its target if it has one, and explodes on the
/// first thing it meets other than its own car (g_nCarID, the car named "…ID&lt;id&gt;_"). Past its
/// range it explodes in the air. The car it meets takes g_nDestoryPower as damage.
/// </summary>
public class Missile : MonoBehaviour
{
	public int g_nDestoryPower = 40;
	public int g_nCarID = -1;
	public float g_fSpeed = 120;
	public float g_fRange = 200;
	public GameObject g_obj_Target;
	public GameObject gobj_Explo;

	private float g_f_Acc_Distance = 0;
	private bool g_bDoneJob = false;

	// Share of the way to the target's bearing turned each step.
	private const float g_fTurnRate = 0.25f;
	private const float g_fStraightRange = 30;

	/// <summary>
	/// Removes the missile at once, with no explosion (the race is restarting).
	/// </summary>
	public void ReqDel()
	{
		g_bDoneJob = true;
		Destroy(this.gameObject);
	}

	void FixedUpdate()
	{
		if (g_bDoneJob)
			return;
		float fDt = Time.deltaTime;
		if (fDt <= 0)
			return;

		Vector3 v3Dir = transform.forward;
		if (g_obj_Target)
		{
			Vector3 v3Goal = g_obj_Target.transform.position;
			Rigidbody rbTarget = g_obj_Target.rigidbody;
			if (rbTarget && !rbTarget.isKinematic)
				v3Goal += rbTarget.velocity * fDt;
			Vector3 v3To = v3Goal - transform.position;
			// Within one step it lands on the target.
			if (v3To.magnitude <= g_fSpeed * fDt)
			{
				rigidbody.velocity = v3To / fDt;
				return;
			}
			// Close in, it heads straight at the target; farther off it turns part of the way.
			if (v3To.magnitude < g_fStraightRange)
				v3Dir = v3To.normalized;
			else
				v3Dir = Vector3.Lerp(v3Dir, v3To.normalized, g_fTurnRate).normalized;
			transform.forward = v3Dir;
		}
		rigidbody.velocity = v3Dir * g_fSpeed;
	}

	void Update()
	{
		if (g_bDoneJob)
			return;
		g_f_Acc_Distance += rigidbody.velocity.magnitude * Time.deltaTime;
		if (g_f_Acc_Distance > g_fRange)
			Explode(transform.position, Quaternion.identity);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (!collision.gameObject || g_bDoneJob)
			return;
		if (collision.gameObject.name.Contains("ID" + g_nCarID.ToString() + "_"))
			return;
		Missile scpOther = collision.gameObject.GetComponent<Missile>();
		if (scpOther && scpOther.g_nCarID == g_nCarID)
			return;

		Vector3 v3Pos = transform.position;
		Quaternion rot = Quaternion.identity;
		if (collision.contacts.Length > 0)
		{
			v3Pos = collision.contacts[0].point;
			rot = Quaternion.FromToRotation(Vector3.up, collision.contacts[0].normal);
		}
		Explode(v3Pos, rot);
	}

	void Explode(Vector3 v3Pos, Quaternion rot)
	{
		g_bDoneJob = true;
		if (gobj_Explo)
		{
			GameObject goExplo = Instantiate(gobj_Explo, v3Pos, rot) as GameObject;
			if (XML_DB.g_nSet_SW_Snd == 0 && goExplo.audio)
				goExplo.audio.Stop();
		}
		Destroy(this.gameObject);
	}
}
