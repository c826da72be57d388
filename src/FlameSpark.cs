/*
 * Hides the renderer until ShowSpark(). Update then counts 2, 3, 4 and hides it again, parking the
 * counter at -1.
 */
using UnityEngine;

public class FlameSpark : MonoBehaviour
{
    private int g_nShowCount = 0;
		void Start ()
		{
        renderer.enabled = false;
		}

    public void ShowSpark()
    {
        renderer.enabled = true;
        g_nShowCount = 1;
    }
		
    void Update()
    {
		    if( g_nShowCount>0)
		    {
			    g_nShowCount++;
			    if( g_nShowCount > 3 )
			    {
				    renderer.enabled = false;
				    g_nShowCount = -1;
			    }
		    }
    }
}
