/*
 * Previews one job for an actor: its name, blood, attack and damage types, its basic skills and a
 * character model, plus a change button that opens a confirmation panel. Init must run first. It
 * fills mJobInfo and mPreJobName from a JobCharacter row, and OnInvalidate later pushes them into
 * the labels, skill icons and button. Opening slides the panel to x -215 and shows the model while
 * the character info panel's viewer is disabled. Closing slides the panel back to x 188, and
 * coroutines restore that viewer after 0.15 s and call OnButtonClose after 0.23 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_JobPreview : IPanel
{
	//Label List
	Dictionary<string, UILabel> mLabels;
	Dictionary<string, UISprite> mSprites;	
	
	bool mCanChangeJob;
	
	Actor mActor;

	ListItem_SkillSimpleIcon[] mSkillArray;
	
	JobInf mJobInfo = default(JobInf);

	Vector3 mSkillListInitPos = default(Vector3);

	public int SelectedJobID = -1;

	/// <summary>
	/// This hook is static, so every instance shares it. OnClickChange calls Done, when it is set,
	/// after the confirmation panel is shown.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();
	
	override protected void OnAwake()
	{
		UI.AddPanel<Panel_JobPreview>(this);
		
		SetShowPosition(new Vector2(188, 0));
		
		mLabels = UI.GetUIElement <UILabel>(transform);
		mSprites = UI.GetUIElement <UISprite>(transform);
		mSkillArray = GetComponentsInChildren<ListItem_SkillSimpleIcon>();
		
		//Action
		UIEventListener.Get(mSprites["ButtonChange"].gameObject).onClick += OnClickChange;
		UIEventListener.Get(mSprites["Mask"].gameObject).onClick += OnClickMask;
		
		// The skill list's starting position is saved here so that each OnOpen can put the list
		// back where it began.
		mSkillListInitPos = transform.FindChild("SkillList").transform.localPosition;
	} 
	
	private void OnClickMask(GameObject go)
	{
		Close_go();
	}

	private void OnClickChange(GameObject go)
	{
		Panel_JobChangingConfirm confirmPanel = UI.GetPanel<Panel_JobChangingConfirm>();

		// cdata is the actor's current job row, and its JobName goes to the confirmation together
		// with mJobInfo.Name. NextJobName is looked up from SelectedJobID, which stays -1 unless
		// something sets this public field.
		DataProperty.Data cdata = DataProperty.DataListManager.inst.GetData("Job", mActor.Info.jobID);

		confirmPanel.NextJobName = DataProperty.DataListManager.inst.GetData("Job", this.SelectedJobID).Name;
		confirmPanel.Init(cdata.GetString("JobName"), mJobInfo.Name);
		confirmPanel.SetVisible(true);
		
		if (GuideDoneList.Done != null)		GuideDoneList.Done() ;
	}
	
	override protected void OnOpen()
	{
		StorePanelInfo();
		transform.FindChild("SkillList").transform.localPosition = mSkillListInitPos;
	}
	
	override protected void OnClose()
	{
	}

	public void Close_go()
	{
		TweenPosition.Begin(gameObject, 0.25f, new Vector2(188, 0));

		SOUND.PlaySound(SOUND_PATH.BtnClick2);

		StartCoroutine(Close_wait());
	}

	//--SkillList-------------------------------------------------

	void UpdateSkillList()
	{
		int[] basicSkillIDs = Share.SkillInfo.GetBasicSkillIDsByJob(mPreJobName);
		// count is the smaller of the number of skill IDs and the number of icons. With 5 IDs and
		// 4 icons, 4 icons are filled. With 2 IDs and 4 icons, 2 are filled and the second loop
		// hides the other 2.
		int count = (basicSkillIDs.Length > mSkillArray.Length ? mSkillArray.Length : basicSkillIDs.Length);
		int i = 0;
		
		for (; i < count; i++)
		{
			mSkillArray[i].gameObject.SetActive(true);
			mSkillArray[i].Init(basicSkillIDs[i], false);
			mSkillArray[i].OnInvalidate();
		}

		//Disable
		for (; i < mSkillArray.Length; i++)
			mSkillArray[i].gameObject.SetActive(false);
	}

	void StorePanelInfo()
	{
		TweenPosition.Begin(gameObject, 0.2f, new Vector2(-215, 0));
		transform.FindChild("Character").gameObject.SetActive(true);
		UI.GetPanel<Panel_CharacterInfo>().GetComponent<EquipCharViewer>().enabled = false;
	}

	void RecoverPanelInfo()
	{
	}

	IEnumerator Close_wait()
	{
		StartCoroutine(CloseViewer_wait());
		// 0.23 s is just under the 0.25 s tween started in Close_go, so OnButtonClose runs as the
		// slide ends.
		yield return new WaitForSeconds(0.23f);

		OnButtonClose();
	}

	IEnumerator CloseViewer_wait()
	{
		yield return new WaitForSeconds(0.15f);		
		UI.GetPanel<Panel_CharacterInfo>().GetComponent<EquipCharViewer>().enabled = true;
		transform.FindChild("Character").gameObject.SetActive(false);
	}

	//------------------------------------------------------------
	//UI

	override protected void OnInvalidate()
	{
		UpdateInfo();
		UpdateSkillList();
		UpdateBtn();
	}
	
	void UpdateInfo()
	{
		mLabels["Job"].text = mJobInfo.Name;
		mLabels["BloodType"].text = mJobInfo.BloodType;
		mLabels["AttackType"].text = mJobInfo.AttackType;
		mLabels["DamageType"].text = mJobInfo.DamageType;
	}
	
	struct JobInf
	{
		public string Name;
		public int BattlePower;
		public string BloodType;
		public string AttackType;
		public string DamageType;
	}

	struct PanelInfo
	{
		public IPanel Panel;
		public bool Visible;
		public Vector2 Pos;
	}
	
	void UpdateBtn()
	{
		mSprites["ButtonChange"].GetComponent<BoxCollider>().enabled = mCanChangeJob;

		if (mCanChangeJob)
		{
			mSprites["ButtonChange"].spriteName = "btn_green";
			mLabels["BtnChange"].effectColor = new Color(0.23137255f, 0.42745098f, 0.15686275f);
			mLabels["BtnChange"].text = TEXT.LABEL("JobPreViewChangeJob");
		}
		else
		{
			mSprites["ButtonChange"].spriteName = "btn_gray";
			mLabels["BtnChange"].effectColor = new Color(0.31764707f, 0.31764707f, 0.31764707f);
			mLabels["BtnChange"].text = TEXT.LABEL("JobPreViewChangeError");
		}
	}
	
	string mPreJobName;

	public void Init(Actor actor, int index, bool canChangeJob)
	{
		mActor = actor;
		mCanChangeJob = canChangeJob;

		// Female actors get "2" appended to mPreJobName, so UpdateSkillList and the model viewer
		// look up a different key for them than for other actors.
		string sex = (mActor.GetPlayerSex() == (int)eCharacterSex.Famale)
						? "2"
						: string.Empty;

		DataProperty.Data data = DataProperty.DataListManager.inst.GetData("JobCharacter", index) ;

		mJobInfo.Name = data.Name ;
		mJobInfo.BattlePower = data.GetInt("Power");

		mJobInfo.BloodType = data.GetString("BloodType");
		mJobInfo.AttackType = data.GetString("AttackType");
		mJobInfo.DamageType = data.GetString("DamageType");

		mPreJobName = data.GetString("JobName") + sex;

        Transform tf = transform.FindChild("Character");
		EquipCharViewer charViewer = tf.GetComponent<EquipCharViewer>();
		if (charViewer != null)
		{
			charViewer.EnableCreateModelByJob(mPreJobName);
		}

		// The model stays hidden here until StorePanelInfo turns it on when the panel opens.
		tf.gameObject.SetActive(false);
	}
}
