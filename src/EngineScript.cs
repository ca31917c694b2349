using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's engine: keeps the spawn lanes (x, y and the lane's weight in z) and kills enemies.
/// </summary>
public class EngineScript : MonoBehaviour {
    public static EngineScript I;
    private List<Vector3> spawnInfo = new List<Vector3>();

    private void Awake()
    {
        if (I == null)
        {
            I = this;
        }
        else
        {
            Destroy(this);
        }
    }

    public void addSpawnInfo(Vector3 info)
    {
        spawnInfo.Add(info);
    }

    public void killAll()
    {
        Object[] gos = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in gos)
        {
            go.SendMessage("die", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Kills what stands within radius of the shooter.
    /// </summary>
    public void killSome(float radius)
    {
        Vector2 center = ShooterControl.I.transform.position;
        Object[] gos = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in gos)
        {
            if (Vector2.Distance(go.transform.position, center) <= radius)
            {
                go.SendMessage("die", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
