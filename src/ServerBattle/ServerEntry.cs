// The client-run battle of a dungeon. Here it
// keeps the zone and its field objects while it runs and hands every request on to the server.
using System.Collections.Generic;
using DataProperty;

namespace ServerBattle
{
    /// <summary>
    /// A single shared instance holds the zone and one FieldObject per actor id. Start sets the
    /// zone and enables Update, which ticks every field object, and Release drops them all and
    /// stops ticking. BattleClient reports every packet id as one to send to the server, and its
    /// Read does nothing.
    /// </summary>
    public class ServerEntry
    {
        public class BattleClient
        {
            public bool NeedSendServer(uint id)
            {
                return true;
            }

            public void Read(uint id, object pks)
            {
            }
        }

        public static readonly ServerEntry inst = new ServerEntry();

        private Dictionary<int, FieldObject> objects = new Dictionary<int, FieldObject>();

        public bool IsStart { get; private set; }

        public Data Zone { get; private set; }

        public BattleClient Client = new BattleClient();

        public void Start(Data zone)
        {
            Zone = zone;
            IsStart = true;
        }

        public void AddActor(Actor actor)
        {
            // A second actor with the same id replaces the earlier field object.
            if (actor != null)
                objects[actor.Info.id] = new FieldObject(actor);
        }

        public FieldObject GetFieldObject(int uid)
        {
            FieldObject obj;
            // An unknown uid leaves obj null, so null is returned.
            objects.TryGetValue(uid, out obj);
            return obj;
        }

        public void Update(float deltaTime)
        {
            // Before Start or after Release nothing is ticked, even if actors were added.
            if (!IsStart)
                return;
            foreach (FieldObject obj in objects.Values)
                obj.Update(deltaTime);
        }

        public void Release()
        {
            objects.Clear();
            Zone = null;
            IsStart = false;
        }
    }
}
