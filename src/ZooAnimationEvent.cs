/*
 * Receives animation event callbacks for one actor and turns them into sounds, emoticons, effects
 * and damage. Init must supply the actor before any event fires, since every handler reads it.
 * Sound builds a resource path from the event string, swaps in a gender letter for voice clips and
 * picks a volume by actor kind. Effect2 builds an effect from an Effect table row, while the
 * legacy Effect parses a space-separated option string; ProcessDamage removes the last Effect2
 * instance and applies skill damage.
 */
using System.Collections;
using DataProperty;
using UnityEngine;

/// <summary>
/// 에니메이션 이벤트 스크립트
/// </summary>
public class ZooAnimationEvent : MonoBehaviour
{
    private Actor actor = null;
    /// <summary>
    /// Holds only the most recent Effect2 instance; ProcessDamage destroys whatever it points to.
    /// </summary>
    private GameObject instPrefab = null;
    ZooTweenTransform tt;
    EventDelegate ed;

    /// <summary>
    /// 에니메이션 이벤트체크를 위한 케릭터 데이터를 셋팅한다.
    /// </summary>
    /// <param name="_character">케릭터 정보</param>
    public void Init(Actor _character)
    {
        this.actor = _character;
    }

    public void Damage()
    {
    }

    private IEnumerator HitDelay(float delay)
    {
        // Freezes the animator for delay seconds, then restores the saved speed only if it is
        // still zero.
        float prevSpeed = actor.mAnimator.speed;
        actor.mAnimator.speed = 0f;
        yield return new WaitForSeconds(delay);
        // OnDeath 애니메이션이 1번 더 실행될 위험이 있어 anim.speed가 0일때만 플레이하게 함
        if (actor.mAnimator.speed == 0f)
        {
            actor.mAnimator.speed = prevSpeed;
        }
    }

    private void Sound(string data)
    {
        if (!CFG.isEnableSound)
            return;

        string[] parameters = data.Split(' ');

        // Every sound string needs at least 11 characters and a voice one at least 13; characters
        // 6 to 10 spelling voice mark a voice clip, which only non-monsters get.
        if (data.Substring(6, 5) == "voice"
            && !actor.Info.IsMonster)
        {
            // Outside the CreateCharacter scene, other actors' voices play only in an arena
            // dungeon, where a dead player character's voice also sets timeScale to 0.17.
            if (!actor.IsMyActor && Application.loadedLevelName != "CreateCharacter")
            {
                if (PLAYER.CurDungeonInfo == null)
                    return;

                if (PLAYER.DungeonModeInfo != PLAYER.DungeonMode.Arena)
                    return;
                if (actor.Info.isPc && actor.IsDead)
                    Time.timeScale = 0.17f;
            }
            // Substring(0, 12) keeps indices 0 to 11 and Substring(13) resumes after index 12, so
            // only that one character becomes m or w.
            if (actor.Info.sex == "M")
            {
                data = data.Substring(0, 12) + "m" + data.Substring(13);
            }
            else
            {
                data = data.Substring(0, 12) + "w" + data.Substring(13);
            }
        }
        string soundPath = "Sound/" + data;
        AudioClip ac = Singleton<ResManager>.inst.ResLoad(soundPath, typeof(AudioClip)) as AudioClip;
        float vol = 0;
        // Volume: 0.8 for the local actor, 1.0 for boss monsters, 0.6 for other monsters and 0.5
        // for any other actor.
        if (actor.IsMyActor)
        {
            vol = 0.8f;
        }
        else
        {
            if (actor.Info.IsMonster)
            {
                if (actor.Info.isBoss)
                {
                    vol = 1.0f;
                }
                else
                {
                    vol = 0.6f;
                }
            }
            else
            {
                vol = 0.5f;
            }
        }
        SOUND.PlaySound(ac, false, null, vol);
    }

    public void Emoticon(int id)
    {
        actor.PlayEmoticon(id);
    }

    #region 애니메이션에서 Effect 연결하기

    /// <summary>
    /// 값이 잘못되었다는 로그 생성
    /// </summary>
    /// <param name="id">이펙트 ID</param>
    /// <param name="valueName">값 이름</param>
    void Effect2ErrorLog(string id, string valueName)
    {
        ZooUtil.DebugLog("Effect.xml, ID : {0} {1}值无效.", id, valueName);
    }

    /// <summary>
    /// Hierarchy구조에서 Transform 찾기
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="target">this/target</param>
    /// <param name="dummyName">DummyName</param>
    /// <param name="cTarget">actor out</param>
    /// <returns></returns>
    Transform Effect2GetTransform(Actor actor, string target, string dummyName, out Actor cTarget)
    {
        // Resolves this or target to an actor and its root or named dummy transform; an empty or
        // unknown target, or a missing target actor, yields null with cTarget null.
        cTarget = null;
        // (this, target) (s_name)
        if (string.IsNullOrEmpty(target))
        {
            return null;
        }

        // target이 this
        if (target == "this")
        {
            cTarget = actor;

            // dummy가 없으면
            if (string.IsNullOrEmpty(dummyName))
            {
                return actor.transform;
            }
            else
            {
                return actor.GetDummyByName(dummyName);
            }
        }
        else if (target == "target")
        {
            // In testScene the editor-assigned target replaces the live one.
            if (Application.loadedLevelName == "testScene")
            {
                cTarget = actor.target_inEditor;
            }
            else
            {
                cTarget = actor.TargetActor;
            }

            if (cTarget != null)
            {
                if (string.IsNullOrEmpty(dummyName))
                    return cTarget.transform;
                else
                    return cTarget.GetDummyByName(dummyName);
            }
        }

        return null;
    }

    /// <summary>
    /// Effect.xml를 참고하여 effect를 생성
    /// </summary>
    /// <param name="fxName">Effect.xml의 Effect ID</param>
    public void Effect2(string fxName)
    {
        // Effects are skipped for other players' non-monster actors not owned by the current
        // character when the global mask is on or the actor's IsMask is off, and for every actor
        // when eff_mask is set.
        if (PLAYER.IsMaskAll && !this.actor.IsMyActor && !actor.Info.IsMonster && actor.Info.owner_instance_id != PLAYER.current_character_Id
            || (!actor.IsMask && !actor.Info.IsMonster && !actor.IsMyActor && actor.Info.owner_instance_id != PLAYER.current_character_Id
            || PLAYER.eff_mask))
        {
            return;
        }

        if (actor.isPreviewModel && actor.Info.isPet)
            return;

        // fxName is the Effect row ID; a missing row or prefab ends the call with nothing created.
        Data effect = DataListManager.inst.GetData("Effect", fxName);

        // Effect.xml이 null이면
        if (effect == null)
        {
            return;
        }

        UnityEngine.Object instPrefabASset = Singleton<ResManager>.inst.ResLoad("Effect/" + effect.GetString("PrefabPath"), typeof(GameObject));

        if (instPrefabASset == null)
        {
            return;
        }

        // effect file을 생성
        instPrefab = Instantiate(instPrefabASset) as GameObject;
        // The instance stays inactive while it is placed and configured and is switched on at the
        // end.
        instPrefab.SetActive(false);

        Actor sActor = null;
        Transform st = Effect2GetTransform(actor, effect.GetString("S_Target"),
                                            effect.GetString("S_Name"), out sActor);
        Vector3 sOP = new Vector3(effect.GetFloat("S_PosX"),
                                    effect.GetFloat("S_PosY"), effect.GetFloat("S_PosZ"));
        Vector3 sOR = new Vector3(effect.GetFloat("S_RotX"),
                                    effect.GetFloat("S_RotY"), effect.GetFloat("S_RotZ"));

        Actor eActor = null;
        Transform et = Effect2GetTransform(actor, effect.GetString("E_Target"),
                                            effect.GetString("E_Name"), out eActor);
        Vector3 eOP = new Vector3(effect.GetFloat("E_PosX"),
                                    effect.GetFloat("E_PosY"), effect.GetFloat("E_PosZ"));

        // Only the start transform is required; the end transform is read only by the Force tween.
        if (st == null)
        {
            return;
        }

        // The offset is added in world space without the start transform's rotation: start at (1,
        // 0, 2) with S_Pos (0, 1, 0) places the effect at (1, 1, 2).
        instPrefab.transform.position = (st.position + sOP);
        instPrefab.transform.rotation = (Quaternion.Euler(st.eulerAngles + sOR));

        #region Skill Type Effect Speed  => SKill Speed

        Data skillEffect = DataListManager.inst.GetData("Skill",actor.Skill_Id);

        int skillType = skillEffect != null? skillEffect.GetInt("SkillType") : -1;

        #endregion
        // Force makes the effect travel from start to end over 0.2 s and reparent when done;
        // otherwise Attach parents it to the start transform.
        if (effect.GetString("Force") == "true")
        {
            tt = instPrefab.AddComponent<ZooTweenTransform>();
            instPrefab.transform.eulerAngles = (sOR + st.eulerAngles);
            tt.from = st;
            tt.to = et;
            tt.sop = sOP;
            tt.sor = sOR;
            tt.eop = eOP;
            tt.duration = 0.2f;
            tt.parentWhenFinished = true;
            tt.ResetToBeginning();
            tt.PlayForward();
        }
        else if (effect.GetString("Attach") == "true")
        {
            instPrefab.transform.parent = st;
            // sActor is set here, because a non-null start transform is only returned together
            // with its actor.
            sActor.sm.addMaterial(instPrefab, effect.GetFloat("Life"));
        }

        // Speed 반영 Effect
        if (effect.GetString("AffectParentSpeed") == "true")
        {
            instPrefab.AddComponent<ZooEffectSpeed>().Init(actor.mAnimator);
        }

        #region Scale 조정
        // Scale multiplies both the transform scale and each ParticleScaler's particleScale, so 2
        // doubles both.
        instPrefab.transform.localScale *= effect.GetFloat("Scale");

        // particleOrigin scale 반영
        ZALVEROUtil.ForEach<ParticleScaler>(instPrefab.GetComponentsInChildren<ParticleScaler>(), p =>
                                {
                                    p.particleScale *= effect.GetFloat("Scale");
                                });

        #endregion

        if (instPrefab)
        {
            // Life is the lifetime in seconds before the instance is destroyed.
            Destroy(instPrefab, effect.GetFloat("Life"));
        }

        // Effects whose ID contains atk are also recorded on the start actor as its current attack
        // effect.
        if (fxName.Contains("atk") && sActor != null)
        {
            sActor.currentatkeffect = instPrefab;
        }
        instPrefab.SetActive(true);
    }

    /// <summary>
    /// 데미지 처리
    /// </summary>
    public void ProcessDamage()
    {
        // The latest Effect2 instance is removed at once, before damage is applied to the skill
        // target.
        DestroyImmediate(instPrefab);
        actor.DamageSkillTarget();
        if (tt != null)
            tt.RemoveOnFinished(ed);
    }

    #endregion

    #region LEGACY Effect 연결하기

    /// <summary>
    /// 애니메이션 이벤트 문자열에 따라 이펙트를 생성
    /// </summary>
    /// <param name="data">이펙트 이름과 옵션</param>
    private void Effect(string data)
    {
        // Tokens in order: prefab name, THIS or TARGET, optionally DUMMY name or POSITION x,y,z,
        // then CHILD, a scale number, SPEED and SPDn. Example: fx THIS DUMMY hand CHILD 1.5 SPEED
        // SPD2 parents to the hand dummy, scales by 1.5, follows the actor's animator speed and
        // doubles child animator speed.
        string[] parameters = data.Split(' ');

        GameObject effect;
        effect = Singleton<ResManager>.inst.ResLoad("Effect/" + parameters[0],
            typeof(GameObject)) as GameObject;
        if (!ZooUtil.DataNullCheck(effect, parameters[0]))
        {
            return;
        }

        Transform target = null;
        Vector3 position = Vector3.zero;
        Quaternion rotation = Quaternion.identity;

        shader_mananger sm = null;

        // i indexes the next token; each recognized option advances it, and an unmatched token
        // blocks every later option because they are only checked in this order.
        int i = 1;

        int arrlength = parameters.Length;

        if (parameters[i] == "THIS")
        {
            sm = actor.sm;

            i++;
            if (parameters[i] == "DUMMY") //파라메터 두개
            {
                i++;
                target = actor.GetDummyByName(parameters[i]);
                // Dummy placement uses the dummy's world position but its local rotation.
                position = target.position;
                rotation = target.localRotation;
            }
            else if (parameters[i] == "POSITION")
            {
                i++;
                string[] posi = parameters[i].Split(',');
                position.x = ZALVEROUtil.ToFloat(posi[0]);
                position.y = ZALVEROUtil.ToFloat(posi[1]);
                position.z = ZALVEROUtil.ToFloat(posi[2]);
                // For THIS, POSITION is a local offset turned into world space with the actor's
                // rotation.
                position = actor.transform.TransformPoint(position);
                rotation = actor.transform.rotation;
            }
        }
        else if (parameters[i] == "TARGET")
        {
            i++;

            Actor _target = null;
            if (Application.loadedLevelName == "testScene")
            {
                _target = actor.target_inEditor;
            }
            else
            {
                _target = actor.TargetActor;
            }

            if (_target == null)
            {
                return;
            }

            sm = _target.sm;

            if (parameters[i] == "DUMMY") //파라메터 두개
            {
                i++;
                target = _target.GetDummyByName(parameters[i]);
                position = target.position;
                rotation = target.localRotation;
            }
            else if (parameters[i] == "POSITION")
            {
                i++;
                // For TARGET, POSITION is used directly as a world position with identity
                // rotation.
                string[] posi = parameters[i].Split(',');
                position.x = ZALVEROUtil.ToFloat(posi[0]);
                position.y = ZALVEROUtil.ToFloat(posi[1]);
                position.z = ZALVEROUtil.ToFloat(posi[2]);
            }
        }

        // Steps past the last token consumed above, so i points at the first optional flag.
        i++;

        GameObject ins = null;

        if (target != null)
        {
            if (arrlength > i)
            {
                // CHILD is only consumed when a dummy transform was found; otherwise it stays
                // unmatched and the later options do not apply.
                if (parameters[i] == "CHILD")
                {
                    ins = NGUITools.AddChild(target.gameObject, effect);
                    i++;
                }
                else
                {
                    ins = Instantiate(effect, position, rotation)
                        as GameObject;
                }
            }
            else
            {
                ins = Instantiate(effect, position, rotation)
                    as GameObject;
            }
        }
        // 없으면 인스턴트
        else
        {
            ins = Instantiate(effect, position, rotation)
                as GameObject;
        }

        // Scale 조정
        if (arrlength > i)
        {
            float scale = 1.0f;

            // A token that does not parse as a number is not consumed and no scale is applied.
            if (float.TryParse(parameters[i], out scale))
            {
                ins.transform.localScale *= scale;

                // particleOrigin scale 반영
                ZALVEROUtil.ForEach<ParticleScaler>(ins.GetComponentsInChildren<ParticleScaler>(), delegate(ParticleScaler p)
                {
                    p.particleScale *= scale;
                });

                i++;
            }
        }

        // Speed 반영 Effect
        if (arrlength > i)
        {
            if (parameters[i] == "SPEED")
            {
                ins.AddComponent<ZooEffectSpeed>().Init(actor.mAnimator);
                i++;
            }
        }

        if (arrlength > i)
        {
            if (parameters[i].Contains("SPD"))
            {
                // Substring(3) drops the SPD prefix, so SPD2 doubles every child Animator's speed.
                float speed = ZALVEROUtil.ToFloat(parameters[i].Substring(3));
                Animator[] anims = ins.GetComponentsInChildren<Animator>();
                ZALVEROUtil.ForEach<Animator>(anims, delegate(Animator animator)
                {
                    animator.speed *= speed;
                });

                i++;
            }

        }

        // The effect is given to the chosen actor's shader manager for 2 s and destroyed after the
        // same 2 s.
        sm.addMaterial(ins, 2.0f);
        Destroy(ins, 2.0f);
    }
    #endregion
}
