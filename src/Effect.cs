// A played effect object; EFF keeps and ages them.
using DataProperty;
using UnityEngine;

public class Effect : MonoBehaviour
{
    public Data myData;
    /// <summary>
    /// Remaining life in seconds. The negative default means Process never ages the effect out.
    /// </summary>
    private float m_life = -1f;
    private bool m_alive;
    private bool m_canHide;

    /// <summary>
    /// Falls back to the game object's name when no data row is bound.
    /// </summary>
    public string Name { get { return myData != null ? myData.Name : gameObject.name; } }

    public bool IsAlived { get { return m_alive; } }

    public void Play()
    {
        m_alive = true;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Only clears the alive flag. The game object stays active until Destroy is called.
    /// </summary>
    public void Stop(bool withChildren)
    {
        m_alive = false;
    }

    // A negative life time means the effect lives until it is stopped.
    public void SetLifeTime(float lifeTime)
    {
        m_life = lifeTime;
    }

    public void SetCanHide(bool canHide)
    {
        m_canHide = canHide;
    }

    /// <summary>
    /// Counts life down only while alive and timed. Example: a life of 0.5 with frames of 0.2
    /// leaves 0.3, then 0.1, then -0.1, so the effect dies on the third call.
    /// </summary>
    public void Process(float deltaTime)
    {
        if (m_alive && m_life >= 0f)
        {
            m_life -= deltaTime;
            if (m_life <= 0f)
                m_alive = false;
        }
    }

    /// <summary>
    /// Both break checks read the same IsInterrupt column, so a value of 1 lets either knock-fly or
    /// giddiness break the effect. Without a data row neither can.
    /// </summary>
    public bool CanBreakByKnockFly()
    {
        return myData != null && myData.GetInt("IsInterrupt") == 1;
    }

    public bool CanBreakByGiddy()
    {
        return myData != null && myData.GetInt("IsInterrupt") == 1;
    }

    /// <summary>
    /// Clears the flag first, so IsAlived reads false even though Unity removes the object only at
    /// the end of the frame.
    /// </summary>
    public void Destroy()
    {
        m_alive = false;
        if (gameObject != null)
            Object.Destroy(gameObject);
    }
}
