/*
 * A dropped mine that lasts at most 15 seconds. It is removed when struck by an object whose name
 * contains caa, Bullet or Missile, leaving a hit effect at the first contact point.
 */
using UnityEngine;

public class Mine : MonoBehaviour
{
    private int g_nTimeCount;
    private float g_f_TimeHold;
    public int g_nDestoryPower;
    public GameObject gobj_Hit000;
    private bool g_bDoneJob = false;

    void Start()
    {
        g_nTimeCount = 0;
    }

    void Update()
    {
        if (g_bDoneJob)
        {
            renderer.enabled = false;
            rigidbody.isKinematic = true;

            Destroy(this.gameObject);

            return;
        }

        g_f_TimeHold += Time.deltaTime;
        if (g_f_TimeHold > 15)
        {
            Destroy(this.gameObject);
        }
    }

    
    void OnCollisionEnter(Collision collision)
    {
		if( !collision.gameObject)
		{
			return;
		}

		if( collision.gameObject.name.Contains("caa") || collision.gameObject.name.Contains("Bullet") || collision.gameObject.name.Contains("Missile"))
        {
            // Without this guard, several collisions before the deferred Destroy completes would
            // each spawn a hit effect.
            if (g_bDoneJob)
            {
                return;
            }

            g_bDoneJob = true;

            if (collision.contacts.Length > 0)
            {
                ContactPoint contact = collision.contacts[0];
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
                Vector3 v3Pos = contact.point;
                GameObject goBollHit = Instantiate(gobj_Hit000, v3Pos, rot) as GameObject;
				// Sound setting 0 mutes the effect; the null check covers a failed cast.
				if(XML_DB.g_nSet_SW_Snd == 0 && goBollHit)
				{
					goBollHit.audio.Stop();
				}
            }

            Destroy(this.gameObject);
        }
    }


}
