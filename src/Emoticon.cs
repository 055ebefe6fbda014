// The emote shown above an actor for its Life seconds.
using DataProperty;
using UnityEngine;

public class Emoticon : MonoBehaviour
{
    /// <summary>
    /// Height above the given position at which the emote is placed.
    /// </summary>
    private float m_height;
    private float m_left;

    /// <summary>
    /// Turns false once Process has used up the remaining time.
    /// </summary>
    public bool IsAlived { get { return m_left > 0f; } }

    public void Bind(Data data, float boundHeight)
    {
        m_height = boundHeight;
        float life = data.GetFloat("Life");
        // A Life of zero or less falls back to three seconds.
        m_left = life > 0f ? life : 3f;
        UISprite sprite = GetComponentInChildren<UISprite>();
        if (sprite != null)
            sprite.spriteName = data.GetString("SpriteName");
    }

    public void SetWorldPosition(Vector3 pos)
    {
        transform.position = pos + new Vector3(0f, m_height, 0f);
    }

    public void Process(float deltaTime)
    {
        // Not clamped, so the time left can go negative. Only its sign matters to IsAlived.
        m_left -= deltaTime;
    }

    public void Destroy()
    {
        Object.Destroy(gameObject);
    }
}
