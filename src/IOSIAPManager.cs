/*
 * Sells and restores fourteen store products through the KTInApp controller and records each one
 * as PlayerPrefs flags. OnEnable starts a coroutine that waits one second, registers the product
 * ids with display names, then attaches the four purchase and restore handlers; OnDisable detaches
 * them. The BuyBody and BuyCH methods only ask the controller to purchase one id, and the outcome
 * arrives later through PurchaseSuccessful or RestoreSuccessful. Those two handlers compare the id
 * against the static fields and call the matching Add method, which writes the unlock flags and
 * raises a shared purchase counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IOSIAPManager : MonoBehaviour
{
	/// <summary>
	/// Product ids are used both for the purchase request and for the value comparison in the
	/// success handlers, so changing one here changes both sides.
	/// </summary>
	public static string Lovelace = "com.EltaRen.NanoMonsters.Lovelace";
	public static string Archimedes = "com.EltaRen.NanoMonsters.Archimedes";
	public static string Franklin = "com.EltaRen.NanoMonsters.Franklin";
	public static string Wu = "com.EltaRen.NanoMonsters.Wu";
	public static string Germain = "com.EltaRen.NanoMonsters.Germain";
	public static string Feynman = "com.EltaRen.NanoMonsters.Feynman";
	public static string Maxwell = "com.EltaRen.NanoMonsters.Maxwell";
	public static string Einstein = "com.EltaRen.NanoMonsters.Einstein";
	public static string Descartes = "com.EltaRen.NanoMonsters.Descartes";
	public static string Kepler = "com.EltaRen.NanoMonsters.Kepler";
	public static string Planck = "com.EltaRen.NanoMonsters.Planck";
	public static string Curie = "com.EltaRen.NanoMonsters.Curie";
	public static string Newton = "com.EltaRen.NanoMonsters.Newton";
	public static string Laplace = "com.EltaRen.NanoMonsters.Laplace";
	
	/// <summary>
	/// Sets the key named after the product and its JustPurchased and JustUnlocked keys to 1, plus
	/// the shared JustUnlockedBody flag; calling it again leaves these flags at 1.
	/// </summary>
	public void AddLovelace()
	{
		PlayerPrefs.SetInt("Lovelace", 1);
		PlayerPrefs.SetInt("JustPurchasedLovelace", 1);
		PlayerPrefs.SetInt("JustUnlockedLovelace", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		// GetInt yields 0 for a missing key, so the first grant stores 1. Restores also come
		// through here, so each restore of an already owned item raises the count again, for
		// example from 3 to 4.
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	
	public void AddArchimedes()
	{
		PlayerPrefs.SetInt("Archimedes", 1);
		PlayerPrefs.SetInt("JustPurchasedArchimedes", 1);
		PlayerPrefs.SetInt("JustUnlockedArchimedes", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddFranklin()
	{
		PlayerPrefs.SetInt("Franklin", 1);
		PlayerPrefs.SetInt("JustPurchasedFranklin", 1);
		PlayerPrefs.SetInt("JustUnlockedFranklin", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddWu()
	{
		PlayerPrefs.SetInt("Wu", 1);
		PlayerPrefs.SetInt("JustPurchasedWu", 1);
		PlayerPrefs.SetInt("JustUnlockedWu", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddGermain()
	{
		PlayerPrefs.SetInt("Germain", 1);
		PlayerPrefs.SetInt("JustPurchasedGermain", 1);
		PlayerPrefs.SetInt("JustUnlockedGermain", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddFeynman()
	{
		PlayerPrefs.SetInt("Feynman", 1);
		PlayerPrefs.SetInt("JustPurchasedFeynman", 1);
		PlayerPrefs.SetInt("JustUnlockedFeynman", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddMaxwell()
	{
		PlayerPrefs.SetInt("Maxwell", 1);
		PlayerPrefs.SetInt("JustPurchasedMaxwell", 1);
		PlayerPrefs.SetInt("JustUnlockedMaxwell", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddEinstein()
	{
		PlayerPrefs.SetInt("Einstein", 1);
		PlayerPrefs.SetInt("JustPurchasedEinstein", 1);
		PlayerPrefs.SetInt("JustUnlockedEinstein", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddDescartes()
	{
		PlayerPrefs.SetInt("Descartes", 1);
		PlayerPrefs.SetInt("JustPurchasedDescartes", 1);
		PlayerPrefs.SetInt("JustUnlockedDescartes", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddKepler()
	{
		PlayerPrefs.SetInt("Kepler", 1);
		PlayerPrefs.SetInt("JustPurchasedKepler", 1);
		PlayerPrefs.SetInt("JustUnlockedKepler", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddPlanck()
	{
		PlayerPrefs.SetInt("Planck", 1);
		PlayerPrefs.SetInt("JustPurchasedPlanck", 1);
		PlayerPrefs.SetInt("JustUnlockedPlanck", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	public void AddCurie()
	{
		PlayerPrefs.SetInt("Curie", 1);
		PlayerPrefs.SetInt("JustPurchasedCurie", 1);
		PlayerPrefs.SetInt("JustUnlockedCurie", 1);
		PlayerPrefs.SetInt("JustUnlockedBody", 1);
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	/// <summary>
	/// Unlike the body products, this sets CH2Player and JustUnlockedCH2 rather than a JustUnlocked
	/// key for its own name and JustUnlockedBody.
	/// </summary>
	public void AddNewton()
	{
		PlayerPrefs.SetInt("Newton", 1);
		PlayerPrefs.SetInt("JustPurchasedNewton", 1);
		PlayerPrefs.SetInt("CH2Player", 1);
		PlayerPrefs.SetInt("JustUnlockedCH2", 1);
		
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	/// <summary>
	/// Follows the AddNewton pattern with the CH3 keys.
	/// </summary>
	public void AddLaplace()
	{
		PlayerPrefs.SetInt("Laplace", 1);
		PlayerPrefs.SetInt("JustPurchasedLaplace", 1);
		PlayerPrefs.SetInt("CH3Player", 1);
		PlayerPrefs.SetInt("JustUnlockedCH3", 1);
		PlayerPrefs.SetInt("PurchasedItem", PlayerPrefs.GetInt("PurchasedItem") + 1);
	}
	
	/// <summary>
	/// Only starts the purchase, passing null as the second argument; nothing is unlocked here,
	/// because the grant waits for the PurchaseSuccessful callback.
	/// </summary>
	public void BuyBody1Lovelace()
	{
		KTInApp.SharedController().Purchase(Lovelace, null);
	}
	public void BuyBody2Archimedes()
	{
		KTInApp.SharedController().Purchase(Archimedes, null);
	}
	public void BuyBody3Franklin()
	{
		KTInApp.SharedController().Purchase(Franklin, null);
	}
	public void BuyBody4Wu()
	{
		KTInApp.SharedController().Purchase(Wu, null);
	}
	public void BuyBody5Germain()
	{
		KTInApp.SharedController().Purchase(Germain, null);
	}
	public void BuyBody6Feynman()
	{
		KTInApp.SharedController().Purchase(Feynman, null);
	}
	public void BuyBody7Maxwell()
	{
		KTInApp.SharedController().Purchase(Maxwell, null);
	}
	public void BuyBody8Einstein()
	{
		KTInApp.SharedController().Purchase(Einstein, null);
	}
	public void BuyBody9Descartes()
	{
		KTInApp.SharedController().Purchase(Descartes, null);
	}
	public void BuyBody10Kepler()
	{
		KTInApp.SharedController().Purchase(Kepler, null);
	}
	public void BuyBody11Planck()
	{
		KTInApp.SharedController().Purchase(Planck, null);
	}
	public void BuyBody12Curie()
	{
		KTInApp.SharedController().Purchase(Curie, null);
	}
	public void BuyCH2Newton()
	{
		KTInApp.SharedController().Purchase(Newton, null);
	}
	public void BuyCH3Laplace()
	{
		KTInApp.SharedController().Purchase(Laplace, null);
	}
	


	/// <summary>
	/// Restore results come back one id at a time through RestoreSuccessful, which grants through
	/// the same Add methods as a purchase.
	/// </summary>
	public void RestorePurchase()
	{
		KTInApp.SharedController().RestorePurchases();
	}

	/// <summary>
	/// Each enable starts a fresh setup coroutine, so disabling and then enabling the component
	/// re-runs initialization and re-attaches the handlers that OnDisable removed.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(SetupInAppIds());
	}
	
	void OnDisable()
	{
		// Detaches all four handlers so the controller no longer calls into this component while
		// it is disabled; if the disable comes during the one-second wait, no handler has been
		// attached yet.
		KTInApp.SharedController().KTPurchaseSuccessful -= PurchaseSuccessful;
		KTInApp.SharedController().KTPurchaseFailed -= PurchaseFailed;
		KTInApp.SharedController().KTRestorePurchaseSuccessful -= RestoreSuccessful;
		KTInApp.SharedController().KTRestorePurchaseFailed -= RestoreFailed;
	}

	IEnumerator SetupInAppIds()
	{
		// Initialization and handler attachment wait one second after enabling, so no purchase or
		// restore event reaches this component before then.
		yield return new WaitForSeconds(1f);
		//Put your in app product ids and product names in the following array
		string[] inappIds = new string[]{Lovelace, Archimedes, Franklin, Wu, Germain, Feynman, Maxwell, Einstein, Descartes, Kepler, Planck, Curie, Newton, Laplace};
		// Both arrays list the fourteen products in matching order; a new product goes into each
		// array at the same position and needs a branch in both success handlers.
		string[] names = new string[]{"Lovelace", "Archimedes", "Franklin", "Wu", "Germain", "Feynman", "Maxwell", "Einstein", "Descartes", "Kepler", "Planck", "Curie", "Newton", "Laplace"};
		KTInApp.SharedController().InitializeInApps(inappIds, names, false, false); 
		// Handlers are attached only after InitializeInApps returns.
		KTInApp.SharedController().KTPurchaseSuccessful += PurchaseSuccessful;
		KTInApp.SharedController().KTPurchaseFailed += PurchaseFailed;
		KTInApp.SharedController().KTRestorePurchaseSuccessful += RestoreSuccessful;
		KTInApp.SharedController().KTRestorePurchaseFailed += RestoreFailed;
	}

	private void PurchaseSuccessful(string productId)
	{
		print("purchase success of " + productId);
		// Ids are compared by string value against the static fields; an id that matches none of
		// them is logged and changes nothing.
		if(productId == Lovelace)
		{
			AddLovelace();
		}
		else if(productId == Archimedes)
		{
			AddArchimedes();
		}
		else if(productId == Franklin)
		{
			AddFranklin();
		}
		else if(productId == Wu)
		{
			AddWu();
		}
		else if(productId == Germain)
		{
			AddGermain();
		}
		else if(productId == Feynman)
		{
			AddFeynman();
		}
		else if(productId == Maxwell)
		{
			AddMaxwell();
		}
		else if(productId == Einstein)
		{
			AddEinstein();
		}
		else if(productId == Descartes)
		{
			AddDescartes();
		}
		else if(productId == Kepler)
		{
			AddKepler();
		}
		else if(productId == Planck)
		{
			AddPlanck();
		}
		else if(productId == Curie)
		{
			AddCurie();
		}
		else if(productId == Newton)
		{
			AddNewton();
		}
		else if(productId == Laplace)
		{
			AddLaplace();
		}
	}

	/// <summary>
	/// Failures are only logged; no PlayerPrefs key is touched.
	/// </summary>
	private void PurchaseFailed(string error)
	{
		print("purchase failed with error " + error);
	}
	private void RestoreFailed(string error)
	{
		print("restore failed with error " + error);
	}
	private void RestoreSuccessful(string productId)
	{
		print("restore success of " + productId);
		// Mirrors PurchaseSuccessful, so a restored item sets the JustPurchased and JustUnlocked
		// flags exactly as a new purchase does.
		if(productId == Lovelace)
		{
			AddLovelace();
		}
		else if(productId == Archimedes)
		{
			AddArchimedes();
		}
		else if(productId == Franklin)
		{
			AddFranklin();
		}
		else if(productId == Wu)
		{
			AddWu();
		}
		else if(productId == Germain)
		{
			AddGermain();
		}
		else if(productId == Feynman)
		{
			AddFeynman();
		}
		else if(productId == Maxwell)
		{
			AddMaxwell();
		}
		else if(productId == Einstein)
		{
			AddEinstein();
		}
		else if(productId == Descartes)
		{
			AddDescartes();
		}
		else if(productId == Kepler)
		{
			AddKepler();
		}
		else if(productId == Planck)
		{
			AddPlanck();
		}
		else if(productId == Curie)
		{
			AddCurie();
		}
		else if(productId == Newton)
		{
			AddNewton();
		}
		else if(productId == Laplace)
		{
			AddLaplace();
		}
	}
}
