/*
 * One gun of the helicopter: each arming makes it fire a single bullet at a nearby car ahead and
 * show its own renderer as a brief flash. Start caches every object tagged cars except those whose
 * name holds ID<carID>_, so g_nCarID must be set before that first frame. ShotT2 runs each frame
 * as a small step machine. Arming resets the frame count, frame 0 picks a target and fires, frame
 * 4 hides the flash, and the next frame stops firing until the next arming.
 */
using UnityEngine;
using System.Collections.Generic;

public class Heli_Shoot : MonoBehaviour
{
    private int g_nRunCount = 0;
    private bool g_bFire = true;
    int g_nStep = 0;

    public int g_nGunPosSide = 0;


    public GameObject gobj_Bullet; 
    private int nRun = 0;
    private bullet g_blt__AI;
    private bool g_bTargetFound = false;
    private GameObject gobj_Target;
    private List<GameObject> g_lis_cars_in_scene;
	public int g_nCarID = 10;

    
    void Start()
    {
        g_bFire = false;
        renderer.enabled = false;
        
        g_lis_cars_in_scene = new List<GameObject>();
		// The list is built only here, so cars spawned later are never targeted.
		string strMyCar = "ID"+g_nCarID.ToString()+"_";
        
        GameObject[] gobj_Cars = GameObject.FindGameObjectsWithTag("cars");
		
		foreach(GameObject kart in gobj_Cars)
		{
			if(kart.name.Contains(strMyCar) == false)
			{
				g_lis_cars_in_scene.Add(kart);
			}
		}
        print("heli shoot car id  "+g_nCarID.ToString());
    }

    /// <summary>
    /// Resets the frame count so the next frame fires. Steps 2 and 3 (finishing, finished) are
    /// rewound to 0.
    /// </summary>
    public void Fire_Start()
    {
        g_nRunCount = 0;
        g_bFire = true;
        if( g_nStep >= 2 )
        {
            g_nStep = 0;
        }
    }

	/// <summary>
	/// Only the gun on the requested side re-arms; the other keeps its state.
	/// </summary>
	public void Fire_Start(int _shootSide)
	{
		if(_shootSide == g_nGunPosSide)
		{
			g_nRunCount = 0;
			g_bFire = true;
			if( g_nStep >= 2 )
			{
				g_nStep = 0;
			}
		}
	}
	    
    void ShotT2()
    {
        
        // Ends the shot one frame after the flash is hidden.
        if (g_nStep == 2)
        {
            g_nStep = 3;
            g_bFire = false;
        }

        if (g_bFire == true)
        {
            // Re-arming during step 1 resets the count to 0, so the gun fires again without hiding
            // the flash first.
            if (g_nRunCount == 0)
            {
                g_bTargetFound = false;
                g_nStep = 1;
                // Limit for accepting a car. It is reset to 1.5 times each accepted distance, so
                // the pick is not strictly the nearest. With cars at 40 then 50, the first sets
                // the limit to 60 and the second then replaces it.
                float fDis_Last = 1000;
                // The bullet spawns 2 units in front of the gun, but the cone test uses the
                // helicopter root's forward, not the gun's.
                Vector3 v3Pos = transform.position + (transform.forward * 2);
                Vector3 v3Angle = new Vector3(0, 0, 0);
                Quaternion quaRot = Quaternion.Euler(v3Angle);

                

                g_bTargetFound = false;


                for (int n = 0; n < g_lis_cars_in_scene.Count; n++)
                {
                    float angle = Vector3.Angle(transform.root.forward, g_lis_cars_in_scene[n].transform.position - v3Pos);
                    float distance = Vector3.Magnitude(g_lis_cars_in_scene[n].transform.position - v3Pos);

                    // Accepted cars lie within 45 degrees of that forward and between 1 and 150
                    // units away.
                    if (angle < 45 && distance > 1 && distance < 150)
                    {
                        if (distance < fDis_Last)
                        {
                            fDis_Last = distance * 1.5f;
                            g_bTargetFound = true;
                            gobj_Target = g_lis_cars_in_scene[n];
                        }
                    }
                }


                if (g_bTargetFound == true)
                {
                    renderer.enabled = true;
                    nRun = 1;

                    if (gobj_Target)
                    {
                        GameObject goBll = Instantiate(gobj_Bullet, v3Pos, quaRot) as GameObject;
						// Sound setting 0 mutes the bullet.
						if(XML_DB.g_nSet_SW_Snd == 0)
						{
							goBll.audio.Stop();
						}
                        g_blt__AI = goBll.GetComponent<bullet>();
                        g_blt__AI.g_v3InitDir = transform.root.forward;
                        g_blt__AI.g_nDestoryPower = 30;



                        goBll.rigidbody.velocity = goBll.transform.forward * 1200;
                        g_blt__AI.g_obj_Target = gobj_Target;

                        Vector3 tar_dir = gobj_Target.transform.position - transform.position;
                        Vector3 tar_nml = tar_dir / tar_dir.magnitude;

                        goBll.transform.forward = tar_nml;
                        // The final velocity is ten times the distance along the target direction,
                        // so a car 50 units away gets speed 500. It overwrites the earlier forward
                        // velocity of 1200.
                        goBll.rigidbody.velocity = tar_nml * Vector3.Magnitude(tar_dir) * 10;
                    }
                }


            }
            else if (g_nStep == 1 && (g_nRunCount % 5) == 4)
            {
                renderer.enabled = false;
                g_nStep = 2;
            }
        }


        g_nRunCount++;
    }
	
    
    void Update()
    {
        ShotT2();
    }
}
