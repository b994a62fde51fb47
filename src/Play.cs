/*
 * Runs a menu whose panels (front, environment selection, level selection, car selection, loading)
 * are switched by button handlers, with progress kept in PlayerPrefs. The path goes play, then
 * LoadBG, which stores the environment and redraws lock icons through UnlockL, then LoadLevel,
 * which stores the level number and loads the next scene. In the car shop, CarSelect moves
 * tmpSelectedCar, Update eases the camera toward that car, and CarUpdate shows the purchase button
 * unless the "BuyCar" list holds the index. BuyWB must run before YesW, because YesW spends the
 * ChMoney that BuyWB sets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Play : MonoBehaviour {

	[Header("====Image====")]
	public Image BG;
	public Image Front;
	public Image SelectLevel;
	public Image Loading;
	public Image Select_Environment;
	public Image SelectCar;
	public Button SoundOnB; 
	public Button SoundOffB;
	public Button Previous;
	public Button Next;
	public Button PurchaseButtonW;
	public Image DIalogueBoxW;
	public Image ErrorW;

	[Header("====Int====")]
	public int IsFirst;
	public int LoadLevelNo;
	public int BG_No;
	public int b;
	public int tmpSelectedCar;
	/// <summary>
	/// Static, so the last environment id survives a scene reload and Awake can redraw the lock
	/// icons for it.
	/// </summary>
	public static int No;
	public bool L;
	public string W;
	public int[] CarMoney;
	public int TotalMoney;
	public int ChMoney;
	public Text TotalMoneyFront;
	public Text TotalMoney_W;
	public bool carBool;

	[Header("====Object====")]
	public GameObject Car;
	public GameObject Cam;
	public GameObject[] CarS;
	public GameObject[] Campos;

	[Header("====Sound====")]
	public AudioSource a1;
	[Header("====Sound====")]
	public AudioSource bg;
	public AudioClip ButtonSound;

	[Header("====LockUnlock====")]
	public GameObject Lock;
	public GameObject Unlock;
	public string S;

	/// <summary>
	/// The i-th lock child pairs with the i-th unlock child, so both parents need the same number
	/// of children in the same order.
	/// </summary>
	private List<GameObject> LockObject=new List<GameObject>();
	private List <GameObject> UnlockObject=new List<GameObject>();
	

	void Awake()
	{
		a1=gameObject.GetComponent<AudioSource> ();
		Transform LockT = Lock.GetComponentInChildren<Transform> ();
		Transform UnlockT = Unlock.GetComponentInChildren<Transform> ();
		// Enumerating a Transform yields only its direct children, so grandchildren are never
		// collected.
		foreach (Transform item in LockT) {
			if(transform!=item)
			{
				LockObject.Add (item.gameObject);
			}
		}
		foreach (Transform item in UnlockT) {
			if(transform!=item)
			{
				UnlockObject.Add (item.gameObject);
			}
		}
		// Awake runs before Start, so the icons already match No when the scene first shows.
		UnlockL (No);
	}


	// Use this for initialization
	void Start () {
	
		// A value of 1 opens straight on level selection; OnApplicationQuit resets it to 0.
		b = PlayerPrefs.GetInt ("IsNext");

		TotalMoney=PlayerPrefs.GetInt("TotalMoney"); 
		TotalMoneyFront.text="$"+TotalMoney.ToString ();
		TotalMoney_W.text="$"+TotalMoney.ToString ();

		if (PlayerPrefs.HasKey("BuyCar")==true) {
			W=PlayerPrefs.GetString ("BuyCar");
		}
		else
		{
			// Seeding "0" makes car 0 count as owned from the first run; CarUpdate at the end of
			// Start rereads the key either way.
			PlayerPrefs.SetString ("BuyCar","0");
		}

		if (b == 1)
		{
			Front.gameObject.SetActive(false);
			SelectLevel.gameObject.SetActive (true);
		}
		else
		{
			Front.gameObject.SetActive (true);
			SelectLevel.gameObject.SetActive (false);
		}
		// A missing "sound" key reads as 0, so sound starts enabled.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			a1.mute = false;
			bg.mute = false;

			SoundOnB.gameObject.SetActive (true);
			SoundOffB.gameObject.SetActive (false);
			
		} else {
			a1.mute = true;
			bg.mute = true;
			SoundOnB.gameObject.SetActive (false);
			SoundOffB.gameObject.SetActive (true);
		}
		CarUpdate ();
	}
	
	// Update is called once per frame
	void Update () {
		// The camera moves only after CarSelect sets carBool; each frame closes a fraction
		// deltaTime*5 of the remaining distance, about 8% at 60 fps.
		if (carBool) {
			if (L) {
				if (tmpSelectedCar >= 0) {
					Cam.transform.position = Vector3.Lerp (Cam.transform.position, Campos [tmpSelectedCar].transform.position, Time.deltaTime * 5f);
				}
			} else {
				if (tmpSelectedCar < CarS.Length) {
					Cam.transform.position = Vector3.Lerp (Cam.transform.position, Campos [tmpSelectedCar].transform.position, Time.deltaTime * 5f);
				}
			}
		}
		// With a single car, the first branch wins and Next stays visible.
		if (tmpSelectedCar == 0) {
			Previous.gameObject.SetActive (false);
			Next.gameObject.SetActive (true);
		} else if (tmpSelectedCar == CarS.Length-1) {
			Next.gameObject.SetActive (false);
			Previous.gameObject.SetActive (true);
		} else {
			Previous.gameObject.SetActive (true);
			Next.gameObject.SetActive (true);
		}
	}

	public void play()
	{
		a1.PlayOneShot (ButtonSound);
		Front.gameObject.SetActive (false);
		Select_Environment.gameObject.SetActive (true);
	}
	public void Back()
	{
		a1.PlayOneShot (ButtonSound);
		SelectLevel.gameObject.SetActive (false);
		Select_Environment.gameObject.SetActive (true);
	}
	public void BackBG()
	{
		a1.PlayOneShot (ButtonSound);
		Select_Environment.gameObject.SetActive (false);
		Front.gameObject.SetActive (true);
	}


	public void LoadLevel (int LevelNo) {
		a1.PlayOneShot (ButtonSound);
		LoadLevelNo = LevelNo;
		PlayerPrefs.SetInt ("LoadLevelNo", LoadLevelNo);
		SelectLevel.gameObject.SetActive (false);
		Loading.gameObject.SetActive (true);
		// Always loads scene index 1; the chosen level travels only through the "LoadLevelNo" key.
		Application.LoadLevelAsync (1);
	}
	public void LoadBG (int BGNo) {
		a1.PlayOneShot (ButtonSound);
		BG_No = BGNo;
		PlayerPrefs.SetInt ("BG_No", BGNo);
		Select_Environment.gameObject.SetActive (false);
		SelectLevel.gameObject.SetActive (true);
		UnlockL (BG_No);
	}
	/// <summary>
	/// Acts only when Id is at most "UnlockBG" (a missing key reads 0); otherwise the icons keep
	/// their previous state. For Id 1, UnlockBG 2 and UnlockLevel1 = 2, slots 0 to 2 show unlocked
	/// and slot 3 onward locked.
	/// </summary>
	public void UnlockL(int Id)
	{
		No = Id;

		S= "UnlockLevel"+Id.ToString();

		if (Id <= PlayerPrefs.GetInt("UnlockBG"))
		{
			for (int i=0; i<LockObject.Count;i++)
			{
				if (PlayerPrefs.GetInt(S) >= i)
				{
					LockObject [i].SetActive (false);
					UnlockObject [i].SetActive (true);
				}else 
				{
					LockObject [i].SetActive (true);
					UnlockObject [i].SetActive (false);
				}
			}
		}

	}
	public void Cars()
	{
		a1.PlayOneShot (ButtonSound);
		SelectCar.gameObject.SetActive (true);
		BG.gameObject.SetActive (false);
		Front.gameObject.SetActive (false);
		Car.SetActive (true);
		tmpSelectedCar = 0;
		CarUpdate ();
	}
	public void CarSelect(bool left)
	{
		carBool = true;
		L = left;
		a1.PlayOneShot (ButtonSound);
		if (left) {
			if (tmpSelectedCar > 0) {
				tmpSelectedCar--;

			}
		} else {
			if (tmpSelectedCar < CarS.Length-1) {
				tmpSelectedCar++;

			}
		}
			

		CarUpdate ();
	}
	public void CarUpdate()
	{
		W = PlayerPrefs.GetString ("BuyCar");

		// Ownership is a substring test on the comma-separated list, so "0,3" hides the button for
		// car 3.
		if (W.Contains (tmpSelectedCar.ToString ())) {
			PurchaseButtonW.gameObject.SetActive (false);
		} else {
			PurchaseButtonW.gameObject.SetActive (true);
			// Writes the price to the button's first child; CarMoney needs an entry for every car
			// index.
			PurchaseButtonW.transform.GetChild (0).gameObject.GetComponent<Text> ().text = "$" + CarMoney [tmpSelectedCar].ToString ();

		}

	}
	public void BuyWB()
	{
		a1.PlayOneShot (ButtonSound);
		ChMoney = CarMoney [tmpSelectedCar];
		// A price equal to the balance is allowed; this only opens a dialog, and YesW does the
		// deduction.
		if (ChMoney <= TotalMoney) {
			DIalogueBoxW.gameObject.SetActive (true);
		} else {
			ErrorW.gameObject.SetActive (true);
		}
	}
	public void YesW()
	{
		a1.PlayOneShot (ButtonSound);
		TotalMoney -= ChMoney;
		TotalMoneyFront.text="$"+TotalMoney.ToString ();
		TotalMoney_W.text="$"+TotalMoney.ToString ();
		PlayerPrefs.SetInt ("TotalMoney", TotalMoney);
		W = PlayerPrefs.GetString ("BuyCar");
		// Appends the index, turning "0" into "0,2" after buying car 2.
		W = W + "," + tmpSelectedCar.ToString ();
		PlayerPrefs.SetString ("BuyCar", W);

		CarUpdate ();
		DIalogueBoxW.gameObject.SetActive (false);
	}
	public void NoW()
	{
		a1.PlayOneShot (ButtonSound);
		DIalogueBoxW.gameObject.SetActive (false);
	}
	public void SelectCarBack()
	{
		

		a1.PlayOneShot (ButtonSound);
			SelectCar.gameObject.SetActive (false);
			Car.SetActive (false);
			BG.gameObject.SetActive (true);
			Front.gameObject.SetActive (true);
		// Saves CarNo only for an owned car, so picking a locked car keeps the earlier choice.
		if (W.Contains (tmpSelectedCar.ToString ()))
		{
			PlayerPrefs.SetInt ("CarNo", tmpSelectedCar);
		}
		carBool = false;
		tmpSelectedCar = 0;
		// Snaps the camera straight back to the first car instead of easing, because carBool is
		// now false.
		Cam.transform.position = Campos [tmpSelectedCar].transform.position;
	}
	public void CloseB()
	{
		a1.PlayOneShot (ButtonSound);
		ErrorW.gameObject.SetActive (false);
	}

	void OnApplicationQuit()
	{
		b = 0;
		// Clears the flag so the next launch opens on the front panel.
		PlayerPrefs.SetInt ("IsNext", b);
	}
	public void SoundOff()
	{
		a1.PlayOneShot (ButtonSound);
		// Unmutes both sources and stores 0, the value Start reads as sound on; SoundOn below does
		// the reverse and stores 1.
		a1.mute = false;
		bg.mute = false;
		PlayerPrefs.SetInt ("sound", 0);
		SoundOnB.gameObject.SetActive (true);
		SoundOffB.gameObject.SetActive (false);
	}
	public void SoundOn()
	{
		a1.PlayOneShot (ButtonSound);
		a1.mute = true;
		bg.mute = true;
		PlayerPrefs.SetInt ("sound", 1);
		SoundOnB.gameObject.SetActive (false);
		SoundOffB.gameObject.SetActive (true);
	}
}
