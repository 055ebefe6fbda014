/*
 * Drives a character-creation screen where the player picks a gender, a base job and a follow-up
 * job from two grids, cycles hair style, hair colour and eye colour, rolls or types a name, and
 * sends a create request. Start wires the buttons and builds the male base-job grid. Choosing a
 * base job rebuilds the follow-up grid through BaseJobChange and ChangeJobGrid. Appearance and
 * follow-up job changes go through ChangeChar, which refreshes the labels and colour buttons,
 * destroys the previous child named "model" and builds a new one from the shared ihair,
 * ihairColor, ieye and gender fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using DataProperty;

public class Barracks : MonoBehaviour
{
	/// <summary>
	/// Scene decorations that Zoom hides when it enlarges the model and shows again when it shrinks
	/// it back.
	/// </summary>
	public GameObject _di;
	public GameObject _light;
	public GameObject _lamplight_xL;
	public GameObject _lamplight_xR;
	public GameObject _lamplight_sL;
	public GameObject _lamplight_sR;
	public GameObject _Hc;
	public GameObject _Hc1;
					
					
					/// <summary>
					/// Made fully visible when Create is pressed with an empty name, then faded to
					/// transparent over four seconds.
					/// </summary>
					public GameObject tipObj;
					
	/// <summary>
	/// Parent of the preview model; ChangeChar puts each new model under it, and Zoom switches its
	/// scale between 260 and 450.
	/// </summary>
	public GameObject modelBox;

	public GameObject btnCreate;
	/// <summary>
	/// Each is routed to OnMenuBtnClick, which tells the buttons apart only by GameObject name.
	/// </summary>
	public GameObject[] btnList;
	public UILabel inputName;
	
	public UILabel jobName;
	public UILabel desc;
	public UILabel hairName;
	public UITexture bg;
	
	public UISprite[] gender_icon = new UISprite[2];
	/// <summary>
	/// Index 0 marks male and index 1 female; the gender buttons set one to full alpha and the
	/// other to zero.
	/// </summary>
	public UISprite[] sexCheck_icon = new UISprite[2];

	/// <summary>
	/// Hair style, cycled through 1 to 5 by HairLeft and HairRight.
	/// </summary>
	int ihair = 1;
	/// <summary>
	/// Combined hair colour: the colour slot plus four for each style below the current one, so
	/// style 3 with colour 2 gives 2 + 2*4 = 10.
	/// </summary>
	int ihairColor = 1;
	/// <summary>
	/// Eye colour, copied from the number of the clicked eye button.
	/// </summary>
	int ieye = 1;
	
	/// <summary>
	/// Appearance IDs passed to ZooUtil.MakePreviewCharacter; ChangeChar writes slots 0 to 4 as
	/// hair, hair colour, eye, left weapon and right weapon.
	/// </summary>
	int[] infoId = new int[11];
	
	/// <summary>
	/// Each button name needs an underscore followed by its colour number, since the handlers and
	/// ChangeChar read the part after '_' for both the index and the sprite name.
	/// </summary>
	public UISprite[] select_haircolor = new UISprite[4];
	public UISprite[] select_eye = new UISprite[4];
	GameObject modelFBX;
	
	public UISprite Sz;
	
	public UIGrid baseJobGrid;
	public UIGrid jobGrid;
	
	List<ListItem_Job> baseJobItemList = new List<ListItem_Job>();
	List<ListItem_Job> jobItemList = new List<ListItem_Job>();
	
	public UILabel curJobName;
	public UILabel curJobDetail;
	public UISprite curJobIcon;
	
	/// <summary>
	/// One-based number of the highlighted hair colour button; ChangeChar indexes select_haircolor
	/// with this value minus one.
	/// </summary>
	int selectHaircolor = 1;
	int selectEye = 1;
	
	/// <summary>
	/// selectJob is the job being previewed, while baseSelectJob is the base job last chosen and is
	/// the one sent in the create request.
	/// </summary>
	string selectJob = "ChuXinZ";
	string baseSelectJob = "ChuXinZ";
	/// <summary>
	/// "M" or "W"; "W" shifts the appearance IDs by 50 and sets the actor's sex before animation.
	/// </summary>
	string gender = "M";
	
	/// <summary>
	/// Read once in Start; when true, the follow-up grid lists a base job's final jobs instead of
	/// its next jobs.
	/// </summary>
	bool previewFlag;
	
	// 랜덤이름**********************************************************************************
	string[] o_o_Names = new string[] {" "};
	
	//여 성씨.
	string[] g_x_Names = new string[] { 
		"García",      
"Rubio",         "Romero",       "Luna",         "Gabriel",     
"Soto",           "González",      "Pérez",        "López",       
"Sánchez",		"Gomez",        "Jiménez",      "Ruiz",
"Díaz",		"Moreno",       "Alvarez",		"Muñoz",               
"Alonso",      "Vazquez",	"Gil",		"Ramirez",         "Serrano",     
"Suarez",		"Molina",        "Morales",       "Ortega",      
"Delgado",    "Castro",		"Ortiz",         "Marín",         "Sanz",     
"Muñez",		"Iglesias",    "Medina",        "Garrido",
"Santos",     "Castillo",     "Cortés",      "Lozano",      "Guerrero",		
"Cano",		"Friteto",       "Mendez",     "Calvo",        "Cruz",         
"Gallego",        "Vidal",        "León",        "Herrera",       "Peña",	
"Cabrera",	"Flores",       "Campos",        "Vega",         "Diez",    
"Fuentes",	"Nieto",         "Reyes",         "Aguilar",	    "Pascual",    
"Ferrer",      "Duran",        "Ibañez",       "Arias",        "Vargas",      
"Crespo",      "Roman",        "Pastor",      "Saez",	        "Soler",   
"Moya",        "Parra",        "Bravo",        "Rojas",         "Carrido",
"Abar",        "Abel",     "Aceija",  "Acha",     "Adell",
"Adán",       "Bas",    "Begur", "Brandi",    "Coll",
"Doliva",  "Donat",   "Donis",  "Seguro", "Serna",
"Sants",      "Llano",    "Nadal",  "Olid",  "Olea",
"Quiza",      "Rubia",    "Sáenz",   "Ricón",    "Ríos",
"Rivas",      "Cobos"};
	
	//여 이름.
	string[] g_m_Names = new string[] { 
		"Ada",         "Alba",          "Alma",          "Ana",           "Bela",           
"Cloe",          "Dana",          "Dora",          "Emma",          "Eva",            
"Gala",        "Gema",          "Iris",          "Jana",        "Jara",            
"Laia",         "Lara",      "Elena",   "Luna",         "Menta",       
"Luz",         "Marta",       "Ángela",      "Paula",       "Rosa",       
"Ruth",        "Karen",         "Sara",        "Zoe",         "María",
"Alicia",		"Beti",		  "Caro",		"Cathie",		 "Cécile",
"Cecilia",		"Silvia",		"Clara",		"Carmen",		"Cloé",
"Diana",		"Emilia",		"Érica",		"Estela",		"Fiona",
"Rebeca",		"Raquel",		"Paloma",		"Fanny",		"Flora",
"Frida",		"Gabi",		"Hilda",		"Hebe"		,		"Angee",
"Rina",			"Flor",		"Dani",		"Dulce",		"Irma",
 
 "Karina",		"Isis",		"Ivonne",		"Jessi",	      "Josefa",
"Jonás",		"Juana",		"Laura",		"Lina",		   "Linda",
"Lucía",		"Maite",		"Mónica",		"Perla",      	"Pura",
"Reina",		"Regina",		"Rita",		"Roxy",        "Roxana",
"Sabina",		"Tamara",		"Tania",		"Ketty",      	"Catty",
"Mina",		"Tina",		"Teresa",		"Vera",          "Verónica",
"Vivian",		"Vanesa",		"Vida",		"Sara",           "Serena",
"Sofía",		"Sheila",		"Sonia",		"Irene",         "Amy" };
	
	//남 성씨.
	string[] b_x_Names = new string[] {    
		"García",      
"Rubio",         "Romero",       "Luna",         "Gabriel",     
"Soto",           "González",      "Pérez",        "López",       
"Sánchez",		"Gomez",        "Jiménez",      "Ruiz",
"Díaz",		"Moreno",       "Alvarez",		"Muñoz",               
"Alonso",      "Vazquez",	"Gil",		"Ramirez",         "Serrano",     
"Suarez",		"Molina",        "Morales",       "Ortega",      
"Delgado",    "Castro",		"Ortiz",         "Marín",         "Sanz",     
"Muñez",		"Iglesias",    "Medina",        "Garrido",
"Santos",     "Castillo",     "Cortés",      "Lozano",      "Guerrero",		
"Cano",		"Friteto",       "Mendez",     "Calvo",        "Cruz",         
"Gallego",        "Vidal",        "León",        "Herrera",       "Peña",	
"Cabrera",	"Flores",       "Campos",        "Vega",         "Diez",    
"Fuentes",	"Nieto",         "Reyes",         "Aguilar",	    "Pascual",    
"Ferrer",      "Duran",        "Ibañez",       "Arias",        "Vargas",      
"Crespo",      "Roman",        "Pastor",      "Saez",	        "Soler",   
"Moya",        "Parra",        "Bravo",        "Rojas",         "Carrido",
"Abar",        "Abel",     "Aceija",  "Acha",     "Adell",
"Adán",       "Bas",    "Begur", "Brandi",    "Coll",
"Doliva",  "Donat",   "Donis",  "Seguro", "Serna",
"Sants",      "Llano",    "Nadal",  "Olid",  "Olea",
"Quiza",      "Rubia",    "Sáenz",   "Ricón",    "Ríos",
"Rivas",      "Cobos"};
	
	//남 이름.
	string[] b_m_Names = new string[] { 
		"Abel",	       "Adán",          "Eric",        "Gael",          "Hugo",      
"Inés",      "Iván",           "Joel",        "John",
"José",       "Juan",        "Leo",        "Elías",        "Luis",          
"Marc",         "Ángel",       "Noa",         "Noé",         "Noel",      
"Nora",       "Omar",        "Pablo",       "David",        "Raúl",      
"Pedro",       "Paz",      "Sol",      "Xabi",      "Zeus",
"Beto",		"Quique",			"Alix",			"Tony",		"Ben",
"Carlos",		"César",			"Cris",		"Colin",		"Claudy",
"Darío",		"Diego",		"Dante",		"Emilio",		"Tom",
"Fabián",		"Fausto",		"Félix",		"Felipe",		"Fermín",
"Franco",		"Gustavo",		"Héctor",		"Homero",		"Hernán",
"Victor",		"Sergio"	,		"Edward",		"Ulises",	"Elik",
"Rubén",		"Mario",		"Marcos",		"Bastín",		"Julio",
"Yamil",		"Jaime",		"Jorge",		"Josué"	,		"Karl",
"Kira",			"Kali",	"Lucas",		"Lucio",		"Mateo",
"Mauro",		"Miguel",		"Noé"		,	"Rafael",		"Ramiro",
"Ramón",		"Rey",	"Román",		"Remeo",		"Roque",
"Ruperto", 		"Rosario",		"Samuel",		"Sancho",		"Saúl",
"Sefafín",		"Simón",		"Tito",		"Tomás",		"Ulrico",
"Uriel",		"Urbano",		"Obrero",		"Unax",		"Urso",
"Unai"};
	
	// 랜덤이름**********************************************************************************
	
	public bool aa = true;
	/// <summary>
	/// Assigned in Awake, so Instance returns null until an instance has awakened.
	/// </summary>
	static private Barracks instance;
	/// <summary>
	/// Row of the chosen base job, kept so that switching gender reselects the same row in the
	/// other gender's list.
	/// </summary>
	int curBaseJobIdx;
	static public Barracks Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Destroys the items in both grids and empties both lists.
	/// </summary>
	public void Clear()
	{
		ClearJobGrid(jobItemList);
		ClearJobGrid(baseJobItemList);
	}
	
	// Use this for initialization
	void Awake ()
	{
		instance = this;
		
		//Bg texture Load.
		bg.GetComponent<UITexture>().mainTexture = Singleton<ResManager>.inst.ResLoad("UI/Texture/Barracks/texture_bg", typeof(Texture2D)) as Texture2D;
	}
	
	/// <summary>
	/// The default gender is male, so the first rolled name uses the male arrays and the male
	/// base-job grid opens on row 0.
	/// </summary>
	void Start ()
	{
			
		IMCUtil.ForEach(btnList, delegate (GameObject btn)
		{
			UIEventListener.Get(btn.gameObject).onClick = OnMenuBtnClick;
		});
		
		IMCUtil.ForEach(select_haircolor, delegate (UISprite btn)
		{
			UIEventListener.Get(btn.gameObject).onClick = OnSelectHaircolorBtn;
		});
		
		IMCUtil.ForEach(select_eye, delegate (UISprite btn)
		{
			UIEventListener.Get(btn.gameObject).onClick = OnSelectEyeBtn;
		});
		
		MyFullName = GetName(b_m_Names, b_x_Names, o_o_Names);
		if (MyFullName != null)
		{
			inputName.text = MyFullName;
		}
		
		// Preview mode is on when column "default" of row 12 in "GameConfig" equals 1.
		previewFlag = DataListManager.inst.GetData("GameConfig", 12).GetInt("default") == 1;
		ChangeBaseJobGrid(JobChangingManager.BaseJobMList, 0);
	}
	
	/// <summary>
	/// Rebuilds the base-job grid, storing each item's list position in myIdx and routing its
	/// toggle to BaseJobChange; selIdx must be below list.Count or the Select call fails.
	/// </summary>
	void ChangeBaseJobGrid(List<JobChangingInfo> list, int selIdx)
	{
		ClearJobGrid(baseJobItemList);
		for (int i=0; i<list.Count; i++)
		{
			ListItem_Job item = UI.CreateListItem<ListItem_Job>(baseJobGrid.transform);
			item.Init(list[i], 1, new EventDelegate(BaseJobChange));
			item.myIdx = i;
			baseJobItemList.Add(item);
		}
		baseJobItemList[selIdx].Select(true);
		baseJobGrid.Reposition();
	}
	
	void BaseJobChange()
	{
		// The toggle callback fires for both switching on and switching off; only the item being
		// switched on is handled, and a missing current toggle is ignored.
		if ((bool)UIToggle.current && UIToggle.current.value)
		{
			var item = UIToggle.current.GetComponent<ListItem_Job>();
			BaseJobChange(item);
		}
	}
	/// <summary>
	/// Copies the base job's icon, name and details into the header, sets both selectJob and
	/// baseSelectJob to its JobID, then rebuilds the follow-up grid for it.
	/// </summary>
	public void BaseJobChange(ListItem_Job item)
	{
		var info = item.MyInfo;
		
		curBaseJobIdx = item.myIdx;
		curJobIcon.spriteName = info.Job;
		curJobName.text = info.JobName;
		curJobDetail.text = info.Detail;
		baseSelectJob = selectJob = info.JobID;
		
		ChangeJobGrid(item);
	}
	
	/// <summary>
	/// Handles the follow-up grid: for the item switched on, shows its details, makes it the
	/// previewed job and rebuilds the model with its preview weapons, leaving baseSelectJob
	/// unchanged.
	/// </summary>
	void JobChange()
	{
		if ((bool)UIToggle.current)
		{
			var item = UIToggle.current.GetComponent<ListItem_Job>();
			if (UIToggle.current.value)
			{
				curJobDetail.text = item.MyInfo.Detail;
				selectJob = item.MyInfo.JobID;
				ChangeChar(item.MyInfo.JobID, item.MyInfo.PreviewWeaponL, item.MyInfo.PreviewWeaponR);
			}
		}
	}
	
	/// <summary>
	/// DestroyImmediate removes the items at once, so a Reposition right after lays out only the
	/// new ones.
	/// </summary>
	void ClearJobGrid(List<ListItem_Job> list)
	{
		foreach (ListItem_Job item in list)
		{
			GameObject.DestroyImmediate(item.gameObject);
		}
		list.Clear();
	}
	
	/// <summary>
	/// Fills the follow-up grid with the final or next jobs of baseItem, depending on previewFlag,
	/// and selects the first item, so the returned list must not be empty.
	/// </summary>
	public void ChangeJobGrid(ListItem_Job baseItem)
	{
		ClearJobGrid(jobItemList);
		List<JobChangingInfo> list = previewFlag ? JobChangingManager.GetFinalJobs(baseItem.MyInfo) : JobChangingManager.GetNextJobs(baseItem.MyInfo);
		foreach (var info in list)
		{
			var item = UI.CreateListItem<ListItem_Job>(jobGrid.transform);
			item.Init(info, 2, new EventDelegate(JobChange), baseItem);
			jobItemList.Add(item);
		}
		jobItemList[0].Select(true);
		jobGrid.Reposition();
	}
	
	void Update ()
	{
	}
	/// <summary>
	/// A clicked object whose name matches none of these branches does nothing.
	/// </summary>
	private void OnMenuBtnClick(GameObject go)
	{
		if (go.name == "BtnCreate")
		{
			string name = inputName.text;
			
			if (name == string.Empty)
			{
				
				tipObj.GetComponent<UIWidget>().alpha = 1.0f;
				tipObj.GetComponentInChildren<UILabel>().text = "请输入角色名称";
				TweenAlpha.Begin(tipObj.gameObject, 4.0f, 0.0f);
				return;
			}
			
		
			// Names whose Calc.GetWordLen exceeds 16 get a floating NameLenLimit message instead
			// of a request.
			int len = Calc.GetWordLen(name);


			if (len <= 16)
			{
				// The request carries the base job rather than the previewed follow-up job,
				// together with the current hair, hair colour and eye values.
				string job = baseSelectJob;
				
				SOUND.StopBGM(true);
				StartCoroutine(SOUND.PlaySoundDelay("Sound/system/Turn", 0.3f));
				
				UI.Wait(false);
				NET.BARRACK_REQ.Request_CreateCharacter(name, job, ihair, ihairColor, ieye);
			}
			else
			{
				UI.FloatingBox(TEXT.MESSAGE("NameLenLimit"), 100, new Color(),400, "UI", "Sound/system/button_click_2");
			}
		}
		else if (go.name == "BtnMale")
		{
			gender = "M";
			// Keeps curBaseJobIdx, so the female and male base lists must both have a row at that
			// index.
			ChangeBaseJobGrid(JobChangingManager.BaseJobMList, curBaseJobIdx);
			sexCheck_icon[0].alpha = 1.0f;
			sexCheck_icon[1].alpha = 0.0f;
			
			// aa tells the dice button which pair of name arrays to roll from.
			aa = true;
			MyFullName = GetName(b_m_Names, b_x_Names, o_o_Names);
			if (MyFullName != null)
			{
				inputName.text = MyFullName;
			}
		}
		else if (go.name == "BtnFeMale")
		{
			gender = "W";
			ChangeBaseJobGrid(JobChangingManager.BaseJobFList, curBaseJobIdx);
			
			sexCheck_icon[1].alpha = 1.0f;
			sexCheck_icon[0].alpha = 0.0f;
			
			aa = false;
			MyFullName = GetName(g_m_Names, g_x_Names, o_o_Names);
			if (MyFullName != null)
			{
				inputName.text = MyFullName;
			}
		}
		else if (go.name == "HairLeft")
		{
			// Stepping left from style 1 wraps to 5; the colour index moves by -4 per style, or by
			// +16 on the wrap, so the colour slot is kept: style 1 colour 2 becomes style 5 colour
			// 18, which is 2 + 4*4.
			ihair--;
			
			if (ihair < 1)
			{
				ihair = 5;
			}
			
			if (ihair == 5)
			{
				ihairColor = ihairColor + 16;
			}	
			else
			{
				ihairColor = ihairColor - 4;
			}
			
			switch(ihair)
			{
				case 1 : hairName.text = TEXT.LABEL("hair1");break;
				case 2 : hairName.text  = TEXT.LABEL("hair2");break;
				case 3 : hairName.text = TEXT.LABEL("hair3");break;
				case 4 : hairName.text = TEXT.LABEL("hair4");break;
				case 5 : hairName.text = TEXT.LABEL("hair5");break;
					default:break;
			}
			
			ChangeChar(selectJob);
		}
		else if (go.name == "HairRight")
		{
			Destroy(modelBox.transform.Find("model").gameObject);
			
			ihair++;
			// The wrap from 5 to 1 subtracts 16, so style 5 colour 19 becomes style 1 colour 3.
			if (ihair > 5)
			{
				ihair = 1;
			}
			
			if (ihair == 1)
			{
				ihairColor = ihairColor - 16;
			}	
			else
			{
				ihairColor = ihairColor + 4;
			}	
			
			switch(ihair)
			{
				case 1 : hairName.text = TEXT.LABEL("hair1");break;
				case 2 : hairName.text  = TEXT.LABEL("hair2");break;
				case 3 : hairName.text = TEXT.LABEL("hair3");break;
				case 4 : hairName.text = TEXT.LABEL("hair4");break;
				case 5 : hairName.text = TEXT.LABEL("hair5");break;
					default:break;
			}
			
			ChangeChar(selectJob);
		}
		else if (go.name == "Closed")
		{
			// MsgBoxCallback receives the player's answer.
			UI.MessageBox_YesNo(TEXT.MESSAGE("Logout"), MsgBoxCallback);
		}
		else if (go.name == "Shazi")
		{
			// Dice animation: this sprite now, then Do and Do2 switch Sz through two more sprites
			// over about 0.23 seconds.
			go.GetComponent<UISprite>().spriteName = "button_shaizi_indistinct";
			StartCoroutine(Do());
			
			if (aa == true)
			{
				MyFullName = GetName(b_m_Names, b_x_Names, o_o_Names); 
				inputName.text = MyFullName;
			}
			else
			{
				MyFullName = GetName(g_m_Names, g_x_Names, o_o_Names); 
				inputName.text = MyFullName;
			}
			
			
		}
		else if (go.name == "Zoom")
		{
		
		
			// Exact comparison with 260, so any other x scale, including the enlarged 450, takes
			// the restoring branch.
			if (modelBox.transform.localScale.x == 260)
			{
				modelBox.transform.localScale = new Vector3(450, 450, 450);
				modelBox.transform.localPosition = new Vector3(0, -600, 200);
				
				bg.GetComponent<UITexture>().mainTexture = Singleton<ResManager>.inst.ResLoad("UI/Texture/Barracks/texture_bg_indistinct", typeof(Texture2D)) as Texture2D;
				
				_di.SetActive(false);
				_light.SetActive(false);
				_lamplight_xL.SetActive(false);
				_lamplight_xR.SetActive(false);
				_lamplight_sL.SetActive(false);
				_lamplight_sR.SetActive(false);
				_Hc.SetActive(false);
				_Hc1.SetActive(false);
				
				inputName.enabled = false;
			
			}
			else
			{
				modelBox.transform.localScale = new Vector3(260, 260, 260);
				modelBox.transform.localPosition = new Vector3(-5, -200, 200);
			
				
				bg.GetComponent<UITexture>().mainTexture = Singleton<ResManager>.inst.ResLoad("UI/Texture/Barracks/texture_bg", typeof(Texture2D)) as Texture2D;
				
				_di.SetActive(true);
				_light.SetActive(true);
				_lamplight_xL.SetActive(true);
				_lamplight_xR.SetActive(true);
				_lamplight_sL.SetActive(true);
				_lamplight_sR.SetActive(true);
				_Hc.SetActive(true);
				_Hc1.SetActive(true);
				
				inputName.enabled = true;
			
			}
			
		}
	}
	
	/// <summary>
	/// On yes, reconnects and loads the "Login" scene; on no the screen stays as it is.
	/// </summary>
	private void MsgBoxCallback(bool isYes)
	{
		if (isYes)
		{
			NET.Reconnect();
			Singleton<GameManager>.inst.ChangeScene("Login");
		}
	}
	
	IEnumerator Do()
	{
		yield return new WaitForSeconds(0.1f);
		
		Sz.GetComponent<UISprite>().spriteName = "button_shaizi_indistinct2";
		
		StartCoroutine(Do2());
	}
	
	
	
	IEnumerator Do2()
	{
		yield return new WaitForSeconds(0.13f);
		
		Sz.GetComponent<UISprite>().spriteName = "button_shaizi";
	}
	
	/// <summary>
	/// The job label comes from selectJob while the model and description come from _jobName; the
	/// highlighted colour buttons come from selectHaircolor and selectEye.
	/// </summary>
	public void ChangeChar(string _jobName, int lWeapon = 0, int rWeapon = 0)
	{
		int maxiHairColor = 4;
		int maxiEyeColor = 4;
		
		jobName.text = DataListManager.inst.GetData("Job", selectJob).GetString("JobName");
		
		switch(ihair)
			{
				case 1 : hairName.text = TEXT.LABEL("hair1");break;
				case 2 : hairName.text  = TEXT.LABEL("hair2");break;
				case 3 : hairName.text = TEXT.LABEL("hair3");break;
				case 4 : hairName.text = TEXT.LABEL("hair4");break;
				case 5 : hairName.text = TEXT.LABEL("hair5");break;
					default:break;
			}

		// Shows the first four buttons of the row and hides any beyond that.
		for (int i = 0; i < select_haircolor.Length; i++)
		{
			if (i < maxiHairColor)
			{
				select_haircolor[i].GetComponent<UISprite>().enabled = true;
			}
			else
			{
				select_haircolor[i].GetComponent<UISprite>().enabled = false;
			}
		}
		
		
		// Every button first gets its plain sprite, then the selected one gets "_on" appended: a
		// button whose name ends in "_2" shows button_haircolor2, or button_haircolor2_on when
		// selected.
		for (int i = 0; i < select_haircolor.Length; i++)
		{
			select_haircolor[i].GetComponent<UISprite>().spriteName = "button_haircolor" + select_haircolor[i].name.Split('_')[1];
			
		}
	
		select_haircolor[selectHaircolor-1].GetComponent<UISprite>().spriteName = "button_haircolor" + select_haircolor[selectHaircolor-1].name.Split('_')[1] + "_on";
		
		for (int i = 0; i < select_eye.Length; i++)
		{
			
			if (i < maxiEyeColor)
			{
				select_eye[i].GetComponent<UISprite>().enabled = true;
			}
			else
			{
				select_eye[i].GetComponent<UISprite>().enabled = false;
			}
		}
		
		for (int i = 0; i < select_eye.Length; i++)
		{
			select_eye[i].GetComponent<UISprite>().spriteName = "button_eyecolor" + select_eye[i].name.Split('_')[1];
		}
		select_eye[selectEye-1].GetComponent<UISprite>().spriteName = "button_eyecolor" + select_eye[selectEye - 1].name.Split('_')[1] + "_on";
		
		
		// Removes any existing preview so that only one model stays under modelBox.
		if (modelBox.transform.Find("model"))
		{
			
			Destroy(modelBox.transform.Find("model").gameObject);
		}
		
		var code = DataListManager.inst.GetData("Job", _jobName);
		desc.text = UI.WordWrap(code.GetString("Desc"),15);
		
		
		// Female IDs are offset by 50: style 2 with gender "W" is sent as 52.
		if (gender == "W")
		{
			infoId[0] = ihair + 50;
			infoId[1] = ihairColor + 50;
			infoId[2] = ieye + 50;
		}
		else
		{
			infoId[0] = ihair;
			infoId[1] = ihairColor;
			infoId[2] = ieye;
		}
		infoId[3] = lWeapon;
		infoId[4] = rWeapon;
		
		modelFBX = ZooUtil.MakePreviewCharacter(_jobName, infoId, modelBox.transform, true);
		// Naming it "model" lets later calls find and destroy it through modelBox.
		modelFBX.name = "model";
		
		
		modelFBX.transform.localScale = new Vector3(1, 1, 1);
		Destroy(modelFBX.GetComponent<BoxCollider>());
		
		// The entrance animation starts 0.1 seconds later.
		StartCoroutine(PlayPreviewAnim());
	}
	
	/// <summary>
	/// The combined index is built from the clicked number and the current style: clicking 4 with
	/// style 2 gives 4 + 1*4 = 8.
	/// </summary>
	private void OnSelectHaircolorBtn(GameObject go)
	{
		selectHaircolor = IMCUtil.ToInt(go.name.Split('_')[1]);
		ihairColor = selectHaircolor + ((ihair - 1) * 4); 
		ChangeChar(selectJob);
	
	}
	
	private void OnSelectEyeBtn(GameObject go)
	{
		// The eye value is the button number itself, with no per-style offset.
		selectEye = IMCUtil.ToInt(go.name.Split('_')[1]);
		ieye = selectEye;
		ChangeChar(selectJob);
	}
	
	public void RefreshView()
	{
		ChangeChar(selectJob);
	}
	
	
	// 랜덤이름*********************************************************
	public string MyFullName;
	public Camera tempCamera;
		
	/// <summary>
	/// The first array's pick comes first in the result, then the separator, then the second
	/// array's pick. Each array takes its own random draw, which is split into equal buckets of
	/// width 1/length. With four entries a draw of 0.6 falls in [0.5, 0.75) and picks index 2. A
	/// piece whose loop finds no bucket stays null, and concatenation treats it as empty.
	/// </summary>
	public string GetName(string[] x_Names, string[] m_Names, string[] o_Names)
	{
			
		string familyNameKind = null;
		string nameKind = null;
		string oNameKind = null;

		float xStep = 1 / (float)m_Names.Length;
		float mStep = 1 / (float)x_Names.Length;
		float oStep = 1 / (float)o_Names.Length;
			
		float xProb = UnityEngine.Random.value;
		float mProb = UnityEngine.Random.value;
		float oProb = UnityEngine.Random.value;

		if (m_Names.Length != 0)
		{
			for (int i = 0; i < m_Names.Length; i++)
			{
				if (mProb >= i * xStep && mProb < (i + 1) * xStep)
				{
					nameKind = m_Names[i];
					break;
				}
			}
		}
		if (x_Names.Length != 0)
		{
			for (int i = 0; i < x_Names.Length; i++)
			{
				if (xProb >= i * mStep && xProb < (i + 1) * mStep)
				{
					familyNameKind = x_Names[i];
					break;
				}
			}
		}
		if (o_Names.Length != 0)
		{
			for (int i = 0; i < o_Names.Length; i++)
			{
				if (oProb >= i * oStep && oProb < (i + 1) * oStep)
				{
					oNameKind = o_Names[i];
					break;
				}
			}
		}

		return familyNameKind + oNameKind + nameKind;
	}

	/// <summary>
	/// Depth-first search that checks the node itself, then each child in order, returning the
	/// first match or null.
	/// </summary>
	private Transform FindTransform(Transform node, string name)
	{
		if (node != null)
		{
			if (node.gameObject.name == name)
			{
				return node;
			}
			else
			{
				int childCount = node.childCount;
				for (int i = 0; i < childCount; i++)
				{
					Transform child = node.GetChild(i);
					Transform t = FindTransform(child, name);
					if (t != null)
					{
						return t;
					}
				}
			}
		}
		return null;
	}
	
	IEnumerator PlayPreviewAnim()
	{
		yield return new WaitForSeconds(0.1f);
		PlayAnim("chuchang", true);
	}
	
	/// <summary>
	/// Needs a built modelFBX with an Actor on its root and an Animator below it. The sex is set
	/// before PreviewBindWeapon, then the clip is cross-faded over 0.03.
	/// </summary>
	public void PlayAnim(string anim, bool isEff = false)
	{
		Actor actor = modelFBX.transform.GetComponent<Actor>();
		
		if (gender == "W")
		{
			actor.Info.sex = "W";
		}
		else
		{
			actor.Info.sex = "M";
		}
		actor.PreviewBindWeapon();
		Animator ani = modelFBX.transform.GetComponentInChildren<Animator>();
		ani.CrossFade(anim, 0.03f);
	}
}
