/*
 * Client-side team model built from server messages. The constructors and Update overloads rebuild
 * memberList from a member list, flagging the member whose uid equals captainUid as captain.
 * AddSelf can insert the local player at the front of the list from PLAYER data. The remaining
 * members answer membership questions relative to the local player.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class Team
{
    public int teamID;
    public int captainUid;
    /// <summary>
    /// Stays -1 until a server message sets it.
    /// </summary>
    public int teamType = -1;
    public List<TeamMember> memberList = new List<TeamMember>();

    public Team()
    {
    }

    public Team(PKS_ZC_CREATE_TEAM msg)
    {
        teamID = msg.teamID;
        teamType = msg.teamType;
        captainUid = msg.captainUid;
        memberList.Clear();

        // In single-team mode the local player is added first. memberList is still empty and
        // captainUid is already set, so the captain flag for the player is computed correctly.
        // Update(PKS_ZC_CREATE_TEAM) does not do this.
        if (TeamManager.isSingleTeam)
        {
            AddSelf();
        }

        foreach (PKS_ZC_TEAM_MEMBER zCMsg in msg.memberList)
        {
            bool isCaptain = false;
            if (zCMsg.uid == msg.captainUid)
            {
                isCaptain = true;
            }
            TeamMember member = new TeamMember(zCMsg, isCaptain);
            memberList.Add(member);
        }
    }

    public Team(PKS_ZC_TEAM_INFO msg)
    {
        Update(msg);
    }

    public bool IsFull
    {
        get 
        {
            // Three members fill a team. The local player's own team counts one extra slot once
            // the player is in it, so the player plus 3 others, 4 in all, is full.
            int len = 3;
            if (this == TeamManager.myTeam && IsContainsMember(PLAYER.CurrentActorInfo.uid))
            {
                len = 4;
            }
            return memberList.Count == len;
        }
    }

    public bool NoOtherMember
    {
        get
        {
            // Counts members other than the local player. The result is true for an empty list or
            // one holding only the player.
            int cnt = 0;
            foreach (TeamMember member in memberList)
            {
                if (member.uid != PLAYER.CurrentActorInfo.uid)
                {
                    cnt++;
                }
            }
            return cnt == 0;
        }
    }

    public void Update(PKS_ZC_TEAM_INFO msg)
    {
        teamID = msg.teamID;
        teamType = msg.teamType;
        captainUid = msg.captainUid;
        // Replaces the whole member list. A self entry inserted by AddSelf is dropped unless the
        // message includes it.
        memberList.Clear();

        foreach (PKS_ZC_TEAM_MEMBER zCMsg in msg.memberList)
        {
            bool isCaptain = false;
            if (zCMsg.uid == msg.captainUid)
            {
                isCaptain = true;
            }
            TeamMember member = new TeamMember(zCMsg, isCaptain);
            memberList.Add(member);
        }
    }

    public void Update(PKS_ZC_CREATE_TEAM msg)
    {
        teamID = msg.teamID;
        teamType = msg.teamType;
        captainUid = msg.captainUid;
        memberList.Clear();

        foreach (PKS_ZC_TEAM_MEMBER zCMsg in msg.memberList)
        {
            bool isCaptain = false;
            if (zCMsg.uid == msg.captainUid)
            {
                isCaptain = true;
            }
            TeamMember member = new TeamMember(zCMsg, isCaptain);
            memberList.Add(member);
        }
    }

    public void AddSelf()
    {
        // Returns early if the player is already listed, so repeated calls never add a duplicate.
        if (IsContainsMember(PLAYER.CurrentActorInfo.uid))
        {
            return;
        }
        // Marks the team manager as published whenever the player is actually added.
        TeamManager.IsPublished = true;
        PKS_ZC_TEAM_MEMBER msg = new PKS_ZC_TEAM_MEMBER();
        msg.uid = PLAYER.CurrentActorInfo.uid;
        msg.charName = PLAYER.CurrentActorInfo.name;
        msg.hp = PLAYER.CurrentActorInfo.hp;
        msg.maxHp = PLAYER.CurrentActorInfo.nature[NatureType.PRO_MAX_HP];
        msg.isOnline = true;
        msg.job = PLAYER.CurrentActorInfo.jobID;
        msg.level = PLAYER.CurrentActorInfo.level;

        bool isCaptain = false;
        if (msg.uid == captainUid)
        {
            isCaptain = true;
        }

        TeamMember member = new TeamMember(msg, isCaptain);

        // Builds a new list with the player first, followed by the existing members in order.
        List<TeamMember> memberList1 = new List<TeamMember>();
        memberList1.Add(member);
        foreach (TeamMember m in memberList)
        {
            memberList1.Add(m);
        }
        memberList = memberList1;
    }

    public string GetMemberName(int uid)
    {
        foreach (TeamMember member in memberList)
        {
            if (member.uid == uid)
            {
                return member.name;
            }
        }
        // Unknown uids get a fixed fallback string rather than null.
        return "您";
    }

    /// <summary>
    /// Counts members other than the current character. An empty list gives 0.
    /// </summary>
    public int GetMemberCnt()
    {
        int cnt = 0;
        foreach (TeamMember member in memberList)
        {
            if(member.uid == PLAYER.current_character_uid)
            {
                continue;
            }
            cnt++;
        }
        return cnt;
    }
    public bool IsContainsMember(int uid)
    {
        foreach (TeamMember member in memberList)
        {
            if(member.uid == uid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first member who is not the current character, or null when there is none.
    /// </summary>
    public TeamMember WeddingGetOtherTeamMember()
    {
        foreach (TeamMember member in memberList)
        {
            if (member.uid == PLAYER.current_character_uid)
            {
                continue;
            }
            return member;
        }
        return null;
    }
}
