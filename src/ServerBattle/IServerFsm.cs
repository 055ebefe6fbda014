// One state of a field object in the client-run battle.
namespace ServerBattle
{
    /// <summary>
    /// FieldObject calls the public OnStart, OnUpdate and OnEnd, which forward to the protected
    /// virtual Start, Update and End that subclasses override. All three do nothing by default. The
    /// character and state fields are filled in when FieldObject registers the state.
    /// </summary>
    public abstract class IServerFsm
    {
        public FieldObject character;
        public Util.CharacterState state;

        public void OnStart(Util.CharacterState prevState) { Start(prevState); }

        public void OnUpdate(float deltaTime) { Update(deltaTime); }

        public void OnEnd(Util.CharacterState nextState) { End(nextState); }

        protected virtual void Start(Util.CharacterState prevState) { }

        protected virtual void Update(float deltaTime) { }

        protected virtual void End(Util.CharacterState nextState) { }
    }
}
