// Stand-in for the SmoothFollow camera script of Unity's standard assets: each LateUpdate puts the
// camera distance behind and height above its target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10;
    public float height = 5;

    void LateUpdate()
    {
        if (target)
            transform.position = target.position + new Vector3(0, height, -distance);
    }
}
