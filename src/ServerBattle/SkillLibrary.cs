// The Skill rows by id, kept once read.
using System.Collections.Generic;
using DataProperty;

namespace ServerBattle
{
    /// <summary>
    /// Reads a Skill row on the first request for an id and keeps the built Skill. A missing row is
    /// cached as null, so later calls return null without reading the table again.
    /// </summary>
    public static class SkillLibrary
    {
        private static Dictionary<int, Skill> skills = new Dictionary<int, Skill>();

        public static Skill GetSkill(int id)
        {
            Skill skill;
            if (!skills.TryGetValue(id, out skill))
            {
                Data data = DataListManager.inst.GetData("Skill", id);
                skill = data == null ? null : new Skill(data);
                skills[id] = skill;
            }
            return skill;
        }
    }
}
