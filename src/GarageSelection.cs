/*
 * Garage screen for choosing a bike: carIndx is a 0-based index into the parallel arrays allBikes,
 * carSpecs and carCosts. SetCar shows only the current bike and its specs, then calls CheckIndx.
 * CheckIndx shows either the play button or the price and unlock UI, based on whether the
 * PlayerPrefs key GameData.car + index holds "unlocked". OnNext and OnPrev wrap the index around,
 * CheckBuy spends totalMoney to unlock a bike, and LoadGame saves the choice as a 1-based value
 * before loading the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageSelection : MonoBehaviour
{

	public GameObject[] allBikes;

	public GameObject pricePatch;
	public GameObject playBtn;
	public GameObject unlockAllCarsBtn;

	public Text priceText;
	public Text totalMoneyText;

	public int[] carCosts;

	int carIndx;

	bool canClick;

	public GameObject[] carSpecs;

    // Use this for initialization
    void Start()
    {


        // This first call runs with carIndx still at its default of 0, before the saved choice is
        // read.
        SetCar();
        canClick = true;
		print (PlayerPrefs.GetInt (GameData.selectedCar));

		print ("car indx "+carIndx);
		print ("car indx "+PlayerPrefs.GetInt (GameData.selectedCar));


		// The saved value is 1-based: 3 gives index 2. A missing or 0 value gives -1, which is
		// clamped to 0.
		carIndx = PlayerPrefs.GetInt (GameData.selectedCar)-1;
		if(carIndx <= 0){
			carIndx = 0;
		}
		CheckIndx ();
		SetCar ();
	}

	void Update(){
		totalMoneyText.text = PlayerPrefs.GetInt (GameData.totalMoney).ToString ();
	}

	void SetCar(){
		// The loop is bounded by allBikes, so carSpecs and carCosts must be at least as long.
		for (int i = 0; i < allBikes.Length; i++) {
			allBikes [i].SetActive (false);
			carSpecs [i].SetActive (false);
		}
		carSpecs [carIndx].SetActive (true);
		allBikes [carIndx].SetActive (true);
		CheckIndx ();
	}
	void WaitForNextClick(){
		canClick = true;
	}
	public void OnNext(){
		canClick = false;
		carIndx++;
		Debug.Log("into GarageSelection OnNext carIndx = " + carIndx.ToString());
		Debug.Log("into GarageSelection OnNext allBikes.Length = " + allBikes.Length);

		// Wraps around: with 4 bikes, index 3 goes to 4 and then back to 0.
		if (carIndx >= allBikes.Length) {
			carIndx = 0;
		}
		SetCar ();
	


	}
	public void OnPrev(){
		canClick = false;
		carIndx--;
		// Going back from 0 wraps to the last bike.
		if (carIndx < 0) {
			carIndx = allBikes.Length-1;
		}
		SetCar ();
	}
	public void LoadGame(){
		print (carIndx + 1);
		// Stored 1-based, matching how Start reads it back.
		PlayerPrefs.SetInt (GameData.selectedCar, carIndx + 1);
		Application.LoadLevel ("Loading");
		Loading.nextlevel = "InGameNew";

	}
	void CheckIndx(){
		print (carIndx);
		print (carIndx);
		if (PlayerPrefs.GetString (GameData.car + carIndx) == "unlocked") {
			print ("this car is unlocked");
			pricePatch.SetActive (false);
			playBtn.SetActive (true);
			unlockAllCarsBtn.SetActive (false);

		} else {
			print ("this car is locked***");
			pricePatch.SetActive (true);
			playBtn.SetActive (false);
			unlockAllCarsBtn.SetActive (true);
		}
		priceText.text = carCosts [carIndx].ToString ();
	}

	public void CheckBuy(){
		// Buys only when money covers the cost and the bike is still locked. An already unlocked
		// bike falls through to the toast.
		if (PlayerPrefs.GetInt (GameData.totalMoney) >= carCosts [carIndx] && PlayerPrefs.GetString (GameData.car + carIndx) != "unlocked") {
			print ("can buy this car");
			PlayerPrefs.SetString (GameData.car + carIndx, "unlocked");
			playBtn.SetActive (true);
			unlockAllCarsBtn.SetActive (false);
			pricePatch.SetActive (false);
			PlayerPrefs.SetInt (GameData.totalMoney, PlayerPrefs.GetInt (GameData.totalMoney) - carCosts [carIndx]);
			totalMoneyText.text = PlayerPrefs.GetInt (GameData.totalMoney).ToString ();
			GameData.SetSelectedCar (carIndx);


			print ("selected car is " + GameData.GetSelectedCar ());
		} else {
			print ("not enough money");
			toastText("金币不足");
		}
	}

    /// <summary>
    /// Shows a short Android Toast through Java interop. The Toast is made on the activity's UI
    /// thread, as Android requires, so this only works in an Android player.
    /// </summary>
    void toastText(object str)
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");

        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");



        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {

            AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", str.ToString());

            AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));

            toast.Call("show");



        }));
    }

}
