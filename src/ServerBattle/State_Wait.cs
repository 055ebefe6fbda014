/*
 * A waiting state whose start, update and end hooks all do nothing, so the character stays idle.
 */
namespace ServerBattle
{
    public  class State_Wait : IServerFsm
    {
        public State_Wait()
            : base()
        {
        }

        protected override void Start(Util.CharacterState prevState)
        {
        }

        protected override void Update(float deltaTime)
        {
        }

        protected override void End(Util.CharacterState nextState)
        {
        }
    }
}
