/*
 * Spins the object about X at 50 degrees per second, keeping the Y and Z angles it started with.
 */
using UnityEngine;

public class Fan_Rot : MonoBehaviour
{
    private float fAngle = 0;
    private Vector3 g_v3InitAngle;
    void Start()
    {
        g_v3InitAngle = transform.eulerAngles;
    }
    void Update()
    {
        fAngle += Time.deltaTime * 50;
        float fOut = fAngle;
        // Wraps only the copy; fAngle keeps growing.
        if( fOut > 360 )
        {
            fOut -= 360;
        }
        if (fOut < -360)
        {
            fOut += 360;
        }

        
        transform.rotation = Quaternion.Euler(fOut, g_v3InitAngle.y, g_v3InitAngle.z); 
    }
}
