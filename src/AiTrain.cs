using UnityEngine;
using ZenFulcrum.Track;

/// <summary>
/// Only exposes trainTrigger for the Inspector; Start and Update do nothing.
/// </summary>
public class AiTrain : MonoBehaviour
{
    public GameObject trainTrigger;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
