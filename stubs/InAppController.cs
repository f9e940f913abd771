// Stand-in for the billing plugin: it lists the store's product ids and sells nothing.
using UnityEngine;

public class InAppController : MonoBehaviour
{
    public static InAppController instance;
    public string[] ConsumableProducts = { "coins_3000", "coins_10000", "coins_20000", "coins_50000" };
    public string[] NonConsumableProducts = { "unlock_levels_noads", "unlock_bikes", "unlock_all_levels_noads", "unlock_all_bikes", "no_reward" };

    void Awake()
    {
        instance = this;
    }
}
