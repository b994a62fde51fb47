using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]
public class Game_Manager : MonoBehaviour {

	public static Game_Manager GMInstance;
	[Header("====Image====")]
	public Image PauseI;
	public Image GameOver;
	public Image WinI; 
	public GameObject RCC;
	[Header("====Int====")]
	public int IsNext;
	[Header("====Bool====")]
	public bool IsGrounded = true;
	public bool IsGameOver;
	public bool GameWin;
	public bool Check;
	public bool TimePause;
	public bool IsAccel;
	public bool CarCam;
	public bool CountDownOn=true;
	[Header("====Object====")]
	public GameObject Count;
	public GameObject AICars;
	public GameObject CarCamPos;
	public List<GameObject> AICar=new List<GameObject>();
	public List<GameObject> SelectedAI=new List<GameObject>();
	[Header("====int====")]
	public int Rank;
	public int PlayerRank;
	[Header("====float====")]
	public float PlayerCompleteTime;
	[Header("====Text====")]
	public Text RankT;
	public Text PlayerRankT;
	public Text CompleteTimeT;
	[Header("====Timer Object====")]
	public Text CountDown;
	public float TimeLeft;
	public int displaySeconds;
	public int displayMinutes;
	public int displayTSeconds;
	public int displayTMinutes;
	int roundedTimer;
	int roundedTotal;
	[Header("====LevelSelect====")]
	public GameObject[] Levels;
	public GameObject[] Environment;
	public Material[] Sky;
	public GameObject SelectEnvi;
	public GameObject LevelSelect;
	public GameObject SelectedLevel;
	public GameObject Selected_BG;
	public GameObject SelectedCar;
	public GameObject Cars;
	public GameObject Cam;
	public int i;
	public int LcNo;
	public int LevelNo;
	public int UnlockLevel;
	public int BGNo;
	public int CarNo;
	public int TotalMoney;
	public int money;
	public int[] WinMoney;
	public Text TotalMoneyT;
	public Text MoneyText;
	[Header("====Sound====")]
	public AudioSource a1;
	[Header("====Sound====")]
	public AudioSource BG;
	public AudioClip ButtonSound;
	public AudioClip CountSound;

	void Awake()
	{
		GMInstance=this;
		LevelNo=PlayerPrefs.GetInt("LoadLevelNo");
		BGNo=PlayerPrefs.GetInt("BG_No");
		if(BGNo==0)
		{
			UnlockLevel=PlayerPrefs.GetInt("UnlockLevel0");
		}
		else if(BGNo==1)
		{
			UnlockLevel=PlayerPrefs.GetInt("UnlockLevel1");
		}
		else if(BGNo==2)
		{
			UnlockLevel=PlayerPrefs.GetInt("UnlockLevel2");
		}
		else if(BGNo==3)
		{
			UnlockLevel=PlayerPrefs.GetInt("UnlockLevel3");
		}
		CarNo=PlayerPrefs.GetInt("CarNo");
		TotalMoney=PlayerPrefs.GetInt("TotalMoney");
		TotalMoneyT.text="$"+TotalMoney.ToString();

		#if UNITY_ANDROID||UNITY_IOS
		if( !GoogleMobileAd.IsInited ) {
			GoogleMobileAd.Init();
		}
        #endif
	}
	// Use this for initialization
	void Start () {
		a1=gameObject.GetComponent<AudioSource>();
		LevelOn();
		if(PlayerPrefs.GetInt("sound")==0)
		{
			a1.mute=false;
			BG.mute=false;
			SelectedCar.GetComponent<AudioSource>().mute=false;
		}
		else
		{
			a1.mute=true;
			BG.mute=true;
			SelectedCar.GetComponent<AudioSource>().mute=true;
		}
		StartCoroutine(CountOff());
		StartCoroutine(W());
		CarCam=true;
	}
	IEnumerator W()
	{
		yield return new WaitForSeconds(2f);
		Check=true;
	}
	IEnumerator AIr()
	{
		yield return new WaitForSeconds(10f);
		if(!IsGrounded)
			IsGameOver=true;
	}
	// Update is called once per frame
	void Update () {
		if(Time.frameCount % 60 == 0){
			System.GC.Collect();
		}
		if(!TimePause)
		{
			roundedTotal = Mathf.CeilToInt(TimeLeft);
			roundedTimer = Mathf.CeilToInt(TimeLeft);
			displayTSeconds = roundedTotal % 60;
			displayTMinutes = roundedTotal / 60;
			displaySeconds = roundedTimer % 60;
			displayMinutes = roundedTimer / 60;
			TimeLeft +=Time.deltaTime;
			CountDown.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		}
		if(GameWin)
		{
			if(LevelNo==UnlockLevel)
			{
				if(Rank==1)
				{
					GameWin=false;
					TimePause=true;
					money=WinMoney[LevelNo];
					TotalMoney=TotalMoney+money;
					MoneyText.text="$"+money.ToString();
					TotalMoneyT.text="$"+TotalMoney.ToString();
					PlayerPrefs.SetInt("TotalMoney",TotalMoney);
					UnlockLevel++;
					if(BGNo==0)
					{
						PlayerPrefs.SetInt("UnlockLevel0",UnlockLevel);
					}
					else if(BGNo==1)
					{
						PlayerPrefs.SetInt("UnlockLevel1",UnlockLevel);
					}
					else if(BGNo==2)
					{
						PlayerPrefs.SetInt("UnlockLevel2",UnlockLevel);
					}
					else if(BGNo==3)
					{
						PlayerPrefs.SetInt("UnlockLevel3",UnlockLevel);
					}
					if(BGNo==0)
					{
						if(PlayerPrefs.GetInt("UnlockLevel0")>=15)
						{
							BGNo++;
							PlayerPrefs.SetInt("UnlockBG",BGNo);
						}
					}
					else if(BGNo==1)
					{
						if(PlayerPrefs.GetInt("UnlockLevel1")>=15)
						{	
							BGNo++;
							PlayerPrefs.SetInt("UnlockBG",BGNo);
						}
					}
					else if(BGNo==2)
					{
						if(PlayerPrefs.GetInt("UnlockLevel2")>=15)
						{
							BGNo++;
							PlayerPrefs.SetInt("UnlockBG",BGNo);
						}
					}
					else if(BGNo==3)
					{
						if(PlayerPrefs.GetInt("UnlockLevel3")>=15)
						{
							BGNo++;
							PlayerPrefs.SetInt("UnlockBG",BGNo);
						}
					}
					StartCoroutine(WinGame());
				}
				else
				{
					GameWin=false;
					TimePause=true;
					TotalMoney=TotalMoney+money;
					MoneyText.text="$"+money.ToString();
					TotalMoneyT.text="$"+TotalMoney.ToString();
					PlayerPrefs.SetInt("TotalMoney",TotalMoney);
					StartCoroutine(WinGame());
				}
			}
			else
			{
				GameWin=false;
				TimePause=true;
				TotalMoney=TotalMoney+money;
				MoneyText.text="$"+money.ToString();
				TotalMoneyT.text="$"+TotalMoney.ToString();
				PlayerPrefs.SetInt("TotalMoney",TotalMoney);
				StartCoroutine(WinGame());
			}	
		}
		if(IsGameOver)
		{
			IsGameOver=false;
			StartCoroutine(Gameover());
			ShowBanner();
		}
	}
	public void ShowBanner() {
		#if UNITY_ANDROID||UNITY_IOS
		GoogleMobileAd.StartInterstitialAd();
		#endif
	}
	public string sceneBannerId {
		get { return SceneManager.GetActiveScene().name + "_" + gameObject.name; }
	}
	public void PauseB()
	{
		a1.PlayOneShot(ButtonSound);
		TimePause=true;
		PauseI.gameObject.SetActive(true);
		Time.timeScale=0f;
	}
	public void ResumeB()
	{
		a1.PlayOneShot(ButtonSound);
		Time.timeScale=1f;
		TimePause=false;
		PauseI.gameObject.SetActive(false);
	}
	public void RestartB()
	{
		a1.PlayOneShot(ButtonSound);
		Time.timeScale=1f;
		TimePause=false;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Home()
	{
		a1.PlayOneShot(ButtonSound);
		IsNext=0;
		PlayerPrefs.SetInt("IsNext",IsNext);
		Time.timeScale=1f;
		Application.LoadLevel(0);
	}
	
	public void NewLevel()
	{
		a1.PlayOneShot(ButtonSound);
		Time.timeScale=1f;
		IsNext=1;
		PlayerPrefs.SetInt("IsNext",IsNext);
		Application.LoadLevel(0);
	}
	IEnumerator Gameover()
	{
		yield return new WaitForSeconds(1f);
		GameOver.gameObject.SetActive(true);
		Time.timeScale=0f;
	}
	IEnumerator WinGame()
	{
		PlayerRankT.text=PlayerRank.ToString();
		CompleteTimeT.text=PlayerCompleteTime.ToString();
		yield return new WaitForSeconds(2.5f);
		WinI.gameObject.SetActive(true);
		Time.timeScale=0f;
	}
	IEnumerator CountOff()
	{
		TimePause=true;
		Count.SetActive(true);
		a1.PlayOneShot(CountSound);
		yield return new WaitForSeconds(4f);
		Count.SetActive(false);
		CountDownOn=false;
		RCC.SetActive(true);
		TimePause=false;
	}
	public void LevelOn()
	{
		for(i=0;i<Levels.Length;i++)
		{
			if(LevelNo==i)
			{
				LcNo=i;
				Levels[i]=LevelSelect.transform.GetChild(i).gameObject;
				Levels[i].SetActive(true);
				SelectedLevel=Levels[i];
			}
			else
			{
				Levels[i]=LevelSelect.transform.GetChild(i).gameObject;
				Levels[i].SetActive(false);
			}
		}
		for(int j=0;j<Environment.Length;j++)
		{
			if(BGNo==j)
			{
				Environment[j]=SelectEnvi.transform.GetChild(j).gameObject;
				Environment[j].SetActive(true);
				RenderSettings.skybox=Sky[j];
				Selected_BG=Environment[j];
			}
			else
			{
				Environment[j]=SelectEnvi.transform.GetChild(j).gameObject;
				Environment[j].SetActive(false);
			}
		}
		for(int k=0;k<Cars.transform.childCount;k++)
		{
			if(CarNo==k)
			{
				SelectedCar=Cars.transform.GetChild(k).gameObject;
				SelectedCar.SetActive(true);
				Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target=SelectedCar.transform;
			}
			else
			{
				Cars.transform.GetChild(k).gameObject.SetActive(false);
			}
			AICar.Add(AICars.transform.GetChild(k).gameObject);
			if(CarNo==k)
			{
				AICar.Remove(AICar[CarNo]);
			}
		}
		for(int l=0;l<3;l++)
		{

			int rand=Random.Range(0,AICar.Count);
			AICar[rand].SetActive(true);
			AICar[rand].transform.position=SelectedLevel.transform.GetChild(0).GetChild(3).GetChild(l).position;
			AICar[rand].GetComponent<PathFollowToScriptEditor>().pathtofollow=SelectedLevel.transform.GetChild(0).GetChild(1).GetChild(l).GetComponent<EditorPathScript>();
			AICar[rand].GetComponent<PathFollowToScriptEditor>().speed=SelectedLevel.transform.GetChild(0).GetChild(1).GetChild(l).GetComponent<EditorPathScript>().Speed;
			SelectedAI.Add(AICar[rand]);
			AICar.Remove(AICar[rand]);
		}
		if(BGNo==0)
		{
			RenderSettings.fogColor=new Color32(140,204,221,255);
			RenderSettings.fogMode = FogMode.Exponential;
			RenderSettings.fogDensity= 0.003f;
		}
		else if(BGNo==1)
		{
			RenderSettings.fogColor=new Color32(206,176,149,255);
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			RenderSettings.fogDensity= 0.0015f;
		}
		else if(BGNo==2)
		{
			RenderSettings.fogColor=new Color32(246,186,123,255);
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			RenderSettings.fogDensity= 0.0012f;
		}
		else if(BGNo==3)
		{
			RenderSettings.fogColor=new Color32(140,204,221,255);
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			RenderSettings.fogDensity= 0.001f;
		}
	}
	
	public void PointerDown()
	{
		IsAccel=true;
	}
	public void PointerUp()
	{
		IsAccel=false;
	}

	public void PointerDownRight()
	{
		SelectedCar.transform.GetChild(0).GetChild(1).rotation=SelectedCar.transform.GetChild(0).GetChild(3).rotation;
	}
	public void PointerUpRight()
	{
		SelectedCar.transform.GetChild(0).GetChild(1).rotation=SelectedCar.transform.GetChild(0).GetChild(2).rotation;
	}
	public void PointerDownLeft()
	{
		
		SelectedCar.transform.GetChild(0).GetChild(1).rotation=SelectedCar.transform.GetChild(0).GetChild(4).rotation;

	}
	public void PointerUpLeft()
	{
		
		SelectedCar.transform.GetChild(0).GetChild(1).rotation=SelectedCar.transform.GetChild(0).GetChild(2).rotation;

	}
	public void ResetCar()
	{
		a1.PlayOneShot(ButtonSound);
		SelectedCar.transform.rotation=Quaternion.Euler(0,SelectedCar.transform.eulerAngles.y,0);
		SelectedCar.transform.position=new Vector3(SelectedCar.transform.position.x,SelectedCar.transform.position.y+5,SelectedCar.transform.position.z);
		SelectedCar.GetComponent<vehicleController>().physicsBody.transform.rotation=Quaternion.Euler(0,SelectedCar.GetComponent<vehicleController>().physicsBody.transform.eulerAngles.y,0);
		SelectedCar.GetComponent<vehicleController>().physicsBody.transform.position=new Vector3(SelectedCar.GetComponent<vehicleController>().physicsBody.transform.position.x,SelectedCar.GetComponent<vehicleController>().physicsBody.transform.position.y+5,SelectedCar.GetComponent<vehicleController>().physicsBody.transform.position.z);
		SelectedCar.GetComponent<vehicleController>().wheels.transform.rotation=Quaternion.Euler(0,SelectedCar.GetComponent<vehicleController>().wheels.transform.eulerAngles.y,0);
		SelectedCar.GetComponent<vehicleController>().wheels.transform.position=new Vector3(SelectedCar.GetComponent<vehicleController>().wheels.transform.position.x,SelectedCar.GetComponent<vehicleController>().wheels.transform.position.y+5,SelectedCar.GetComponent<vehicleController>().wheels.transform.position.z);
		SelectedCar.GetComponent<vehicleController>().suspensionBody.transform.rotation=Quaternion.Euler(0,SelectedCar.GetComponent<vehicleController>().suspensionBody.transform.eulerAngles.y,0);
		SelectedCar.GetComponent<vehicleController>().suspensionBody.transform.position=new Vector3(SelectedCar.GetComponent<vehicleController>().suspensionBody.transform.position.x,SelectedCar.GetComponent<vehicleController>().suspensionBody.transform.position.y+5,SelectedCar.GetComponent<vehicleController>().suspensionBody.transform.position.z);

	}
	public void CamMode()
	{
		a1.PlayOneShot(ButtonSound);
		if(!CarCam)
		{
			CarCam=true;
			Cam.transform.parent=null;
			Cam.transform.position=CarCamPos.transform.position;
			Cam.transform.rotation=CarCamPos.transform.rotation;
			Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled=true;
		}
		else
		{
			CarCam=false;
			Cam.transform.position=SelectedCar.transform.GetChild(0).GetChild(0).GetChild(0).position;
			Cam.transform.rotation=SelectedCar.transform.GetChild(0).GetChild(0).GetChild(0).rotation;
			Cam.transform.SetParent(SelectedCar.transform.GetChild(0).GetChild(0).GetChild(0));
			Cam.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled=false;
		}
	}
 }
