using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pets of one pet tree node in a row, with the sheets that get a pet (Panel_PetGet), evolve
/// into the next one (Panel_PetHatch) and show the book shelf (Panel_PetBookShelf).
/// </summary>
public class Panel_PetTreeChildren : IPanel
{
    private Panel_PetGet petGet;
    private Panel_PetHatch petHatch;
    private Panel_PetBookShelf bookShelf;
    private UIGrid grid;
    private IPetNode node;
    private Dictionary<string, UISprite> mSprites;

    public int Depth
    {
        get { return GetComponent<UIPanel>().depth; }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetTreeChildren>(this);
        mSprites = UI.GetUIElement<UISprite>(transform);
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        petGet = transform.Find("Panel_PetGet").GetComponent<Panel_PetGet>();
        petHatch = transform.Find("Panel_PetHatch").GetComponent<Panel_PetHatch>();
        bookShelf = transform.Find("Panel_PetBookShelf").GetComponent<Panel_PetBookShelf>();
        petGet.Init(this);
        petHatch.Init(this);
        bookShelf.Init(this);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(mSprites["BookShelf"].gameObject).onClick = go => bookShelf.Open(PetTree.BookDic);
    }

    public void Open(IPetNode node)
    {
        this.node = node;
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        if (node == null)
            return;
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        foreach (KeyValuePair<int, IPetInfo> pet in node.Petlist)
        {
            ListItem_PetHuanHua item = UI.CreateListItem<ListItem_PetHuanHua>(grid.transform, Vector3.zero, OnPetClick);
            item.Init(pet.Value);
        }
        grid.Reposition();
    }

    /// <summary>A pet not held yet: the first of the node is got, a later one is evolved into from the one before.</summary>
    private void OnPetClick(GameObject go)
    {
        ListItem_PetHuanHua item = go.GetComponent<ListItem_PetHuanHua>();
        IPetInfo pet = item.petInfo;
        if (pet.IsHave)
        {
            OpenPreview(pet);
            return;
        }
        IPetInfo prev = ((PetNode)node).GetPrevPetInfo(pet.SubType);
        if (prev == null)
            petGet.Open(pet, go.transform.localPosition);
        else if (prev.IsHave)
            petHatch.Open(prev, pet, item);
        else
            UI.FloatingBox(TEXT.MESSAGE("PetHuanHuaPrev"));
    }

    public void OpenPreview(IPetInfo pet)
    {
        Panel_PetPreviewNew panel = UI.GetPanel<Panel_PetPreviewNew>();
        panel.Init(new PetInfoNew(pet.PetData, 1, pet.StarCount), false, false, true);
        panel.SetVisible(true);
        Invalidate();
    }
}
