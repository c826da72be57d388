/*
 * Flies a helicopter along the track waypoints, 20 units above their centres, either forward or
 * backward, while its child Heli_Shoot guns fire in turns. Create() must be called after
 * instantiation to pick the first target and pass the car ID to the guns. Waypoint triggers named
 * SB_ then advance the target one waypoint at a time. The object destroys itself after about 1200
 * units of travel, or on hitting something named Miss or Heli, spawning an explosion at the
 * contact point.
 */
using UnityEngine;

public class Heli : MonoBehaviour
{
    private Vector3 g_v3Rot = Vector3.zero;
    private Vector3 g_v3_NextTarget;
    private float g_fLerpRate;
    /// <summary>
    /// Frame counter; a burst is triggered each time it passes 5.
    /// </summary>
    private int g_nShotCount;
    /// <summary>
    /// Gun side (0 or 1) that fires the next burst; toggled before each burst.
    /// </summary>
    private int g_nShotSize;
    private int g_nCarID = 0;
    private bool g_bDoneJob = false;
    
    
    public bool g_bFlyForward = true;
    public GameObject gobj_Explo;
    //heli travel distance limitation
    private float g_f_Acc_Distance = 0;
    private Vector3 g_v3_Last_Pos = Vector3.zero;

    void Start()
    {
       g_v3Rot.y = 1;
    }

    void Travel_Distance()
    {
        // The zero check skips the first frame, when no previous position has been stored.
        if (g_v3_Last_Pos != Vector3.zero)
        {
            g_f_Acc_Distance += Vector3.Magnitude(transform.position - g_v3_Last_Pos);
            if (g_f_Acc_Distance > 1200)
            {
                Destroy(this.gameObject);
            }
        }
        g_v3_Last_Pos = transform.position;
    }

    public void Create(int nView, int _nCurrent_WP, int _CarID)
    {
        // The guns read this ID in their Start to exclude their own car, so Create must run before
        // their first frame.
        g_nCarID = _CarID;

        // Views 10 and up fly against the waypoint order.
        if (nView>=10)
        {
            g_bFlyForward = false;
        }

        int nNext = _nCurrent_WP + 1;
        if (nNext >= gDat_Battle.lis_WayPoint.Count)
        {
            nNext = 0;
        }

        if (g_bFlyForward==false)
        {
            nNext = _nCurrent_WP - 1;
            if (nNext < 0)
            {
                nNext = gDat_Battle.lis_WayPoint.Count - 1;
            }
        }

        // With an empty waypoint list neither direction passes this check, so the target stays at
        // its default zero vector.
        if (nNext >= 0 && nNext < gDat_Battle.lis_WayPoint.Count)
        {
            g_v3_NextTarget = gDat_Battle.lis_WayPoint[nNext].v3Centre;
            g_v3_NextTarget.y += 20;

        }

        Component[] ptualls = GetComponentsInChildren<Heli_Shoot>();
        foreach (Heli_Shoot ptual in ptualls)
        {
            ptual.g_nCarID = _CarID;
        }
    }

    void Shot()
    {
        g_nShotCount++;
        // Every sixth frame the side flips and all guns are told to fire. Only guns whose
        // g_nGunPosSide equals the new side respond, so the two sides take turns.
        if (g_nShotCount>5)
        {
            g_nShotCount = 0;


            Component[] ptualls = GetComponentsInChildren<Heli_Shoot>();
            if (g_nShotSize == 0)
            {
                g_nShotSize = 1;
            }
            else
            {
                g_nShotSize = 0;
            }

            foreach (Heli_Shoot ptual in ptualls)
            {
                ptual.Fire_Start(g_nShotSize);
            }
        }
    }


    void Heli_RUN()
    {
        Vector3 vTarget = g_v3_NextTarget; 
        Vector3 tar_dir = vTarget - transform.position;
        float tar_distance = Vector3.Magnitude(tar_dir);
        Vector3 nml_dir = tar_dir / tar_distance;


        g_fLerpRate = 0.5f;

        // Blends halfway between the current facing and the target direction. The result is not
        // normalized: a target at right angles gives length about 0.71 and speed about 71 instead
        // of 100, which slows the heli in turns.
        Vector3 v3Ld = Vector3.Lerp(transform.forward, nml_dir, g_fLerpRate);


        Vector3 v = (v3Ld * 10) + transform.position;
        // Faces a point 10 units along that blend, using world up (set in Start) as the up vector.
        transform.LookAt(v, g_v3Rot);
        rigidbody.velocity = (v3Ld * 100);
    }

    void Update()
    {
        if (g_bDoneJob)
        {
            Destroy(this.gameObject);
            return;
        }
        Heli_RUN();
        Shot();

        Travel_Distance();
    }

    void OnTriggerEnter(Collider other)
    {
        if (!other.gameObject)
        {
            return;
        }
        if (other.gameObject.name.Contains("SB_"))
        {
            string strName = other.gameObject.name;
            string[] arrOutPar = strName.Split('_');

            // The number after the first underscore is the waypoint index. For example, SB_7 sets
            // the target to waypoint 8 when flying forward (or 0 if 7 is the last) and to 6 when
            // flying backward.
            int nValue = int.Parse(arrOutPar[1]);

            var n2 = nValue;

            if (g_bFlyForward == true)
            {
                n2++;
                if (n2 >= gDat_Battle.lis_WayPoint.Count)
                {
                    n2 = 0;
                }
            }
            else
            {
                n2--;
                if (n2 < 0)
                {
                    n2 = gDat_Battle.lis_WayPoint.Count - 1;
                }
            }

            g_v3_NextTarget = gDat_Battle.lis_WayPoint[n2].v3Centre;
            g_v3_NextTarget.y += 20;
        }
    }

    void OnCollisionEnter( Collision collision )
    {
        if( !collision.gameObject )
        {
            return; 
        }
        if (collision.contacts.Length <= 0)
        {
            return;
        }
        
        // Each case marks the job done once, so a second such hit returns early. Destroy takes
        // effect at the end of the frame, so the explosion code below still runs.
        if (collision.gameObject.name.Contains("Miss"))
        {
            if (g_bDoneJob)
            {
                return;
            }
            g_bDoneJob = true;
            Destroy(this.gameObject);
        }
        else if (collision.gameObject.name.Contains("Heli"))
        {
            if (g_bDoneJob)
            {
                return;
            }
            g_bDoneJob = true;
            
            Destroy(this.gameObject);
        }

        if (g_bDoneJob == true)
        {
            // The explosion is oriented so its up axis follows the contact normal.
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 vExplo = contact.point;
            Instantiate(gobj_Explo, vExplo, rot);
        }
    }
}
