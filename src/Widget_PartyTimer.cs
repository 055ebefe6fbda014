/*
 * Shows a countdown and a running experience total for a party held on the current weekday. When
 * the widget is enabled, it looks up today's start time in the game manager's weekday table. If
 * there is an entry, it starts two coroutines: one adds experience once per update period and
 * writes the total to the label and to the player state, and the other counts down to the start
 * time plus the party duration. Disabling resets the total and stops both coroutines, so each
 * enable starts again from zero.
 */
using System.Collections;
using System;

using UnityEngine;
using DataProperty;
using MasterServerLib;
using Message.Server.Game.Protocol;

public class Widget_PartyTimer : MonoBehaviour {
	private UILabel timerLabel;
	private UILabel expLabel;
	/// <summary>
	/// Experience gained during the current enable session; it is copied into PLAYER.FamilyPartyExp
	/// after every award.
	/// </summary>
	private int curExp = 0;


	public Widget_PartyTimer() {
	}
	// Use this for initialization
	void Awake() {
		timerLabel = transform.Find("Label_RestTime").GetComponent<UILabel>();
		expLabel = transform.Find("Label_EXP").GetComponent<UILabel>();
	}
	void OnEnable() {
		DateTime time = Singleton<RefreshTimer>.inst.GetSyncTime();
		// The weekday as an int (Sunday is 0) is the key into the party table; with no entry for
		// today nothing starts and both labels keep their earlier text.
		if(Singleton<GameManager>.inst.familyPartyDic.ContainsKey((int)time.DayOfWeek)) {
			StartCoroutine(RefreshFamilyPartyEXP());

			// The end time is today's start time plus partySeconds; e.g. a start of 20:00 with
			// 1800 seconds ends at 20:30.
			DateTime endTime = Singleton<GameManager>.inst.familyPartyDic[(int)time.DayOfWeek].AddSeconds(Singleton<GameManager>.inst.partySeconds);

			TimeSpan ts = endTime - time;
			// The countdown starts only while the end time is still ahead; after that the timer
			// label is not touched.
			if(ts.TotalSeconds > 0) {
				StartCoroutine(DoTimer(ts, timerLabel));
			}
		}
	}
	void OnDisable() {
		curExp = 0;
		StopAllCoroutines();
	}
	IEnumerator RefreshFamilyPartyEXP() {
		DateTime curTime = Singleton<RefreshTimer>.inst.GetSyncTime();
		// Aligns the first award to the clock using only the seconds field of the time: the period
		// minus the current second modulo the period. E.g. a period of 10 at second 37 gives 10 -
		// 7 = 3 seconds.
		float seconds = Singleton<GameManager>.inst.updateEXPPeriod - curTime.Second % Singleton<GameManager>.inst.updateEXPPeriod;
		float lastTime = Time.time;

		// When the remainder is zero the wait equals a full period, so this aligned award is
		// skipped and the loop below gives the first one.
		if(seconds < Singleton<GameManager>.inst.updateEXPPeriod) {
			while(Time.time - lastTime <= seconds) {
				yield return new WaitForEndOfFrame();
			}
			curExp += IntegrationManager.SCP_FAMILY_BAR_EXP(PLAYER.CurrentActorInfo.level, Singleton<GameManager>.inst.updateEXPPeriod, Singleton<GameManager>.inst.partySeconds);
			PLAYER.FamilyPartyExp = curExp;
			expLabel.text = string.Format(TEXT.LABEL("GotExp"), curExp);
		}
		lastTime = Time.time;
		// Each frame compares elapsed Time.time against the period; once more than a full period
		// has passed it adds one award and shows a floating message with that single amount.
		while(gameObject.activeSelf) {
			if(Time.time - lastTime > Singleton<GameManager>.inst.updateEXPPeriod) {
				int exp = IntegrationManager.SCP_FAMILY_BAR_EXP(PLAYER.CurrentActorInfo.level, Singleton<GameManager>.inst.updateEXPPeriod, Singleton<GameManager>.inst.partySeconds);
				curExp += exp;
				PLAYER.FamilyPartyExp = curExp;
				expLabel.text = string.Format(TEXT.LABEL("GotExp"), curExp);
				lastTime = Time.time;
				
				UI.FloatingBox(string.Format(TEXT.MESSAGE("ResourceExp"), exp), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			}
			yield return new WaitForEndOfFrame();
		}
	}
	IEnumerator DoTimer(TimeSpan ts, UILabel label) {
		float lastTime = Time.time;
		// Only the hour, minute and second parts of the span are used, so whole days are dropped;
		// the DateTime built below only carries these values for HH:mm:ss formatting.
		int hour = ts.Hours;
		int minute = ts.Minutes;
		int second = ts.Seconds;
		DateTime time = DateTime.Now;
		DateTime dt = new DateTime(time.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
		string str = string.Format("{0: HH : mm : ss}", dt);
		label.text = TEXT.LABEL("LimitSurvive") + ":" + PLAYER.PROPADD_Color + str + "[-]";
		// Removes one second per elapsed game second and borrows from minutes and then hours; the
		// loop ends when all three are zero, leaving 00:00:00 on the label.
		while(hour > 0 || minute > 0 || second > 0) {
			if(Time.time - lastTime >= 1) {
				second--;
				if(second < 0) {
					second = 59;
					minute--;
				}
				if(minute < 0) {
					minute = 59;
					hour--;
				}
				if(hour < 0) {
					hour = 0;
				}
				lastTime = Time.time;
				DateTime time1 = DateTime.Now;
				dt = new DateTime(time1.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
				str = string.Format("{0: HH : mm : ss}", dt);
				label.text = TEXT.LABEL("LimitSurvive") + ":" + PLAYER.PROPADD_Color + str + "[-]";
			}
			yield return new WaitForEndOfFrame();
		}
	}
}
