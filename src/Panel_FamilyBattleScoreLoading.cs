using System.Collections;
using UnityEngine;

// The bar shown while the player scores at the family war's centre point. It fills over the score
// source's CD (FamilyBattleManager.CenterCD, 得分源CD时间), then the manager sends the score.
public class Panel_FamilyBattleScoreLoading : IPanel
{
    UIProgressBar pBar;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleScoreLoading>(this);
        pBar = transform.GetComponentInChildren<UIProgressBar>();
    }

    protected override void OnOpen()
    {
        StartCoroutine(Do());
    }

    IEnumerator Do()
    {
        float startTime = Time.time;
        float totalTime = FamilyBattleManager.inst.CenterCD;
        while (Time.time - startTime < totalTime)
        {
            pBar.value = (Time.time - startTime) / totalTime;
            yield return null;
        }
        pBar.value = 1f;
        FamilyBattleManager.inst.CheckSendScore();
        SetVisible(false);
    }
}
