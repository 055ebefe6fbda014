/*
 * Chat table that SetPerson registers as the chat's focus target through SetEnable. Showing the
 * table activates it and sets every child widget's alpha to 0; hiding it deactivates the table.
 * After 0.05 seconds, ReflushDelay turns each child off and on again and restores mSavedPos.
 */
using UnityEngine;
using System.Collections;

public class PersonChatTable : UITable {

    private PersonChat mChat;
    private Vector3 mSavedPos;

    public void SetPerson(PersonChat chat) {
        mChat = chat;
        mChat.OnTableFocus = SetEnable;
    }
    /// <summary>
    /// 设置聊天项的显示隐藏
    /// </summary>
    /// <param name="enable">true显示 false隐藏</param>
    public void SetEnable(bool enable) {
        if (enable) {
            gameObject.SetActive(true);
            for (int i = 0; i < this.transform.childCount; i++) {
                UIWidget widget = this.transform.GetChild(i).GetComponent<UIWidget>();
                // Every child must carry a UIWidget, since each one's alpha is set to 0 when the
                // table is shown.
                widget.alpha = 0;
            }
        } else {
            gameObject.SetActive(false);
        }
    }

    IEnumerator ReflushDelay() {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < this.transform.childCount; i++) {
            this.transform.GetChild(i).gameObject.SetActive(false);
            this.transform.GetChild(i).gameObject.SetActive(true);
        }
        this.transform.localPosition = mSavedPos;
    }
}
