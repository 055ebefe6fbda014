// One state of an Actor's state machine.
using Util;

/// <summary>
/// Subclasses override Start, Update and End, while callers use OnStart, OnUpdate and OnEnd, which
/// keep ElapsedTime up to date around them.
/// </summary>
public abstract class IFsm
{
    public Actor actor;
    public CharacterState state;
    private float m_elapsed;

    public float ElapsedTime { get { return m_elapsed; } }

    public void OnStart(CharacterState prevState)
    {
        // The timer is reset on each entry, so ElapsedTime counts from the latest OnStart.
        m_elapsed = 0f;
        Start(prevState);
    }

    public void OnUpdate(float deltaTime)
    {
        // The time is added before Update runs, so Update already sees this frame's delta in
        // ElapsedTime.
        m_elapsed += deltaTime;
        Update(deltaTime);
    }

    public void OnEnd(CharacterState nextState)
    {
        End(nextState);
    }

    protected virtual void Start(CharacterState prevState) { }

    protected virtual void Update(float deltaTime) { }

    protected virtual void End(CharacterState nextState) { }
}
