/*
 * Keeps one server-reported buff on the client. The constructor pairs effect codes with effect
 * types from its table row, then copies the packet into a BuffPacket whose remaining time Process
 * counts down. UpdatePacket refreshes that copy from later packets. SetVisible spawns the owner's
 * effects whose type is "2", and Destroy removes them again. Process returns true once the time
 * has run out or the owner is missing or dead.
 */
using UnityEngine;
using Message.Server.Game.Protocol.ZC;
using DataProperty;
using System.Collections.Generic;

public class Buff
{
	private BuffPacket m_packet = null;
	private Data m_data = null;
	Dictionary<string, string> effectDic = new Dictionary<string, string>();
	List<Effect> effectList = new List<Effect>();
	public Buff(PKS_ZC_BUFF packet, Data data)
	{
		m_data = data;

		string currBuffEffCode = string.Empty;
		// Each EffType is keyed by the last EffID seen before it, so the properties must come in
		// that order. A code met twice makes Add throw.
		m_data.Foreach( (prop) => {
			if( prop.Key.Contains("EffID") ){
				currBuffEffCode = prop.Value.ToString();
			}else if( prop.Key.Contains("EffType") ){
				effectDic.Add(currBuffEffCode, prop.Value.ToString());
			}
		});

		// BindPacket reads m_data, so the assignment above must run first.
		BindPacket(packet);

	}

	public BuffPacket Packet
	{
		get { return m_packet; }
	}

	public Data Info
	{
		get { return m_data; }
	}

	public void BindPacket(PKS_ZC_BUFF packet)
	{
		m_packet = new BuffPacket();

		m_packet.InstanceID		= packet.buff_instanceid;
		m_packet.OwnerID		= packet.owner_instance_id;
		m_packet.ID				= packet.id;
		m_packet.Level			= packet.level;
		m_packet.CasterID		= packet.caster_instance_id;
		m_packet.LifeTime		= packet.remnanttime;
		m_packet.IsNotMove		= m_data.GetInt("IsNotMove") == 1;

		// TotalActiveTime is the larger of the packet's remaining time and the row's duration: 3.5
		// left against a DurationTime of 5 gives 5.
		float db_remnanttime = m_data.GetFloat("DurationTime");

		if(packet.remnanttime > db_remnanttime)
		{
			m_packet.TotalActiveTime = packet.remnanttime;
		}
		else
		{
			m_packet.TotalActiveTime = db_remnanttime;
		}

	}

	/// <summary>
	/// Writes into the BuffPacket that BindPacket made and leaves IsNotMove as it was first set, so
	/// BindPacket must have run before this.
	/// </summary>
	public void UpdatePacket(PKS_ZC_BUFF packet)
	{
		m_packet.InstanceID		= packet.buff_instanceid;
		m_packet.OwnerID		= packet.owner_instance_id;
		m_packet.ID				= packet.id;
		m_packet.Level			= packet.level;
		m_packet.CasterID		= packet.caster_instance_id;
		m_packet.LifeTime		= packet.remnanttime;


		float db_remnanttime = m_data.GetFloat("DurationTime");

		if(packet.remnanttime > db_remnanttime)
		{
			m_packet.TotalActiveTime = packet.remnanttime;
		}
		else
		{
			m_packet.TotalActiveTime = db_remnanttime;
		}

	}

	Actor tempActor;

	public void SetVisible(Actor owner, bool isVisible)
	{
		tempActor = owner;

		if(isVisible)
		{
			// A second visible call finds effects already spawned and adds none.
			if(effectList.Count > 0)
				return;

			foreach(var effect in effectDic)
			{
				var effType = effect.Value;

				switch( effType )
				{
					case "2": effectList.Add(EFF.Effect2(owner, effect.Key, 0f, false, false));
							  break;
				}
			}
		}
		else
		{
			Destroy();
		}
	}


	public void Destroy()
	{
		effectList.ForEach(eff =>{
			EFF.DestroyEffect(eff);
		});
		effectList.Clear();
	}

	public bool Process(float deltaTime)
	{
		bool ret = false;

		// LifeTime falls in place on the shared BuffPacket, so Packet readers see it shrink. With
		// 0.05 left and a delta of 0.1 it becomes -0.05 and this call still returns false; the
		// next call returns true.
		if( Packet.LifeTime > 0 )
		{
			if( IsInterrupt() )
			{
				ret = true;
			}
			else
			{
				Packet.LifeTime -= deltaTime;
			}
		}
		else
		{
			ret = true;
		}

		return ret;
	}

	private bool IsInterrupt()
	{
		bool ret = false;
		// The owner is looked up by ID on every call, so an owner the manager no longer returns
		// ends the buff.
		Actor owner = CharacterManager.inst.GetActor( m_packet.OwnerID );
		if( owner == null || owner.IsDead ) { ret = true; }

		return ret;
	}


}

public class BuffPacket
{
	public bool IsNotAttack = false;
	public bool IsNotMove = false;
	public bool IsNotSkill = false;
	public float TotalActiveTime = 0.0f;
	public float LifeTime = 0.0f;
	public int ID = 0;
	public int OwnerID = 0;
	public int CasterID = 0;
	public uint InstanceID = 0;
	public int Level = 0;

	public BuffPacket()
	{
		IsNotAttack = false;
		IsNotMove = false;
		IsNotSkill = false;
		TotalActiveTime = 0.0f;
		ID = 0;
		OwnerID = 0;
		InstanceID = 0;
		Level = 0;
		CasterID = 0;
		LifeTime = 0.0f;
	}
}
