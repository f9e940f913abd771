using UnityEngine;
using UnityEngine.UI;

public class CoinsAddedPopUp : MonoBehaviour
{
	//creating a static variable
	public static CoinsAddedPopUp instance;

	public GameObject popUp;
	public Text coinsTxt;

	void Awake()
	{
		instance = this;
	}

	//showing the popup with the coins added
	public void Open(int coins, AdManager.RewardDescType rewardDescType)
	{
		Debug.Log("CoinsAddedPopUp " + rewardDescType + " coins " + coins);
		coinsTxt.text = coins.ToString();
		popUp.SetActive(true);
	}
}
