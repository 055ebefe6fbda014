// A drop that flies from the killed actor to the one who gets it.
using UnityEngine;

public class DropItem : MonoBehaviour
{
    public enum DropType
    {
        GOLD,
        ITEM,
        PET,
        EXP,
    }

    /// <summary>
    /// Every flight lasts one second whatever the distance.
    /// </summary>
    private const float FlyTime = 1f;
    private Actor m_from;
    private Actor m_to;
    private float m_time;

    public DropType Type;
    public int Num;
    public int RewardCount;
    public int Id;

    /// <summary>
    /// The flight ends after FlyTime or once the target is gone; Unity's == null is also true for a
    /// destroyed actor.
    /// </summary>
    public bool IsEnd { get { return m_time >= FlyTime || m_to == null; } }

    public void Init(Actor from, Actor to, DropType type, int num, int rewardcount, int id)
    {
        m_from = from;
        m_to = to;
        Type = type;
        Num = num;
        RewardCount = rewardcount;
        Id = id;
        m_time = 0f;
        // Without a source the drop stays where it was spawned.
        if (from != null)
            transform.position = from.transform.position;
    }

    public void Process(float deltaTime)
    {
        m_time += deltaTime;
        if (m_to != null && m_from != null)
            transform.position = Vector3.Lerp(m_from.transform.position, m_to.transform.position, Mathf.Clamp01(m_time / FlyTime));
    }

    public void Release()
    {
        // Unity carries out the destruction at the end of the frame.
        Object.Destroy(gameObject);
    }
}
