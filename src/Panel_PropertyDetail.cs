/*
 * Fills the character's property labels beside the character panel. When reinforcement is unlocked
 * for the current actor, SearchActiveProp sums attrNumslotN for every active slot across equipment
 * slots 0 to 5, keyed by attributeslotN. For example, two active slots on index 2 worth 5 and 3
 * give a bonus of 8. A battle label with a bonus then shows the total minus the bonus, followed by
 * a green "+ bonus", so 100 reads "92 + 8". Otherwise the label shows the raw value.
 * OnClickShenZhan toggles showPanel, tweening this panel 200 left and the character panel 130
 * right. If the job panel is visible, it first resets that panel and waits 0.23 s.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;using Util;public class Panel_PropertyDetail : IPanel {

  private Dictionary<string, UILabel> mLabels;
  private Dictionary<string, UISprite> mSprites;

  public bool showPanel;

  Panel_CharacterInfo panelChar;
  Panel_JobChangingSystem panelJob;
  private Dictionary<int, int> mActivieProp = new Dictionary<int, int>();

  protected override void OnAwake()
  {
    UI.AddPanel<Panel_PropertyDetail>(this);
    mLabels = UI.GetUIElement<UILabel>(transform);
    
    UIEventListener.Get(transform.FindChild("Sprite_ShenZhan").gameObject).onClick += OnClickShenZhan;

    panelChar = UI.GetPanel<Panel_CharacterInfo>();
    panelJob = UI.GetPanel<Panel_JobChangingSystem>();
  }

  protected override void OnInvalidate() {
    if (CheckReInforceOpen()) {
      SearchActiveProp();
    }

    UpdateProperties();
  }

  protected override void OnOpen()
  {
    UpdateProperties();

    transform.localPosition = UI.GetPanel<Panel_CharacterInfo>().transform.localPosition + new Vector3(-105,1,0);
		transform.FindChild("Sprite_ShenZhan").localRotation = new Quaternion(0,0,0,0);
    showPanel = false;
    Invalidate();
    
  }

  void UpdateBasicProp()
  {
    // 基本属性
    mLabels["PowerVal"].text = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[NatureType.CAL_HP] + "[-]";
    mLabels["IntellectVal"].text = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[NatureType.CAL_HP] + "[-]";
    mLabels["ResistVal"].text = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[NatureType.CAL_HP] + "[-]";
    mLabels["EnduranceVal"].text = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[NatureType.CAL_HP] + "[-]";
    mLabels["AgileVal"].text = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[NatureType.CAL_HP] + "[-]";
    mLabels["LuckyVal"].text = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[NatureType.CAL_HP] + "[-]";
    
  }

  bool CheckReInforceOpen() {
    return Verification.Verify((int)SYSTEM_UNLOCK.REINFORCE, PLAYER.CurrentActor);
  }

  int GetActiveProp(int propIndex) {
    int prop = 0;
    if (mActivieProp.ContainsKey(propIndex)) {
      prop = mActivieProp[propIndex];
    }
    return prop;
  }

  void SearchActiveProp() {
    mActivieProp.Clear();

    for (int i = 0; i < 6; i++) {
      var equipState = PLAYER.ReInforceInven[PLAYER.equipSlots[i]];
      var equip = PLAYER.invenInvisible[PLAYER.equipSlots[i]];
      var data = DataProperty.DataListManager.inst.GetData("CardReinforce", equip.type_id);

      for (int j = 0; j < 6; j++) {
        if (equipState.Active[j]) {
          var propIndex = data.GetInt("attributeslot" + (j + 1));
          if (mActivieProp.ContainsKey(propIndex)) {
            mActivieProp[propIndex] += data.GetInt("attrNumslot" + (j + 1));
          } else {
            mActivieProp.Add(propIndex, data.GetInt("attrNumslot" + (j + 1)));
          }
        }
      }
    }
  }

  string GetBattlePropVal(bool reInforceOpen, int natureIndex) {
    string ret = "-1";
    if (reInforceOpen == false) {
      ret = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[natureIndex];
    } else {
      var activeProp = GetActiveProp(natureIndex);
      if (activeProp == 0) {
        ret = "[C1B5A6]" + PLAYER.CurrentActorInfo.nature[natureIndex];
      } else {
        ret = "[C1B5A6]" + (PLAYER.CurrentActorInfo.nature[natureIndex] - activeProp) + COLOR.NEnd + "[80D158] + " + activeProp + COLOR.NEnd;
      }
    }
    return ret;
  }
  // 전투 시 속성
  void UpdateBattleProp()
  {
    // 전투 속성
    var reInforceOpen = CheckReInforceOpen(); 
    mLabels["MaxHPVal"].text = GetBattlePropVal(reInforceOpen, 1);
    mLabels["PhyAtkVal"].text = GetBattlePropVal(reInforceOpen, 2);
    mLabels["PhyDefVal"].text = GetBattlePropVal(reInforceOpen, 3);
    mLabels["MgcAtkVal"].text = GetBattlePropVal(reInforceOpen, 32);
    mLabels["MgcDefVal"].text = GetBattlePropVal(reInforceOpen, 32);
    mLabels["PhyPureAtkVal"].text = GetBattlePropVal(reInforceOpen, 32);
    mLabels["MgcPureAtkVal"].text = GetBattlePropVal(reInforceOpen, 32);
    mLabels["PhyHitVal"].text = GetBattlePropVal(reInforceOpen, 4);
    mLabels["PhyDodgeVal"].text = GetBattlePropVal(reInforceOpen, 5);
    mLabels["MgcHitVal"].text = GetBattlePropVal(reInforceOpen, 32);
    mLabels["MgcDodgeVal"].text = GetBattlePropVal(reInforceOpen, 32);
    mLabels["CritVal"].text = GetBattlePropVal(reInforceOpen, 6);
    mLabels["TenacityVal"].text = GetBattlePropVal(reInforceOpen, 7);


    mLabels["SpeedVal"].text = GetBattlePropVal(reInforceOpen, 22);
    mLabels["SpeedAtkVal"].text = GetBattlePropVal(reInforceOpen, 23);
    mLabels["RangeAtkVal"].text = GetBattlePropVal(reInforceOpen, 24);
  }


  void UpdateProperties()
  {
    UpdateBasicProp();
    UpdateBattleProp();
    
  }

  public void OnClickShenZhan(GameObject go)
  {
    showPanel = !showPanel;

    if (showPanel)
    {
      SOUND.PlaySound("Sound/system/skill_window_open");
      if (panelJob.IsVisible())
      {
        panelChar.ResetPanel_ForJob();
        StartCoroutine(OpenPanelDelay(0.23f));
      }
      else
      {
        TweenPosition.Begin(this.gameObject, 0.2f, this.transform.localPosition + new Vector3(-200, 0, 0));
        TweenPosition.Begin(panelChar.gameObject, 0.2f, panelChar.transform.localPosition + new Vector3(130, 0, 0));
        transform.FindChild("Sprite_ShenZhan").localRotation = new Quaternion(0, 0, 180f, 0);
      }
    }
    else
    {
      SOUND.PlaySound("Sound/system/skill_window_close");
      TweenPosition.Begin(this.gameObject, 0.2f, this.transform.localPosition + new Vector3(200, 0, 0));
      TweenPosition.Begin(panelChar.gameObject, 0.2f, panelChar.transform.localPosition + new Vector3(-130, 0, 0));
      transform.FindChild("Sprite_ShenZhan").localRotation = new Quaternion(0, 0, 0, 0);
    }

  }

  IEnumerator OpenPanelDelay(float delay)
  {
    yield return new WaitForSeconds(delay);
    TweenPosition.Begin(this.gameObject, 0.2f, this.transform.localPosition + new Vector3(-200, 0, 0));
    TweenPosition.Begin(panelChar.gameObject, 0.2f, panelChar.transform.localPosition + new Vector3(130, 0, 0));
    transform.FindChild("Sprite_ShenZhan").localRotation = new Quaternion(0, 0, 180f, 0);

  }
}
