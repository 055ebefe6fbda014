// One job in the create-character job lists (base jobs, then the jobs they lead to);
// a toggle whose change calls the screen back.
using UnityEngine;

public class ListItem_Job : MonoBehaviour
{
    public JobChangingInfo MyInfo;
    public ListItem_Job BaseItem;
    public int myIdx;
    public int Type;

    UIToggle mToggle;
    UILabel mName;
    UISprite mIcon;

    void Awake()
    {
        mToggle = GetComponent<UIToggle>();
        mName = transform.Find("Label_Name").GetComponent<UILabel>();
        mIcon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
    }

    // type 1 is a base job, 2 a job that the base job leads to.
    public void Init(JobChangingInfo info, int type, EventDelegate onChange, ListItem_Job baseItem = null)
    {
        MyInfo = info;
        Type = type;
        BaseItem = baseItem;
        name = "Job_" + info.JobID;
        mName.text = info.JobName;
        mIcon.spriteName = info.Job;
        mToggle.group = type;
        mToggle.onChange.Add(onChange);
    }

    public void Select(bool select)
    {
        mToggle.value = select;
    }
}
