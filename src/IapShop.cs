using UnityEngine;

public class IapShop : MonoBehaviour {

    public void supportUs1()
    {
    }

    public void fundUs2()
    {
    }

    public void getRestore()
    {
    }
}
