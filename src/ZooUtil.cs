/*
 * Static helpers for a range test, recursive layer changes and building preview actors for UI
 * display. The preview builders either load the shared Character base prefab or make an empty
 * object. They fill an Actor_Info, apply it to the Actor, turn off the Actor component and, in the
 * prefab-based builders, set outline material values. Each builder parents the result under root
 * and moves it onto the UI layer. Some of them also move and disable the shared ZooGameCamera
 * instance.
 */
using UnityEngine;
using System;
using DataProperty;

public class ZooUtil
{
    internal static bool DataNullCheck(object data, string chkString, bool stop = true)
    {
        // Returns true whatever is passed in; none of its arguments is read.
        return true;
    }

    #region Debug

    /// <summary>
    /// Has an empty body, so calls through it produce no output.
    /// </summary>
    internal static void DebugLog(string format, params object[] args)
    {
    }

    #endregion

    internal static bool IsInRange(Vector3 myPos, Vector3 targetPos, float range)
    {
        float dist = (targetPos - myPos).sqrMagnitude;
        // The range is cut to a tenth and compared as squares, so no square root is needed: range
        // 50 becomes 5, the test is sqrMagnitude < 25, and a target exactly 5 units away is out of
        // range.
        range *= 0.1f;

        if (range * range > dist) return true;
        return false;
    }

    public static void ChangeLayersRecursively(Transform trans, string name)
    {
        // Sets the layer depth-first on the given transform and then on every descendant; this
        // overload looks the name up again at each level.
        trans.gameObject.layer = LayerMask.NameToLayer(name);
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, name);
        }
    }

    public static void ChangeLayersRecursively(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, layer);
        }
    }

    #region Model

    public static GameObject MakePreviewCharacter(string type, int[] infoId, Transform root, bool isPreviewModel = false)
    {

        GameObject obj = Singleton<ResManager>.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject)) as GameObject;

        GameObject origin = (GameObject)GameObject.Instantiate(obj);
        Actor a = origin.GetComponent<Actor>();
        a.isPreviewModel = isPreviewModel;
        Share.Actor_Info actorInfo = new Share.Actor_Info();
        actorInfo.isPc = true;
        actorInfo.jobID = type;
        // infoId needs at least ten entries, read in order 0 to 9 into the hair, hair colour, eye,
        // two weapon, three head, mount and root ids.
        actorInfo.hairId = infoId[0];
        actorInfo.hairColorId = infoId[1];
        actorInfo.eyeId = infoId[2];
        actorInfo.weaponBL = infoId[3];
        actorInfo.weaponBR = infoId[4];
        actorInfo.headTopId = infoId[5];
        actorInfo.headMiddleId = infoId[6];
        actorInfo.headBottomId = infoId[7];
        actorInfo.mountId = infoId[8];
        actorInfo.rootId = infoId[9];

		a.m_current_animID = "std";
        a.SetActorInfo(actorInfo);

        a.SetVisibleTitle(false);
        a.enabled = false;

        // Only an exact match of this device version string gets the thicker 5.0 outline; every
        // other device gets 0.2 and a _Cutoff of 0.5. Renderer.materials gives per-renderer
        // material instances, so the shared materials stay unchanged.
        if (SystemInfo.graphicsDeviceVersion.ToString() == "OpenGL 4.3 [4.3.0]")
        {
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_outlinesize", 5.0f));
            });
        }
        else
        {
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_outlinesize", 0.2f));
            });
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_Cutoff", 0.5f));
            });
        }

        if (!isPreviewModel)
        {
            // For a non-preview model the shared ZooGameCamera is placed at y -0.1, scaled by 13,
            // unrotated and disabled.
            Singleton<ZooGameCamera>.inst.transform.position = Vector3.up * -0.1f;
            Singleton<ZooGameCamera>.inst.transform.localScale = Vector3.one * 13f;
            Singleton<ZooGameCamera>.inst.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Singleton<ZooGameCamera>.inst.enabled = false;
        }

        origin.transform.parent = root;
        origin.transform.localPosition = Vector3.zero;
        origin.transform.localRotation = Quaternion.identity;
        // The layer change starts at root, so root itself and all of its other children also move
        // to the UI layer, not just the new actor.
        ChangeLayersRecursively(root, LayerMask.NameToLayer("UI"));
        a.SetHeadCosMOD(actorInfo);

        if (!root.GetComponent<UIWidget>())
        {
            a.PlayAnim("std", true);   //This is for if actors' Parent is not UIWidget.            
        }

        return origin;
    }

    /// <summary>
    /// Same build as the infoId overload of MakePreviewCharacter, except that the actor is marked
    /// non-player with the trigger, derive and pet flags cleared, and isPreviewModel must be
    /// passed.
    /// </summary>
    public static GameObject MakePreviewMonster(string type, int[] infoId, Transform root, bool isPreviewModel)
    {
        GameObject obj = Singleton<ResManager>.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject)) as GameObject;

        GameObject origin = (GameObject)GameObject.Instantiate(obj);
        Actor a = origin.GetComponent<Actor>();
        a.isPreviewModel = isPreviewModel;
        Share.Actor_Info actorInfo = new Share.Actor_Info();
        actorInfo.isPc = false;

        actorInfo.IsTrigger = false;
        actorInfo.isDerive = false;
        actorInfo.isPet = false;

        actorInfo.jobID = type;
        actorInfo.hairId = infoId[0];
        actorInfo.hairColorId = infoId[1];
        actorInfo.eyeId = infoId[2];
        actorInfo.weaponBL = infoId[3];
        actorInfo.weaponBR = infoId[4];
        actorInfo.headTopId = infoId[5];
        actorInfo.headMiddleId = infoId[6];
        actorInfo.headBottomId = infoId[7];
        actorInfo.mountId = infoId[8];
        actorInfo.rootId = infoId[9];

		a.m_current_animID = "std";
		a.SetActorInfo(actorInfo);

        a.SetVisibleTitle(false);
        a.enabled = false;

        if (SystemInfo.graphicsDeviceVersion.ToString() == "OpenGL 4.3 [4.3.0]")
        {
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_outlinesize", 5.0f));
            });
        }
        else
        {
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_outlinesize", 0.2f));
            });
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_Cutoff", 0.5f));
            });
        }

        if (!isPreviewModel)
        {
            Singleton<ZooGameCamera>.inst.transform.position = Vector3.up * -0.1f;
            Singleton<ZooGameCamera>.inst.transform.localScale = Vector3.one * 13f;
            Singleton<ZooGameCamera>.inst.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Singleton<ZooGameCamera>.inst.enabled = false;
        }

        origin.transform.parent = root;
        origin.transform.localPosition = Vector3.zero;
        origin.transform.localRotation = Quaternion.identity;
        ChangeLayersRecursively(root, LayerMask.NameToLayer("UI"));
        a.SetHeadCosMOD(actorInfo);

        if (!root.GetComponent<UIWidget>())
			a.PlayAnim("std", true);   //This is for if actors' Parent is not UIWidget.            
        

        return origin;
    }

    /// <summary>
    /// Builds from jobID and a monster type only, with no part ids. Unlike the other builders, it
    /// moves and disables ZooGameCamera whatever isPreviewModel is, and it sets no _Cutoff.
    /// </summary>
    public static GameObject MakePreviewCharacter(string type, int monType, Transform root, bool isPreviewModel = false)
    {
        GameObject obj = Singleton<ResManager>.inst.ResLoad("Character/BasePrefab/Character", typeof(GameObject)) as GameObject;

        GameObject origin = (GameObject)GameObject.Instantiate(obj);
        Actor a = origin.GetComponent<Actor>();
        a.isPreviewModel = isPreviewModel;
        Share.Actor_Info actorInfo = new Share.Actor_Info();
        actorInfo.isPc = false;

        // Each listed type sets a single flag, BODY clears all three, and any other value sets
        // none of them.
        switch (monType)
        {
            case Share.MonType.TRIGGER:
                actorInfo.IsTrigger = true;
                break;
            case Share.MonType.GATHER:
				actorInfo.isDerive = true;
                break;
            case Share.MonType.PET:
                actorInfo.isPet = true;
                break;
            case Share.MonType.BODY:
                actorInfo.IsTrigger = false;
                actorInfo.isDerive = false;
                actorInfo.isPet = false;
                break;
        }

        actorInfo.jobID = type;

		a.m_current_animID = "std";
		a.SetActorInfo(actorInfo);

        a.SetVisibleTitle(false);
        a.enabled = false;
        if (SystemInfo.graphicsDeviceVersion.ToString() == "OpenGL 4.3 [4.3.0]")
        {
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_outlinesize", 5.0f));
            });
        }
        else
        {
            a.GetComponentsInChildren<Renderer>().ForEach(r =>
            {
                r.materials.ForEach(s => s.SetFloat("_outlinesize", 0.2f));
            });
        }

        Singleton<ZooGameCamera>.inst.transform.position = Vector3.up * -0.1f;
        Singleton<ZooGameCamera>.inst.transform.localScale = Vector3.one * 13f;
        Singleton<ZooGameCamera>.inst.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        Singleton<ZooGameCamera>.inst.enabled = false;

        origin.transform.parent = root;
        origin.transform.localPosition = Vector3.zero;
        origin.transform.localRotation = Quaternion.identity;
        ChangeLayersRecursively(root, LayerMask.NameToLayer("UI"));
        a.SetHeadCosMOD(actorInfo);
        if (!root.GetComponent<UIWidget>())
            a.PlayAnim("std", true);   //This is for if actors' Parent is not UIWidget.

        return origin;
    }

    /// <summary>
    /// Builds a pet preview on a new empty GameObject rather than the base prefab. It returns null
    /// if any step throws, including when petName is in neither the Pet nor the PetMounts table and
    /// mountData.ID dereferences null.
    /// </summary>
    public static GameObject MakePreviewPet(string petName, Transform root, bool isPreviewModel, bool isEff = false)
    {
        DataProperty.Data mountData;

        try
        {
            mountData = DataListManager.inst.GetData("Pet", petName);

            if (mountData == null)
                mountData = DataListManager.inst.GetData("PetMounts", petName);

            Share.Actor_Info prevInfo = new Share.Actor_Info();
            prevInfo.id = mountData.ID;
            prevInfo.jobID = petName;
            prevInfo.isPet = true;
            prevInfo.isPc = false;
            prevInfo.isBoss = false;
            prevInfo.type = Share.ActorType.PET;

            GameObject obj = new GameObject();
            obj.layer = LayerMask.NameToLayer("Character");
            // Naming the object after the data ID is what lets root.Find below locate it again.
            obj.name = prevInfo.id.ToString();

            Actor actor = obj.AddComponent<Actor>();
            actor.isPreviewModel = isPreviewModel;
            actor.SetActorInfo(prevInfo);

            actor.SetVisibleTitle(false);
            actor.enabled = false;

            if (isEff)
            {
                // Reads columns PetEff1 to PetEff3; each non-empty name spawns its _pre effect
                // into m_pet_eff slots 0 to 2.
                for (int i = 1; i < 4; ++i)
                {
                    string petEffName = mountData.GetString("PetEff" + i);

                    if (!string.IsNullOrEmpty(petEffName))
                        actor.m_pet_eff[i - 1] = EFF.Effect2(actor, petEffName + "_pre", 0f, true, true);
                }
            }

            obj.transform.parent = root;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;

            // When this child path exists, its mesh renderer is hidden.
            Transform box = obj.transform.Find(mountData.ID + "(Clone)/Boundingbox");

            if (box)
                box.GetComponent<MeshRenderer>().enabled = false;

            int id = mountData.ID;
            // Unlike the other builders, only the direct child of root found by this name moves to
            // the UI layer, not the whole root; Transform.Find returns the first matching child.
            ChangeLayersRecursively(root.Find(id.ToString()), LayerMask.NameToLayer("UI"));

            return obj;
        }
        catch (Exception)
        {
            return null;
        }
    }
    #endregion
}
