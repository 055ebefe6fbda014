/*
 * Declares cooldown and timer fields; its Awake and click methods are empty.
 */
using UnityEngine;
using DataProperty;

public class ListItem_SkillBtn : MonoBehaviour {
    bool isCD;

    GameObject jtgo;

    ZooTimeEvent timeEvent;

    void Awake() {
    }

    void OnSkillBtnClick() {
    }

    void BtnClicked() {
    }

}
