/*
 * Static wrappers over PlayerPrefs that store the selected car and level, the sound and music
 * settings, and per-level and per-car lock strings under fixed keys; AllAiTrains reads the
 * selected level from here.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{

	public static string totalUnlockedLevels="totalUnlockedLevels";
	public static string selectedCar="selectedCar";
	public static string selectedLevel="selectedLevel";
	public static string totalScore="totalScore";
	public static string totalMoney="totalMoney";
	public static string soundKey="soundKey";
	public static string musicKey="musicKey";
	public static string level="level";
	public static string car="car";
	/// <summary>
	/// Levels are numbered 1 to totalLevels; the loops below write keys for
	/// indices 0 to totalLevels, e.g. level0 to level20.
	/// </summary>
	public static int totalLevels=20;
	public static int totalCars=15;
	public static string levelkill="levelkill";
	public static string levelscore="levelscore";

	public static void SetSelectedCar(int indx)
	{
		PlayerPrefs.SetInt(selectedCar, indx);
	}
	public static int GetSelectedCar()
	{
		return PlayerPrefs.GetInt(selectedCar);
	}


	/// <summary>
	/// PlayerPrefs returns 0 for a key that was never set, so a missing selection reads as level 0.
	/// </summary>
	public static int GetSelectedLevel()
	{
		return PlayerPrefs.GetInt(selectedLevel);
	}

	public static void SetSelectedLevel(int indx)
	{
		PlayerPrefs.SetInt(selectedLevel, indx);
	}

	public static void UnlockAllLevels()
	{
		for(int i=0;i<=totalLevels;i++)
		{

			// Keys are built by appending the index, e.g. level + 3 gives "level3", and hold the
			// string "unlocked" or "locked".
			PlayerPrefs.SetString(level+i,"unlocked");

			print(PlayerPrefs.GetString(level+i));
		}
	}

	public static void LockAllLevels()
	{
		for(int i = 0;i<=totalLevels;i++)
		{
			PlayerPrefs.SetString(level+i,"locked");
			print(PlayerPrefs.GetString(level+i));
		}
		// After every index is locked, level1 is reopened so the first playable level stays
		// available.
		PlayerPrefs.SetString(level+1,"unlocked");
	}

	public static void UnlockAllCars()
	{
		// Cars use indices 0 to totalCars - 1 (car0 to car14), unlike the inclusive level loops.
		for(int i=0;i<totalCars;i++)
		{

			PlayerPrefs.SetString(car+i,"unlocked");

			print(PlayerPrefs.GetString(car+i));
		}
	}

	public static int GetSoundKey()
	{
		return  PlayerPrefs.GetInt(soundKey);
	}
	public static void SetSoundKey(int num)
	{
		PlayerPrefs.SetInt(soundKey,num);
	}

	public static int GetMusicKey()
	{
		return PlayerPrefs.GetInt(musicKey);
	}
	public static void SetMusicKey(int num)
	{
		PlayerPrefs.SetInt(musicKey,num);
	}



}
