using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The race level's data, one per race level. It loads the track's waypoint file by itself when the
/// level starts and then sets g_bLoad_Done; the race screen waits for that flag.
/// </summary>
public class gDat_Battle : MonoBehaviour
{
	/// <summary>
	/// One waypoint of the track. v3Left_Dir and v3Right_Dir are one-unit steps from the centre
	/// toward the left and right road edges; the widths say how far each edge is.
	/// </summary>
	public class clsWayPoint
	{
		public Vector3 v3Centre;
		public Vector3 v3Left_Dir;
		public Vector3 v3Right_Dir;
		public float fLeft_Width;
		public float fRight_Width;
	}

	static public bool g_bLoad_Done = false;

	/// <summary>
	/// Track being raced: index into XML_DB.g_lis_Scene and XML_DB.lis_SceneData.
	/// </summary>
	static public int g_s_nSceneID = 0;

	/// <summary>
	/// Name of the waypoint file under Resources/xml, set by the level (the scene's own value).
	/// </summary>
	static public string g_st_stWPFileName = string.Empty;

	/// <summary>
	/// Waypoints in ID order; list index i lines up with the trigger object "SB_i". The track is a
	/// closed loop, so the last waypoint leads back to the first.
	/// </summary>
	static public List<clsWayPoint> lis_WayPoint = new List<clsWayPoint>();

	/// <summary>
	/// Objects made during the race (network traps, multiplayer cars), removed with the level.
	/// </summary>
	static public List<GameObject> g_lis_gameobj = new List<GameObject>();

	/// <summary>
	/// Length of one lap along the waypoint centres.
	/// </summary>
	static public float g_fLen_Track = 0;

	void Awake()
	{
		g_bLoad_Done = false;
		g_lis_gameobj.Clear();

		// The online modes race the track the room picked; the others the track chosen in the menu.
		if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
			g_s_nSceneID = NetCoreWork.g_n_Sel_Track;
		else
			g_s_nSceneID = XML_DB.g_nTrackSel;

		WayPoint_Load();

		g_bLoad_Done = true;
	}

	/// <summary>
	/// Reads Resources/xml/&lt;g_st_stWPFileName&gt;:
	/// &lt;SCENE&gt;&lt;WAYPOINT ID x0 y0 z0 (centre) x1 y1 z1 (right edge) x2 y2 z2 (left edge)&gt;.
	/// IDs may have gaps; the waypoints keep their ID order.
	/// </summary>
	void WayPoint_Load()
	{
		lis_WayPoint.Clear();
		g_fLen_Track = 0;

		TextAsset ta = Resources.Load("xml/" + g_st_stWPFileName, typeof(TextAsset)) as TextAsset;
		if (!ta)
		{
			print("no waypoint file " + g_st_stWPFileName);
			return;
		}

		SortedDictionary<int, clsWayPoint> dic_WP = new SortedDictionary<int, clsWayPoint>();
		XMLInStream fa = new XMLInStream(ta.ToString());
		fa.List("WAYPOINT", delegate(XMLInStream entryStream)
		{
			int nID;
			float x0, y0, z0, x1, y1, z1, x2, y2, z2;
			entryStream
				.Attribute("ID", out nID)
				.Attribute("x0", out x0).Attribute("y0", out y0).Attribute("z0", out z0)
				.Attribute("x1", out x1).Attribute("y1", out y1).Attribute("z1", out z1)
				.Attribute("x2", out x2).Attribute("y2", out y2).Attribute("z2", out z2);

			clsWayPoint tmp = new clsWayPoint();
			tmp.v3Centre = new Vector3(x0, y0, z0);

			// The edges are ray hits across the road; only the level part gives the side steps.
			Vector3 v3Right = new Vector3(x1, y0, z1) - tmp.v3Centre;
			Vector3 v3Left = new Vector3(x2, y0, z2) - tmp.v3Centre;
			tmp.fRight_Width = v3Right.magnitude;
			tmp.fLeft_Width = v3Left.magnitude;
			tmp.v3Right_Dir = v3Right.normalized;
			tmp.v3Left_Dir = v3Left.normalized;

			dic_WP[nID] = tmp;
		});

		foreach (clsWayPoint wp in dic_WP.Values)
		{
			lis_WayPoint.Add(wp);
		}

		for (int i = 0; i < lis_WayPoint.Count; i++)
		{
			int n2 = (i + 1) % lis_WayPoint.Count;
			g_fLen_Track += Vector3.Distance(lis_WayPoint[i].v3Centre, lis_WayPoint[n2].v3Centre);
		}
	}
}
