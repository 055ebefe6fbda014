/*
 * Shows a scaled 3D preview of the player character wearing the current equipment inside a UI
 * panel. The model is built each time the component is enabled and destroyed when it is disabled.
 * While enabled, the component listens for equipment-card drag and release and swaps the draw
 * depths of the model and the equip slot root. Calling EnableCreateModelByJob before enabling
 * makes the next preview use another job. Disabling clears that choice and points the game camera
 * back at the current actor.
 */
using System;
using UnityEngine;
using System.Collections;

public class EquipCharViewer: MonoBehaviour
{
    GameObject characterObj;
    Transform mainModel;
    Transform equipSlotRoot;

    private bool mCreateModelByJob = false;
    private string mJobID = null;

    /// <summary>
    /// Always rebuilds with the current actor's job, even if a job preview was requested through
    /// EnableCreateModelByJob.
    /// </summary>
    public void ReplacePreview()
    {
        DestroyImmediate(characterObj);
        CreateCharacter();
    }

    void Awake()
    {
        mainModel = transform.Find("MainModel");
        equipSlotRoot = transform.Find("EquipSlotRoot");
    }
    
    private void OnEquipSuccessEvent(object sender, EquipEventArgs e)
    {
        
    }

	void OnEnable () 
    {
        UI_DragDropCard.DragStartEvent += OnEquipCardDrag;
        UI_DragDropCard.ReleaseEvent += OnEquipCardRelease;
	    PLAYER.EquipSuccessEvent += OnEquipSuccessEvent;
        // only for preview when unlock job in job change panel
        if (mCreateModelByJob)
            CreateCharacter(mJobID);
        else
            CreateCharacter();
	}

    void OnDisable()
    {
        UI_DragDropCard.DragStartEvent -= OnEquipCardDrag;
        UI_DragDropCard.ReleaseEvent -= OnEquipCardRelease;
        PLAYER.EquipSuccessEvent -= OnEquipSuccessEvent;
        // reset camera
        DestroyImmediate(characterObj);
        // The camera is re-initialised only when a current actor exists.
        if ( PLAYER.CurrentActor )
            Singleton<ZooGameCamera>.inst.Init(PLAYER.CurrentActor.transform, ZooGameCamera.CameraMode.Default);
        // Resetting the flag means a later enable without a new EnableCreateModelByJob call
        // previews the current job again.
        mCreateModelByJob = false;
    }
    
	void CreateCharacter ()
	{
        var equipInfo = PLAYER.GetCharacterEquipInfo();

        
        characterObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID, equipInfo, mainModel, true);
        // The model is placed 125 units down and scaled 260 times under MainModel, and its
        // BoxCollider is removed straight away.
        characterObj.transform.localPosition = new Vector3(0,-125,0);
        characterObj.transform.localScale = Vector3.one*260;
        DestroyImmediate(characterObj.GetComponent<BoxCollider>());
    }

    IEnumerator ChangeAnim()
    {
        if (PLAYER.CurrentActor != null)
        {
            Animator _anim = characterObj.transform.Find(PLAYER.CurrentActor.data.Name+"(Clone)").GetComponentInChildren<Animator>();
            yield return new WaitForSeconds(0.01f);
            if (_anim)
                _anim.CrossFade("std",0.01f);
        }
    }

    void OnEquipCardDrag(object sender, EventArgs args)
    {
        // During a card drag, the slot root gets depth 1 and the model gets depth 0; release
        // restores the opposite order.
        mainModel.GetComponent<UIWidget>().depth = 0;
        equipSlotRoot.GetComponent<UIWidget>().depth = 1;
    }

    void OnEquipCardRelease(object sender, EventArgs args)
    {
        mainModel.GetComponent<UIWidget>().depth = 1;
        equipSlotRoot.GetComponent<UIWidget>().depth = 0;
    }
    void CreateCharacter(string jobID)
    {
        var equipInfo = PLAYER.GetCharacterEquipInfo();
        
        // clear equip slot, because other job doesn't have them
        equipInfo[3] = 0;
        equipInfo[4] = 0;
        equipInfo[8] = 0;

        // Uses the same placement and collider removal as the current-job preview, but with the
        // given job ID.
        characterObj = ZooUtil.MakePreviewCharacter(jobID, equipInfo, mainModel, true);
        characterObj.transform.localPosition = new Vector3(0, -125, 0);
        characterObj.transform.localScale = Vector3.one * 260;
        DestroyImmediate(characterObj.GetComponent<BoxCollider>());
    }

    public void EnableCreateModelByJob(string jobID)
    {
        mCreateModelByJob = true;
        this.mJobID = jobID;
    }
}
