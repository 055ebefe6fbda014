/*
 * A zone-transfer button that keeps its zone id and start position. It shows id, name and player
 * count on three child labels that Awake finds by name. Init must come after Awake, because the
 * labels are only looked up there.
 */
using UnityEngine;


public class ListItem_ZoneMoveBtn : MonoBehaviour {
    private UILabel label_id, label_count, label_name;

    private int m_ZoneID;
    public int Zone_ID {
        get { return this.m_ZoneID; }
    }
    private Vector2 m_BeginPos;
    public Vector2 BeginPos {
        get { return this.m_BeginPos; }
    }


    void Awake() {

        UILabel[] labels = GetComponentsInChildren<UILabel>();

        // Labels are matched by exact name, and any other label is ignored. If one of the three is
        // absent, its field stays null.
        foreach (UILabel l in labels) {
            if (l.name == "Label_id") {
                this.label_id = l;
                continue;
            }
            if (l.name == "Label_count") {
                this.label_count = l;
                continue;
            }
            if (l.name == "Label_name") {
                this.label_name = l;
                continue;
            }
        }
           
    }


    /// <summary>
    /// 初始化一个Button
    /// </summary>
    /// <param name="ID">传送门的ID</param>
    /// <param name="Name">名字</param>
    /// <param name="Num">当前传送门中的玩家人数</param>
    public void Init(int ID, string Name, int Num, Vector2 BeginPosition) {
   
        // BeginPosition is only stored; the button does not move to it.
        this.m_ZoneID = ID;
        this.m_BeginPos = BeginPosition;
        this.label_id.text = ID.ToString();
        this.label_name.text = Name;
        this.label_count.text = Num.ToString();

    }

}
