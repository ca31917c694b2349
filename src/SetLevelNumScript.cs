/*
 * Sets the attached Text to "Level " followed by the given number; for example, 3 shows "Level 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLevelNumScript : MonoBehaviour {
    public void setLevel(int val)
    {
        GetComponent<Text>().text = "Level " + val;

    }
}
