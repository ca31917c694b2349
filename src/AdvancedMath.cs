using UnityEngine;

/// <summary>
/// Level maths: the depth of an object from its height, and the world point under a screen point.
/// </summary>
public class AdvancedMath : MonoBehaviour {
    public static AdvancedMath I;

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

    /// <summary>
    /// Depth grows with y, so lower objects are nearer the camera and drawn in front.
    /// </summary>
    public float getZ(float y)
    {
        return y * 0.01f;
    }

    public Vector3 getScreenPointInWorld(Vector3 screenPos)
    {
        return Camera.main.ScreenToWorldPoint(screenPos);
    }
}
