/*
 * Shown when the world boss fight is over. Opening it stops auto hunting, places the leave button
 * relative to the top right of the player info panel, and starts a two-second countdown. When the
 * countdown reaches zero, or the button is clicked, OnExitClick restores the camera, mesh
 * colliders and UI, then asks the server to leave the dungeon.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;

public class Panel_WorldBossOver : IPanel
{
    UILabel mLabel;
    UISprite mSprite;
    Vector2 mLeaveDungeonPos = new Vector2(-240, -40);

    public Panel_WorldBossOver() : base()
    {
    }


    /// <summary>
    /// The countdown is kept as hour, minute and second, but only seconds are shown through the ss
    /// format. For example, 2 gives minute 0 and second 2, so the label steps through 02, 01 and
    /// 00, about once per second of Time.time, before OnExitClick runs.
    /// </summary>
    System.Collections.IEnumerator DoTimer(int seconds, UILabel label)
    {
        float lastTime = Time.time;
        int hour = 0;
        int minute = seconds / 60;
        int second = seconds % 60;
        DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
        label.text = "[-][FFD53B]Automatically left in [-][FF4A4A]" + string.Format("{0:ss}", dt);
        while (hour > 0 || minute > 0 || second > 0)
        {
            // The coroutine checks once per frame, so a tick can fire slightly after a full second
            // has passed. The next tick is then measured from the moment this one fired.
            if (Time.time - lastTime >= 1.0f)
            {
                second--;
                if (second < 0)
                {
                    second = 59;
                    minute--;
                }
                if (minute < 0)
                {
                    minute = 59;
                    hour--;
                }
                if (hour < 0)
                {
                    hour = 0;
                }
                lastTime = Time.time;
                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
                label.text = "[-][FFD53B]Automatically left in[-][FF4A4A]" + string.Format("{0:ss}", dt);
            }
            yield return new WaitForEndOfFrame();
        }
        OnExitClick(null);
    }

    protected override void OnOpen()
    {
        PLAYER.DisableAutoHuntMode();
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
            PLAYER.ResetAuto(false);

        // mLeaveDungeonPos moves the sprite 240 units left and 40 down from that corner.
        mSprite.transform.localPosition = IPanel.GetTopRight(UI.GetPanel<Panel_PlayerInfoSimple>().GetComponent<UIPanel>()) + mLeaveDungeonPos;
        StartCoroutine(DoTimer(2, mLabel));
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_WorldBossOver>(this);
        mLabel = GetComponentInChildren<UILabel>();

        mSprite = GetComponentInChildren<UISprite>();
        UIEventListener.Get(mSprite.gameObject).onClick = OnExitClick;
    }

    void OnExitClick(GameObject go)
    {
        if (PLAYER.CurrentActor)   //防止奖励播放过程中，玩家死亡
            PLAYER.CurrentActor.SetTarget(null);
        SOUND.PauseAllSound();
        MapManager.inst.RecoverMeshCollider();
        UI.RecoverAll(true);
        if (PLAYER.CurrentActor)
            ZooGameCamera.inst.Init(PLAYER.CurrentActor.transform, ZooGameCamera.CameraMode.Default);
        ZooGameCamera.inst.MoveMainCamera(false);
        // Leaving uses the current dungeon's ID together with PLAYER.DungeonUid.
        NET.GAME_REQ.Request_DungeonLeave(PLAYER.CurDungeonInfo.ID, PLAYER.DungeonUid);
        PLAYER.DisableAutoHuntMode();
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
            PLAYER.ResetAuto(false);
    }
}
