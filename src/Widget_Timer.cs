// The project's Widget_Timer (missing from the tree): the online-reward countdown on the welfare
// button's label; once the time is up it shows the ready text and stops.
using UnityEngine;

public class Widget_Timer : MonoBehaviour
{
    UILabel mLabel;

    void Awake()
    {
        mLabel = GetComponent<UILabel>();
    }

    void Update()
    {
        System.TimeSpan rest = PLAYER.RestOnlineTime;
        if (rest.TotalSeconds <= 0)
        {
            mLabel.text = TEXT.LABEL(5117);
            enabled = false;
            return;
        }
        mLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)rest.TotalHours, rest.Minutes, rest.Seconds);
    }
}
