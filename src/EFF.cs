/*
 * Creates, tracks and removes visual effects and floating damage numbers for actors. Effects built
 * from an "Effect" data row by name read a prefab path, source and destination targets, offsets,
 * scale, life and flags, and are placed relative to the actor or its target. Some effects go into
 * a list that Process ticks every frame, dropping dead ones. Most actor-bound ones are also filed
 * under their actor in a dictionary, so InterruptEffectFromActor and DestroyEffectToActor can find
 * and destroy them. Damage and BossDamage spawn UI number popups over the target, play hit
 * feedback and then start the hit effect through Effect2. TerminateScene empties both collections.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataProperty;

/// <summary>
/// The effects list holds what ProcessParticle ticks. Only PlayEffect, Effect2 and ScreenEffect add
/// to it. Objects made by Effect3, Effect4, Effect5 and Effect35 are never ticked and rely on their
/// GameObject.Destroy timers.
/// </summary>
public static class EFF
{
	//particle
	static List<Effect> effects = new List<Effect>();
	/// <summary>
	/// Maps an actor to the effects created for it. Entries for destroyed effects compare equal to
	/// null under Unity's overloaded ==, so each helper prunes them with RemoveAll before use.
	/// Actor keys are only dropped by TerminateScene.
	/// </summary>
	static Dictionary<Actor, List<Effect>> actorEffDic = new Dictionary<Actor, List<Effect>>(); 
	
	/// <summary>
	/// Waits until the skill's longest configured effect delay has passed, then destroys the
	/// actor's effects that allow breaking by the given interrupt type. Nothing happens when the
	/// actor has no current skill (skill_id 0).
	/// </summary>
	public static void InterruptEffectFromActor(Actor actor, int interruptType)
	{
		if(actor.skill_id != 0)
		{
			// Up to three effect rows belong to a skill, keyed skill_id*10+1..3; for skill_id 12
			// these are "121", "122" and "123". A missing row contributes a delay of -1, so it
			// never wins the Max below.
			DataProperty.Data effect1 = DataListManager.inst.GetData("Effect", (actor.skill_id*10+1).ToString());
			DataProperty.Data effect2 = DataListManager.inst.GetData("Effect", (actor.skill_id*10+2).ToString());
			DataProperty.Data effect3 = DataListManager.inst.GetData("Effect", (actor.skill_id*10+3).ToString());
            
			float[] delays = new float[]{effect1!=null ? effect1.GetFloat("Delay") : -1 , effect2!=null ? effect2.GetFloat("Delay") : -1 , effect3!=null ? effect3.GetFloat("Delay") : -1};
			
            float delay = Mathf.Max(delays);
			// Remaining wait is the longest delay minus the time since the skill started, padded
			// by two frames and clamped to at most that delay. Example: delays {0.3, -1, 0.5},
			// skill started 0.2 s ago, deltaTime 0.016 gives t = 0.5 - 0.2 + 0.032 = 0.332.
			float t = delay - (Time.time - actor.startSkillTime);
			t += Time.deltaTime * 2;
			t = Mathf.Clamp(t, 0, delay);
            
			// The lambda is handed to actor.StartInterruptEffect together with t. When it runs, it
			// prunes destroyed entries and breaks matching effects. interruptType 0 asks
			// CanBreakByKnockFly, 1 asks CanBreakByGiddy, and any other value breaks nothing.
			actor.StartInterruptEffect(t, ()=>{
                if(actorEffDic.ContainsKey(actor))
                {
                    actorEffDic[actor].RemoveAll(e => e == null);
                    foreach(Effect effect in actorEffDic[actor])
                    {
                        bool result = false;

                        switch(interruptType)
                        {
                            case 0:
                                result = effect.CanBreakByKnockFly();
                                break;

                            case 1:
                                result = effect.CanBreakByGiddy();
                                break;
                        }

                        if( result )
                        {
                            effect.Destroy();
                        }
                    }
                }
				return true;
			});
		}
	}

    /// <summary>
    /// The func chooses at most one effect from the actor's pruned list; that effect is destroyed
    /// if one is returned. It is not taken out of the list here, so later pruning drops it once
    /// Unity reports it as destroyed. Actors with no entry are ignored.
    /// </summary>
    static void DestroyEffectToActor(Actor actor, Func<List<Effect>, Effect> func)
    {
        if(actorEffDic.ContainsKey(actor))
        {
            actorEffDic[actor].RemoveAll(e => e == null);
            Effect effect = func(actorEffDic[actor]);

            if( effect != null )
            {
                effect.Destroy();
            }
        }
    }

    /// <summary>
    /// Prunes destroyed entries, then appends. The first effect for an actor creates its list. The
    /// same effect can be added twice, because no duplicate check is made.
    /// </summary>
    static void AddEffectToActor(Actor actor, Effect effect)
    {
        if(actorEffDic.ContainsKey(actor))
        {
            actorEffDic[actor].RemoveAll(e => e == null);
            actorEffDic[actor].Add(effect);
        }
        else
        {
            List<Effect> effects = new List<Effect>();
            effects.Add(effect);

            actorEffDic.Add(actor, effects);
        }
    }

    /// <summary>
    /// Removes only the first occurrence from that actor's list. An unknown actor is a no-op.
    /// </summary>
    static void RemoveEffectFromActor(Actor actor, Effect effect)
    {
        if(actorEffDic.ContainsKey(actor))
        {
            actorEffDic[actor].Remove(effect);
        }
    }

    /// <summary>
    /// Scans every actor's list and removes one occurrence from each list that holds the effect.
    /// Only list contents change, not the dictionary itself, so editing inside the foreach is
    /// allowed.
    /// </summary>
    static void RemoveEffectFromDic(Effect effect)
    {
        foreach( KeyValuePair<Actor, List<Effect>> pair in actorEffDic)
        {
            if(pair.Value.Contains(effect))
            {
                pair.Value.Remove(effect);
            }
        }
    }
	
	public static void InitScene()
	{
	}
	
	/// <summary>
	/// Clears the bookkeeping only; the effect objects themselves are not stopped or destroyed
	/// here.
	/// </summary>
	public static void TerminateScene()
	{
		effects.Clear();
        actorEffDic.Clear();
	}
	
	public static void Process(float deltaTime)
	{
		ProcessParticle(deltaTime);
	}
	
	/// <summary>
	/// Index i advances only when the current effect is still alive, because RemoveAt shifts the
	/// next effect into slot i. A dead effect is unlisted from both collections before Destroy is
	/// called on it.
	/// </summary>
	static void ProcessParticle(float deltaTime)
	{
		for(int i=0; i<effects.Count; )
		{
			effects[i].Process(deltaTime);
			
			if(!effects[i].IsAlived)
			{
                Effect destroyEffect = effects[i];

				effects.RemoveAt(i);

				RemoveEffectFromDic(destroyEffect);
                destroyEffect.Destroy();
			}
			else
				i++;
		}
	}
	
	#region Effect
	/// <summary>
	/// The PlayEffect overloads create an effect object, play it and add it to the ticked list, but
	/// do not file it under any actor. A duration of 0 leaves the Effect's own lifetime untouched.
	/// A null result means an empty path.
	/// </summary>
	public static Effect PlayEffect(string effectPath, Vector3 position, float duration = 0)
	{
		Effect effect = CreateEffectObject(effectPath, position);
		
		if(effect != null)
		{
			effect.Play();
			
			if(duration != 0)
				effect.SetLifeTime(duration);
			
			effects.Add(effect);
		}
		
		return effect;
	}
    public static Effect PlayEffect(string effectPath, Vector3 position, Quaternion rotation, float duration = 0)
    {
        Effect effect = CreateEffectObject(effectPath, position, rotation);

        if(effect != null)
        {
            effect.Play();

            if(duration != 0)
                effect.SetLifeTime(duration);

            effects.Add(effect);
        }

        return effect;
    }

    /// <summary>
    /// This overload never calls SetLifeTime, so the effect keeps whatever lifetime the Effect
    /// component starts with.
    /// </summary>
    public static Effect PlayEffect(string effectPath, Transform parent)
    {
        Effect effect = CreateEffectObject(effectPath, parent);
		
		if(effect != null)
		{
			effect.Play();
			
			effects.Add(effect);
		}
		
		return effect;
    }

    public static Effect PlayEffect(string effectPath, Transform parent, float duration)
    {
        Effect effect = CreateEffectObject(effectPath, parent);

        if(effect != null)
        {
            effect.Play();

            if(duration != 0)
                effect.SetLifeTime(duration);

            effects.Add(effect);
        }

        return effect;
    }

    /// <summary>
    /// The scale is applied to local Z only, through the scaled CreateEffectObject overload.
    /// </summary>
    public static Effect PlayEffect(string effectPath, Transform parent, float duration, float scale)
    {
        Effect effect = CreateEffectObject(effectPath, parent, scale);

        if(effect != null)
        {
            effect.Play();

            if(duration != 0)
                effect.SetLifeTime(duration);

            effects.Add(effect);
        }

        return effect;
    }
	
	/// <summary>
	/// The position is set in world space, and the rotation is left as the prefab's.
	/// </summary>
	public static Effect CreateEffectObject(string effectPath, Vector3 position)
	{
		Effect effect = CreateEffectObject(effectPath);
		
		if(effect != null)
		{
			effect.transform.position = position;
		}
		
		return effect;
	}
	
    public static Effect CreateEffectObject(string effectPath, Vector3 position, Quaternion rotation)
    {
        Effect effect = CreateEffectObject(effectPath);

        if(effect != null)
        {
            effect.transform.position = position;
            effect.transform.rotation = rotation;
        }

        return effect;
    }

    /// <summary>
    /// Parents the effect, then resets its local transform so it sits at the parent's origin with
    /// the parent's orientation and unit local scale.
    /// </summary>
    public static Effect CreateEffectObject(string effectPath, Transform parent)
    {
        Effect effect = CreateEffectObject(effectPath);
		
        if(effect != null)
        {
            effect.transform.parent = parent;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localRotation = Quaternion.identity;
			effect.transform.localScale = Vector3.one;
        }
		
        return effect;
    }
    /// <summary>
    /// 创建动态挂接特效
    /// </summary>
    /// <param name="effectPath"></param>
    /// <param name="parent"></param>
    /// <param name="scale"></param>
    /// <returns></returns>
    public static Effect CreateEffectObject(string effectPath, Transform parent, float scale)
    {
        Effect effect = CreateEffectObject(effectPath);
        // Only depth is stretched: scale 2 gives local scale (1, 1, 2).
        Vector3 scaleZ = new Vector3(1,1,scale);
        if (effect != null) 
        {
            effect.transform.parent = parent;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localRotation = Quaternion.identity;
            effect.transform.localScale = scaleZ;
        }

        return effect;
    }

    /// <summary>
    /// Loads the prefab under "Effect/" through OBJ.CreateObject and attaches a fresh Effect
    /// component. An empty path returns null. The result is not registered anywhere; callers decide
    /// that.
    /// </summary>
    public static Effect CreateEffectObject(string effectPath)
    {
		if(effectPath.Length > 0 && effectPath != string.Empty)
        {
            string path = "Effect/"+effectPath;
            GameObject o = OBJ.CreateObject(path,null,false);
            return o.AddComponent<Effect>();
        }

        return null;
	}
    #region EFF.DestroyEffect()
    /// <summary>
    /// Acts only on effects held in the ticked list. It destroys the first match, removes it from
    /// the list and from every actor's list, then stops scanning. Effects outside the list are left
    /// alone.
    /// </summary>
    public static void DestroyEffect(Effect effect)
	{
        for (int i=0; i<effects.Count; ++i) 
        {
			if(effects[i] == effect)
			{
				effects[i].Destroy();
				effects.Remove(effects[i]);
				RemoveEffectFromDic(effect);
				break;	
			}
		}
	}
    #endregion
	/// <summary>
	/// The reverse of DestroyEffect: it returns early for effects in the ticked list and only ends
	/// effects outside it. It unparents the object, calls Stop(true) and then Destroy. Null is
	/// ignored.
	/// </summary>
	public static void EndEffect(Effect effect)
	{
		if(effect == null)
        {
			return;
		}

        for(int i=0; i<effects.Count; ++i)
		{
			if(effects[i] == effect)
			{
				return; 
			}
		}
        effect.gameObject.transform.parent = null;
		effect.Stop(true);
		effect.Destroy();
	}
	#endregion
	
	
	/// <summary>
	/// The damage pair carries the amount in Key and a display type in Value: 1, 2 and 3 pick popup
	/// prefabs, and 4 shows "Miss". A zero amount returns early unless the type is 4. Popups appear
	/// only when the local player's actor or that player's pet is the attacker or the target.
	/// </summary>
	public static void Damage(Actor attacker, Actor target, KeyValuePair<int, int> damage, string hit_effect, bool hit_by_buff = false)
	{
        if(attacker == null || target==null)
            return;
		// A target with no gauge bar gets its title made visible first, before the dead check. The
		// popup placement below reads m_gaugeBar's local y.
		if(target.m_gaugeBar == null)
        {
			target.SetVisibleTitle(true);
		}
		
        // 自分が死亡している場合は何もしない。
		if( target.IsDead ==true)
        {
			return;
		}
        int val = 9999;
        int type = 1;
        KeyValuePair<int, int> tmpDamage = damage;
        val = tmpDamage.Key;
         type = tmpDamage.Value;
        #region 傷・ミス表示
        if (val == 0 && type != 4)
        {
            // 数値がゼロの場合は何もしない
            return;
        }
        
        // The attacker-side checks recur below: the local player's own actor or pet picks the
        // player prefab (Damage_Pc, or DamageCRT for type 2), and anything else picks Damage_Mon.
        if (attacker.IsMyActor == true || target.IsMyActor == true
            || (attacker.Info.isPet == true && attacker.Info.owner_instance_id == PLAYER.CurrentActorInfo.id)
            || (target.Info.isPet == true && target.Info.owner_instance_id == PLAYER.CurrentActorInfo.id)
            ) {
            //UI effect damage
            
            GameObject damage_effect = null;
            if (type == 1)
            {
                if (attacker.IsMyActor == true || (attacker.Info.isPet == true && attacker.Info.owner_instance_id == PLAYER.CurrentActorInfo.id))
                {
                    damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Pc", typeof(GameObject)) as GameObject);
                }
                else
                {
                    damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Mon", typeof(GameObject)) as GameObject);
                }
            }
            else if (type == 2)
            {
                if (attacker.IsMyActor == true || (attacker.Info.isPet == true && attacker.Info.owner_instance_id == PLAYER.CurrentActorInfo.id))
                {
                    damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/DamageCRT", typeof(GameObject)) as GameObject);
                }
                else
                {
                    damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Mon", typeof(GameObject)) as GameObject);
                }
                // Type 2 popups are enlarged by 5 percent and type 4 popups are shrunk by 5
                // percent relative to the prefab's scale.
                damage_effect.transform.localScale *= 1.05f;
            }
            else if (type == 3)
            {
                damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Heal", typeof(GameObject)) as GameObject);
            }
            else if (type == 4)
            {
                // CRT
                damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/DamageCRT", typeof(GameObject)) as GameObject);
                damage_effect.transform.localScale *= 0.95f;
            }
			
            // Maps a point 0.2 units above the target's root from the game camera's viewport into
            // the UI camera's world space. z is set to 0 so the popup lies on the UI plane.
            Vector3 tmp_vec = target.transform.position + Vector3.up * 0.2f;
            Vector3 damage_effect_vec = Singleton<ZooGameCamera>.inst.mainCamera.WorldToViewportPoint(tmp_vec);
            damage_effect_vec = UICamera.currentCamera.ViewportToWorldPoint(damage_effect_vec);
            damage_effect_vec.z = 0f;
            damage_effect.transform.position = damage_effect_vec;
			
            // These are the int overloads, whose upper bound is exclusive, so x jitter is -10..9
            // and y jitter is 5..14 UI units.
            float rand_x = UnityEngine.Random.Range(-10, 10);
            float rand_y = UnityEngine.Random.Range(5, 15);

            target.BindPosition(false);
            Vector3 vec = damage_effect.transform.localPosition;
            vec.z = 0;
            damage_effect.transform.localPosition = vec;
            // X keeps the projected position plus jitter, while Y is replaced by the gauge bar's
            // local y plus jitter. Example: gauge bar y 120 and rand_y 7 give y 127.
            damage_effect.transform.localPosition = new Vector3(damage_effect.transform.localPosition.x + rand_x, target.m_gaugeBar.transform.localPosition.y+rand_y, damage_effect.transform.localPosition.z);
            if (type == 4)
            {
                damage_effect.GetComponentInChildren<UILabel>().text = "Miss";
            }
            else
            {
            damage_effect.GetComponentInChildren<UILabel>().text = val.ToString();
            }
            // The popup destroys itself after one second whatever its type.
            GameObject.Destroy(damage_effect, 1.0f);
			
        }
        #endregion

        #region キャラ(自分)のダメージ、味方の音
        // Hit sound volume depends on who attacks: the own actor 0.8, a boss monster 1.0, another
        // monster 0.6, anyone else 0.5.
        float vol = 0;
        if (attacker.IsMyActor == true)
        {   //自分
            vol =0.8f;
        }
        else if (attacker.Info.IsMonster == true)
        {
            if (attacker.Info.isBoss == true)
            {
                vol =1.0f;
            }
            else
            {
                vol = 0.6f;
            }
            
        }
        else
        { //人間
            vol =0.5f;
        }

        // Types 1 and 2 play the attacker's hit sound only when it is not playing a skill and the
        // hit is not from a buff. They start the hit glow unless the target is masked. Types 3 and
        // 4 get neither.
        if (type == 1)
        { //痛がるやつ
            if (attacker.m_is_playingskill == 0 && hit_by_buff == false)
            {
                string atkSoundPath = "Sound/Battle/hit/"+attacker.Info.atksound;
                if(atkSoundPath != null) SOUND.PlaySound(atkSoundPath, false, null, vol);
            }

            if (target.IsMask == false)
                target.sm.StartHitGlow();
        }
        else if (type == 2)
        { //クリティカルダメージ
            if (attacker.m_is_playingskill == 0 && hit_by_buff == false)
            {
                string atkSoundPath = "Sound/Battle/hit/"+attacker.Info.atksound;
                if(attacker.Info.atksound != string.Empty) SOUND.PlaySound(atkSoundPath, false, null, vol);
            }
            
            if (target.IsMask == false)
                target.sm.StartHitGlow();
        }
        #endregion
        
		// The hit effect is played on the target, so any actor-bound parts are filed under the
		// target.
		if(hit_effect != string.Empty && hit_effect != "None") 
        {
            Effect2(target, hit_effect);
        }
    }

	/// <summary>
	/// Resolves a data target keyword to a transform: "this" is the actor, "target" is its current
	/// target, and any other or empty keyword gives null. cTarget reports the actor that was used,
	/// or null when none was.
	/// </summary>
	private static Transform Effect2GetTransform(Actor actor, string target, string dummyName, out Actor cTarget)
	{
		cTarget = null;
		if(string.IsNullOrEmpty(target))
		{
			return null;
		}

		// detect type
		if(target == "this")
		{
            // Mounted actors (mountId not 0) use prefixed dummies: "Dummy_Hand" becomes
            // "Qc_Dummy_Hand". "Dummy_Hit" and an empty name keep their original form.
            if(actor.Info.mountId!=0 && dummyName != "Dummy_Hit" && dummyName != string.Empty)
            {
                dummyName = "Qc_" + dummyName;
            }
            cTarget = actor;
			if(string.IsNullOrEmpty(dummyName))
				return actor.transform;
			return actor.GetDummyByName(dummyName);
		}
		else if(target == "target")
		{
			// In the scene named "testScene", the editor-assigned target is used instead of the
			// live TargetActor.
			if(Application.loadedLevelName == "testScene")
				cTarget = actor.target_inEditor;
			else
			{
				cTarget = actor.TargetActor;
			}
			
			if(cTarget != null)
			{
				if(string.IsNullOrEmpty(dummyName))
					return cTarget.transform;
				return cTarget.GetDummyByName(dummyName);
			}
			
			// With no target, it falls back to the actor's "null_Bomb" dummy, and cTarget stays
			// null.
			return actor.GetDummyByName("null_Bomb");
		}
		
		return null;
	}

    /// <summary>
    /// エフェクトを再生する 
    /// </summary>
	public static Effect Effect2(Actor actor, string fxName, float leftLifeTime=0f, bool isCanHide=false, bool isPetCreate = false)
	{
        // Visibility gates come first. Under PLAYER.IsMaskAll, non-monster actors that are neither
        // mine nor owned by the current character get no effect. The same actors are also skipped
        // when unmasked, unless isPetCreate is set. PLAYER.eff_mask blocks every call.
        if(PLAYER.IsMaskAll && actor.IsMyActor==false && actor.Info.IsMonster==false && actor.Info.owner_instance_id != PLAYER.current_character_Id)
        {
            return null;
        }
        else if(actor.IsMask == false && actor.Info.IsMonster==false && actor.IsMyActor==false && actor.Info.owner_instance_id != PLAYER.current_character_Id && isPetCreate == false)
        {
            return null;
        }
        if(PLAYER.eff_mask)
        {
            return null;
        }
		DataProperty.Data data = DataListManager.inst.GetData("Effect", fxName);
        if(data == null)
        {
            return null;
        }
		// Load Resource
		UnityEngine.Object resource = null;

        // A mounted actor uses QcPrefabPath when that column is filled, and otherwise falls back
        // to PrefabPath.
        if(actor.Info.mountId!=0 && data.GetString("QcPrefabPath")!=string.Empty)
        {
            resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("QcPrefabPath"), typeof(GameObject));
        }
        else
        {
            resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("PrefabPath"), typeof(GameObject));
        }
        
        if(resource == null)
        {
            return null;
        }
		
		GameObject effect_object = GameObject.Instantiate(resource) as GameObject;
        // The object stays inactive while it is positioned and given components; it is activated
        // just before Play.
        effect_object.SetActive(false);
		// Check Source
		
		Actor TempS_Actor;
		Transform S_Transform = EFF.Effect2GetTransform(actor, data.GetString("S_Target"), data.GetString("S_Name"), out TempS_Actor);
		Vector3 S_Offset = new Vector3(data.GetFloat("S_PosX"), data.GetFloat("S_PosY"), data.GetFloat("S_PosZ"));
        Vector3 S_Offset_eulerAngles = new Vector3(data.GetFloat("S_RotX"), data.GetFloat("S_RotY"), data.GetFloat("S_RotZ"));
		// Without a source transform, the instance is scheduled for destruction after its Life and
		// nothing is returned or registered.
		if(S_Transform == null)
		{
			// 相手がいない場合は削除 
			GameObject.Destroy(effect_object, data.GetFloat("Life"));
			return null;
		}

		// Check Source OK
		// Check Dest
		Actor TempD_Actor;
		Transform D_Transform = EFF.Effect2GetTransform(actor, data.GetString("E_Target"), data.GetString("E_Name"), out TempD_Actor);
		Vector3 D_Offset = new Vector3(data.GetFloat("E_PosX"), data.GetFloat("E_PosY"), data.GetFloat("E_PosZ"));

		// Apply
		effect_object.transform.position = S_Transform.position + S_Offset;
		// World rotation is the source's Euler angles plus the row's rotation offset, added per
		// axis.
		effect_object.transform.rotation = Quaternion.Euler(S_Transform.eulerAngles + S_Offset_eulerAngles);
		
		// With Force set, a ZooTweenTransform is given the source and destination transforms with
		// their offsets, a 0.2 s duration and parentWhenFinished. Attach, in contrast, parents the
		// effect to the source at once and passes the object and Life to the source actor's
		// addMaterial.
		if(data.GetString("Force") == "true")
		{
			ZooTweenTransform zt = effect_object.AddComponent<ZooTweenTransform>();
			
			// エフェクトの向きを合わせる
			effect_object.transform.eulerAngles = S_Offset_eulerAngles + S_Transform.eulerAngles;
			zt.from = S_Transform;
			
			zt.to = D_Transform;
			
			zt.sop = S_Offset;
			zt.sor = S_Offset_eulerAngles;
			zt.eop = D_Offset;
			zt.duration = 0.2f;
			zt.parentWhenFinished = true; // 親子をくっつける
			
			zt.ResetToBeginning();
			zt.PlayForward();
		}
		else if(data.GetString("Attach") == "true")
		{
			effect_object.transform.parent = S_Transform; // くっつける
			if(TempS_Actor != null) TempS_Actor.sm.addMaterial(effect_object,data.GetFloat("Life"));
		}

		if(data.GetString("AffectParentSpeed") == "true")
        {
			// The ZooEffectSpeed component is initialised with the actor's mAnimator.
			effect_object.AddComponent<ZooEffectSpeed>().Init(actor.mAnimator);
		}
		
		// Scale
		effect_object.transform.localScale *= data.GetFloat("Scale");
		
		// Particle systems are scaled by the same Scale factor as the transform, so Scale 1.5
		// enlarges both by 1.5. When Attach has parented the object, the transform multiplication
		// acts on its local scale under the parent.
		ZALVEROUtil.ForEach<ParticleScaler>(effect_object.GetComponentsInChildren<ParticleScaler>(),
		delegate(ParticleScaler p){
			p.particleScale *= data.GetFloat("Scale");
		});
		// Check Dest OK
		
		//Add Component
		Effect effComp = effect_object.AddComponent<Effect>();
		effComp.myData = data;
		
        // A leftLifeTime of 0 means the row's Life is used; any other value overrides it.
        if(leftLifeTime == 0)
        {
			effComp.SetLifeTime(data.GetFloat("Life"));
        }
        else
        {
			effComp.SetLifeTime(leftLifeTime);
        }
        
		if(isCanHide)
		{
			effComp.SetCanHide(true);
		}
		
		effect_object.SetActive(true);
		effComp.Play();
		
		effects.Add(effComp);
		
		// Filed under the calling actor, not under the resolved source actor. It is also in the
		// ticked list, so it can end through ProcessParticle, DestroyEffect or an interrupt.
		AddEffectToActor(actor, effComp);
		
		return effComp;
	}

	/// <summary>
	/// Effect3
	/// </summary>
	/// <param name="actor"></param>
	/// <param name="fxName"></param>
	public static void Effect3(Actor actor, string fxName, float leftLifeTime=0f)
	{
		// Spawns the row's prefab on the ground at the actor's skill input point, with
		// SkillInputPosY used as the Z coordinate. The map converts that point to a view position.
		// Lifetime is only the Destroy timer, since the object is not in the ticked list. It is
		// filed under the actor so interrupts can still destroy it.
		DataProperty.Data data = DataListManager.inst.GetData("Effect", fxName);
        if(data == null)
        {
            return;
        }
		// Load Resource
		UnityEngine.Object resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("PrefabPath"), typeof(GameObject));
        if(resource == null)
        {
            return;
        }
		// Do Create
		GameObject effect = GameObject.Instantiate(resource) as GameObject;
		
		Vector3 inst_pos = new Vector3(actor.SkillInputPosX, 0 , actor.SkillInputPosY);
		effect.transform.position = Singleton<MapManager>.inst.GetViewPosition(inst_pos);
		
		// Scale
		effect.transform.localScale *= data.GetFloat("Scale");
		
		ZALVEROUtil.ForEach<ParticleScaler>(effect.GetComponentsInChildren<ParticleScaler>(),
		delegate(ParticleScaler p){
			p.particleScale *= data.GetFloat("Scale");
		});
		
        float effLife;
        if(leftLifeTime == 0)
        {
	        effLife = data.GetFloat("Life");
        }
        else
        {
            effLife = leftLifeTime;
        }

		// The Destroy timer is set before the Effect component is added, and SetLifeTime is never
		// called on it.
		GameObject.Destroy(effect, effLife);

		//Add Component
		
		Effect compEffect = effect.AddComponent<Effect>();
		compEffect.myData = data;
		compEffect.Play();
		
		AddEffectToActor(actor, compEffect);
	}

	/// <summary>
	/// Effect3 for 薬剤師バルクアップスキル
	/// </summary>
	/// <param name="x">エフェクトを発生させるX座標</param>
	/// <param name="z">エフェクトを発生させるZ座標</param>
	/// <param name="fxName">エフェクトのネーム</param>
	/// <param name="leftLifeTime">leftLifeTime</param>
	public static void Effect35(float x, float z, string fxName, float leftLifeTime=0f)
	{
		// Like Effect3, but at explicit x and z. No Effect component is added and nothing is
		// registered, so only the Destroy timer removes the object.
		Vector3 point = new Vector3(x, 0f, z);
		DataProperty.Data data = DataListManager.inst.GetData("Effect", fxName);
        if(data == null)
        {
            return;
        }
		// Load Resource
		UnityEngine.Object resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("PrefabPath"), typeof(GameObject));
        if(resource == null)
        {
            return;
        }
		// Do Create
		GameObject effect = GameObject.Instantiate(resource) as GameObject;
		
		Vector3 inst_pos = new Vector3(point.x, 0f , point.z);
		effect.transform.position = Singleton<MapManager>.inst.GetViewPosition(inst_pos);
		
		// Scale
		effect.transform.localScale *= data.GetFloat("Scale");
		
		ZALVEROUtil.ForEach<ParticleScaler>(effect.GetComponentsInChildren<ParticleScaler>(),
		delegate(ParticleScaler p){
			p.particleScale *= data.GetFloat("Scale");
		});
		
        float effLife;
        if(leftLifeTime == 0)
        {
	        effLife = data.GetFloat("Life");
        }
        else
        {
            effLife = leftLifeTime;
        }

		GameObject.Destroy(effect, effLife);
	}

	public static void Effect4(Actor actor, string fxName, float leftLifeTime=0f)
	{
		// Places an effect like Effect2's source handling. When the row has a PreID, it instead
		// continues from a previous effect's object and replaces it. Not ticked; it is filed under
		// the actor and timed by GameObject.Destroy.
		DataProperty.Data data = DataListManager.inst.GetData("Effect", fxName);
		if(data == null)
		{
			return;
		}
		// Load Resource
		UnityEngine.Object resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("PrefabPath"), typeof(GameObject));
		if(resource == null)
		{
			return;
		}
		
		// Do Create
		GameObject effect = GameObject.Instantiate(resource) as GameObject;
		
		// Position
		
		// S ( SRC )
		Actor TempS_Actor;
		Transform S_Transform = EFF.Effect2GetTransform(actor, data.GetString("S_Target"), data.GetString("S_Name"), out TempS_Actor);
		Vector3 S_Offset = new Vector3(data.GetFloat("S_PosX"), data.GetFloat("S_PosY"), data.GetFloat("S_PosZ"));
        Vector3 S_Offset_eulerAngles = new Vector3(data.GetFloat("S_RotX"), data.GetFloat("S_RotY"), data.GetFloat("S_RotZ"));

        if(S_Transform == null)
        {
            // 相手がいない場合は削除 
			GameObject.Destroy(effect, data.GetFloat("Life"));
            return;
        }
		
		// D ( DST )
		Actor TempD_Actor;
		Transform D_Transform = EFF.Effect2GetTransform(actor, data.GetString("E_Target"), data.GetString("E_Name"), out TempD_Actor);
		Vector3 D_Offset = new Vector3(data.GetFloat("E_PosX"), data.GetFloat("E_PosY"), data.GetFloat("E_PosZ"));
		
		// PreID names the previous effect row. The last segment of its PrefabPath plus Unity's
		// "(Clone)" suffix is searched by name: a path "Skill/Fire/Ball" is looked up as
		// "Ball(Clone)". The new effect starts at that object plus S_Offset. The old object is
		// destroyed, as is the actor's effect whose Name equals PreID.
		if(data.GetInt("PreID") > 0)
		{
			DataProperty.Data data2 = DataListManager.inst.GetData("Effect", data.GetString("PreID"));
			string[] _path = data2.GetString("PrefabPath").Split('/');
			string _path2 = _path[_path.Length-1];
			GameObject _result = GameObject.Find(_path2+"(Clone)");
			// GameObject.Find only sees active objects, so an inactive or already destroyed
			// previous clone also ends the chain here.
			if(_result == null)
			{
				// With no previous clone the new instance is removed and nothing is shown.
				GameObject.Destroy(effect);
				return;
			}
			
			effect.transform.position = _result.transform.position + S_Offset;
			GameObject.Destroy(_result);
			DestroyEffectToActor(actor, 
			delegate(List<Effect> ret) {
				return ret.Find(delegate(Effect eff) {
					return eff.Name == data.GetString("PreID");
				});
			});
		}
		else
		{
			effect.transform.position = S_Transform.position + S_Offset;
		}
		effect.transform.rotation = Quaternion.Euler(S_Transform.eulerAngles + S_Offset_eulerAngles);

        if(data.GetString("Force") == "true")
        {
            ZooTweenTransform zt = effect.AddComponent<ZooTweenTransform>();
			
            effect.transform.eulerAngles = S_Offset_eulerAngles + S_Transform.eulerAngles;

            // Because zt.from is the effect's own transform here, subtracting S_Offset moves the
            // effect back onto the previous clone's position. sop still passes S_Offset, as in the
            // unchained case.
            if(data.GetInt("PreID") > 0)
            {
                zt.from = effect.transform;
                zt.from.position -= S_Offset;
            }
            else
            {
                zt.from = S_Transform;
            }
            zt.to = D_Transform;
            
            zt.sop = S_Offset;
            zt.sor = S_Offset_eulerAngles;
            zt.eop = D_Offset;
            zt.duration = 0.2f;
            zt.parentWhenFinished = true; // 親子をくっつける
            
            zt.ResetToBeginning();
            zt.PlayForward();
        }
        else if(data.GetString("Attach") == "true")
        {
            effect.transform.parent = S_Transform; // くっつける
            if(TempS_Actor != null) TempS_Actor.sm.addMaterial(effect,data.GetFloat("Life"));
        }
		
		
		// Scale
		effect.transform.localScale *= data.GetFloat("Scale");

		ZALVEROUtil.ForEach<ParticleScaler>(effect.GetComponentsInChildren<ParticleScaler>(),
		delegate(ParticleScaler p){
			p.particleScale *= data.GetFloat("Scale");
		});
		
        float effLife;
        if(leftLifeTime == 0)
        {
	        effLife = data.GetFloat("Life");
        }
        else
        {
            effLife = leftLifeTime;
        }
		
		GameObject.Destroy(effect, effLife);
		
		//Add Component
		Effect compEffect = effect.AddComponent<Effect>();
		compEffect.myData = data;
		compEffect.Play();
		
		AddEffectToActor(actor, compEffect);
	}
	
	public static void Effect5(Actor actor, string fxName, float leftLifeTime=0f)
	{
		// A simpler placement: the source position plus the offset, with no rotation applied and
		// no Force tween. The object is also given to actor.AddEffect, and its component is filed
		// under the actor. Not ticked; the Destroy timer sets its life.
		DataProperty.Data data = DataListManager.inst.GetData("Effect", fxName);
		// Load Resource
		UnityEngine.Object resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("PrefabPath"), typeof(GameObject));
		// Do Create
		GameObject effect = GameObject.Instantiate(resource) as GameObject;
		
		// Position
		
		// S ( SRC )
		Actor TempS_Actor;
		Transform S_Transform = EFF.Effect2GetTransform(actor, data.GetString("S_Target"), data.GetString("S_Name"), out TempS_Actor);
		Vector3 S_Offset = new Vector3(data.GetFloat("S_PosX"), data.GetFloat("S_PosY"), data.GetFloat("S_PosZ"));
		
		effect.transform.position = S_Transform.position + S_Offset;
		
		// Scale
		effect.transform.localScale *= data.GetFloat("Scale");
		
		ZALVEROUtil.ForEach<ParticleScaler>(effect.GetComponentsInChildren<ParticleScaler>(),
		delegate(ParticleScaler p){
			p.particleScale *= data.GetFloat("Scale");
		});
		
		if(data.GetString("Attach") == "true")
		{
			effect.transform.parent = S_Transform;
			if(TempS_Actor != null) TempS_Actor.sm.addMaterial(effect,data.GetFloat("Life"));
		}
		
		float effLife;
        if(leftLifeTime == 0)
        {
	        effLife = data.GetFloat("Life");
        }
        else
        {
            effLife = leftLifeTime;
        }

		GameObject.Destroy(effect, effLife);

		actor.AddEffect(effect);
		
		//Add Component
		Effect compEffect = effect.AddComponent<Effect>();
		compEffect.myData = data;

        compEffect.Play();

        AddEffectToActor(actor, compEffect);
	}
	
	public static Effect ScreenEffect(string effName)
	{
		// Builds an effect fixed to the game camera. QcPrefabPath is preferred whenever it is
		// filled, with no mount check. It is added to the ticked list but not to any actor.
		DataProperty.Data data = DataListManager.inst.GetData("Effect", effName);
        if(data == null)
        {
            return null;
        }
		// Load Resource
		UnityEngine.Object resource = null;
        
        if(data.GetString("QcPrefabPath")!=string.Empty)
        {
            resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("QcPrefabPath"), typeof(GameObject));
        }
        else
        {
            resource = Singleton<ResManager>.inst.ResLoad("Effect/" + data.GetString("PrefabPath"), typeof(GameObject));
        }
        
        if(resource == null)
        {
            return null;
        }
		
		// Do Create
		GameObject effect = GameObject.Instantiate(resource) as GameObject;
		effect.SetActive(false);
		
		// Check Source
		Transform S_Transform = Singleton<ZooGameCamera>.inst.transform;
		Vector3 S_Offset = new Vector3(data.GetFloat("S_PosX"), data.GetFloat("S_PosY"), data.GetFloat("S_PosZ"));
        Vector3 S_Offset_eulerAngles = new Vector3(data.GetFloat("S_RotX"), data.GetFloat("S_RotY"), data.GetFloat("S_RotZ"));
		if(S_Transform == null)
		{
			// 相手がいない場合は削除 
			GameObject.Destroy(effect, data.GetFloat("Life"));
			return null;
		}
        // Offsets and rotation are applied in the camera's local space. Local scale is set
        // outright to Scale rather than multiplied, and ParticleScaler components are left
        // unchanged.
        effect.transform.parent = S_Transform;
        effect.transform.localPosition = S_Offset;
        effect.transform.localRotation = Quaternion.Euler(S_Offset_eulerAngles);
        effect.transform.localScale = Vector3.one * data.GetFloat("Scale");
		
		Effect comp = effect.AddComponent<Effect>();
		comp.myData = data;
		comp.SetLifeTime(data.GetFloat("Life"));
        effect.SetActive(true);
        comp.Play();
        
		effects.Add(comp);
		
		return comp;
	}

    /// <summary>
    /// Shows damage on a target without an attacker. Unlike Damage, the popup appears whatever side
    /// the local player is on, types 1 and 2 both use Damage_Mon, and no hit sound plays. Zero
    /// amounts still return early unless the type is 4.
    /// </summary>
    public static void BossDamage(Actor target, KeyValuePair<int, int> damage, string hit_effect, bool hit_by_buff = false)
    {
        if (target == null)
            return;
        if (target.m_gaugeBar == null)
        {
            target.SetVisibleTitle(true);
        }
        // 自分が死亡している場合は何もしない。
        if (target.IsDead == true)
        {
            return;
        }
        int val = 9999;
        int type = 1;
        KeyValuePair<int, int> tmpDamage = damage;
        val = tmpDamage.Key;
        type = tmpDamage.Value;
        #region 傷・ミス表示
        if (val == 0 && type != 4)
        {
            // 数値がゼロの場合は何もしない
            return;
        }

        GameObject damage_effect = null;
        if (type == 1)
        {
            damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Mon", typeof(GameObject)) as GameObject);
        }
        else if (type == 2)
        {
            damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Mon", typeof(GameObject)) as GameObject);
            damage_effect.transform.localScale *= 1.05f;
        }
        else if (type == 3)
        {
            damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/Damage_Heal", typeof(GameObject)) as GameObject);
        }
        else if (type == 4)
        {
            // CRT
            damage_effect = NGUITools.AddChild(UIRoot.list[0].gameObject, Singleton<ResManager>.inst.ResLoad("Effect/DamageCRT", typeof(GameObject)) as GameObject);
            damage_effect.transform.localScale *= 0.95f;
        }
        Vector3 tmp_vec = target.transform.position + Vector3.up * 0.2f;
        Vector3 damage_effect_vec = Singleton<ZooGameCamera>.inst.mainCamera.WorldToViewportPoint(tmp_vec);
        damage_effect_vec = UICamera.currentCamera.ViewportToWorldPoint(damage_effect_vec);
        damage_effect_vec.z = 0f;
        damage_effect.transform.position = damage_effect_vec;
        float rand_x = UnityEngine.Random.Range(-10, 10);
        float rand_y = UnityEngine.Random.Range(5, 15);

        target.BindPosition(false);
        // Same placement rule as Damage: projected x plus jitter, with y taken from the gauge
        // bar's local y plus jitter.
        damage_effect.transform.localPosition = new Vector3(damage_effect.transform.localPosition.x + rand_x, target.m_gaugeBar.transform.localPosition.y + rand_y, damage_effect.transform.localPosition.z);
        if (type == 4)
        {
            damage_effect.GetComponentInChildren<UILabel>().text = "Miss";
        }
        else
        {
            damage_effect.GetComponentInChildren<UILabel>().text = val.ToString();
        }
        GameObject.Destroy(damage_effect, 1.0f);

        #endregion

        #region キャラ(自分)のダメージ、味方の音
        // Types 1 and 2 start the hit glow on unmasked targets, and the hit effect below is
        // started through Effect2 on the target.
        if (type == 1)
        {
            if (target.IsMask == false)
                target.sm.StartHitGlow();
        }
        else if (type == 2)
        {
            if (target.IsMask == false)
                target.sm.StartHitGlow();
        }
        #endregion

        if (hit_effect != string.Empty && hit_effect != "None")
        {
            Effect2(target, hit_effect);
        }
    }
}
