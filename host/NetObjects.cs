using UnityEngine;

// The network objects of the world and race levels, as the scenes had them: PhotonCore on an object
// of its own (it keeps itself across level loads, so it is added once), and PhotonWork with its
// PhotonView on another.
public static partial class Host
{
    static partial void AddNetObjects()
    {
        if (GameObject.Find("PhotonCore") == null)
        {
            new GameObject("PhotonCore").AddComponent<PhotonCore>();
        }
        GameObject work = new GameObject("PhotonWork");
        work.AddComponent<PhotonView>();
        work.AddComponent<PhotonWork>();
    }
}
