/*
 * Holds the PlayerPrefs key names and static helpers for stored store data, meaning item ownership
 * strings and a cash total. Initializedata writes defaults only for keys that are missing, so
 * existing values stay. The cash helpers read the stored integer and write it back.
 */
using UnityEngine;

public class Storemanager : MonoBehaviour {

	public static string Allgunsstauts = "Allgunsstauts";
	public static string AllCarsstauts = "AllCarsstauts";
	public static string Totalavailablecash = "Totalavailablecash";
	public static string CharacterTopoutfit1 = "CharacterTopoutfit1";
	public static string CharacterBottomoutfit1 = "CharacterBottomoutfit1";
	public static string CharacterShoeoutfit1 = "CharacterShoeoutfit1";
	public static string _sSceneToLoad = string.Empty;



	// Use this for initialization
	public static void Initializedata()
	{
		if(!PlayerPrefs.HasKey(Allgunsstauts))
		{
			// Twenty '0' characters, so gun indexes 0 to 19 all start locked.
			PlayerPrefs.SetString(Allgunsstauts,"00000000000000000000");
		}
		// Runs for i from 1 to 19, and each outfit string starts with index 0 unlocked and the
		// rest locked.
		for(int i = 1;i<20;i++)
		{
			if(!PlayerPrefs.HasKey("CharacterTopoutfit"+i))
			{
				PlayerPrefs.SetString("CharacterTopoutfit"+i,"10000000000000000000");
			}
			if(!PlayerPrefs.HasKey("CharacterBottomoutfit"+i))
			{
				PlayerPrefs.SetString("CharacterBottomoutfit"+i,"10000000000000000000");
			}
			if(!PlayerPrefs.HasKey("CharacterShoeoutfit"+i))
			{
				PlayerPrefs.SetString("CharacterShoeoutfit"+i,"10000000000000000000");
			}
		}
		
		if(!PlayerPrefs.HasKey(AllCarsstauts))
		{
			// Ten car flags, all locked at first.
			PlayerPrefs.SetString(AllCarsstauts,"0000000000");
		}

		if(!PlayerPrefs.HasKey(Totalavailablecash))
		{
			// Cash starts at 100 only when the key has never been set.
			PlayerPrefs.SetInt(Totalavailablecash,100);
		}
	}

	public static int Gettotalcash()
	{
		return PlayerPrefs.GetInt(Totalavailablecash);
	}

	public static void Addcashnow(int amouttobeadd)
	{
		PlayerPrefs.SetInt(Totalavailablecash, (Gettotalcash() + amouttobeadd));
	}

	public static void Deductcashnow(int amounttodeduct)
	{
		// The balance is not checked here, so Purchasgunnow calls
		// CheckSufficientCashAvailableornot first.
		PlayerPrefs.SetInt(Totalavailablecash, (Gettotalcash() - amounttodeduct));
	}

	public static bool CheckSufficientCashAvailableornot(int amouttocheck)
	{
		// An exact match passes: with 100 cash and a price of 100, the check returns true.
		if(Gettotalcash() >= amouttocheck)
		{
			return true;
		}
		else
		{
			return false;
		}
	}




}
