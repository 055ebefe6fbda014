// The speech bubble above an actor for some seconds.
using UnityEngine;

public class Comment : MonoBehaviour
{
    private float m_height;
    private float m_left;

    /// <summary>
    /// This becomes false once the summed deltas reach the duration, e.g. duration 3 with 1-second
    /// steps is false after the third Process.
    /// </summary>
    public bool IsAlived { get { return m_left > 0f; } }

    public void Bind(string actorName, string comment, float boundHeight, float duration)
    {
        m_height = boundHeight;
        m_left = duration;
        UILabel label = GetComponentInChildren<UILabel>();
        if (label != null)
            label.text = string.IsNullOrEmpty(actorName) ? comment : actorName + ": " + comment;
    }

    public void SetWorldPosition(Vector3 pos)
    {
        // The bound height lifts the bubble above the given point.
        transform.position = pos + new Vector3(0f, m_height, 0f);
    }

    public void Process(float deltaTime)
    {
        m_left -= deltaTime;
    }

    public void Destroy()
    {
        Object.Destroy(gameObject);
    }
}
