// The wedding hall's screen (the couple, the barrage, and the barrage, firework, invitation and trumpet buttons).
using UnityEngine;

public class Panel_Wedding : IPanel
{
    UIInput mBarrageInput;
    Transform mBarrageRoot;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Wedding>(this);
        // The manager is fetched once and captured by the click handlers below.
        var mgr = WeddingManager.inst;
        mBarrageInput = transform.Find("Barrage/Input").GetComponent<UIInput>();
        mBarrageRoot = transform.Find("BarrageRoot");
        UIEventListener.Get(transform.Find("Barrage/Send").gameObject).onClick = delegate
        {
            mgr.SendBarrage(mBarrageInput.value);
            // The input box is emptied after every send.
            mBarrageInput.value = string.Empty;
        };
        // The firework button always sends 1.
        UIEventListener.Get(transform.Find("Firework").gameObject).onClick = delegate { mgr.SendFirework(1); };
        UIEventListener.Get(transform.Find("Invite").gameObject).onClick = delegate { NET.GAME_REQ.Request_SendWeddingInvitation(); };
        UIEventListener.Get(transform.Find("Trumpet").gameObject).onClick = delegate
        {
            var trumpet = UI.GetPanel<Panel_WeddingTrumpet>();
            // The trumpet panel receives the wedding time and the TrumpetCost text from the
            // wedding config.
            trumpet.Init(mgr.weddingTime, mgr.weddingConfig.GetString("TrumpetCost"));
            trumpet.SetVisible(true);
        };
    }

    protected override void OnOpen()
    {
        var names = WeddingManager.inst.coupleNames;
        // coupleNames must hold at least two names.
        SetCouple(names[0], names[1]);
        ShowBarrage();
    }

    public void SetCouple(string name1, string name2)
    {
        transform.Find("Name1").GetComponent<UILabel>().text = name1;
        transform.Find("Name2").GetComponent<UILabel>().text = name2;
    }

    /// <summary>Shows every queued barrage line as a Widget_Barrage under BarrageRoot.</summary>
    public void ShowBarrage()
    {
        // Empties the queue, so each line appears once. Lines queued later show only on the next
        // call.
        var queue = WeddingManager.inst.barrageQueue;
        while (queue.Count > 0)
        {
            // Every barrage line is created at BarrageRoot's origin.
            Widget_Barrage barrage = UI.CreateListItem<Widget_Barrage>(mBarrageRoot, Vector3.zero, null, "UI/Widget/");
            barrage.Init(queue.Dequeue());
        }
    }
}
