// A Skill table row as the client-run battle uses it.
using System;
using DataProperty;
using Util;

namespace ServerBattle
{
    public class Skill
    {
        private Data m_data;

        public Skill(Data data) { m_data = data; }

        public float HoldTime { get { return m_data.GetFloat("HoldTime"); } }

        public string GetString(string column) { return m_data.GetString(column); }

        public int GetInt(string column) { return m_data.GetInt(column); }

        // The point dis away from the caster towards targetPos.
        public Vec2 GetSkillTargetDestination2(FieldObject caster, Vec2 targetPos, double dis)
        {
            Vec2 d = targetPos - caster.Position;
            float len = d.magnitude;
            if (len <= 0f)
                return new Vec2(caster.Position.x, caster.Position.y);
            return caster.Position + d * (float)(dis / len);
        }
    }
}
