using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pet tree page of the mount panel: one node a tree level, each showing its current pet.
/// Clicking a node opens its pets and books (Panel_PetTreeChildren).
/// </summary>
public class Panel_PetTree : MonoBehaviour
{
    public bool isPlayEff = false;
    private Panel_Mount parentPanel;
    private UIGrid grid;

    public void Init(Panel_Mount parentPanel)
    {
        this.parentPanel = parentPanel;
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        PetTree.refresh -= Refresh;
        PetTree.refresh += Refresh;
        Refresh();
    }

    // A hidden tree is drawn again when it shows: its rows' widgets can't be found while it is inactive.
    void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (grid == null || !gameObject.activeInHierarchy)
            return;
        while (grid.transform.childCount > 0)
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        foreach (KeyValuePair<int, IPetNode> node in PetTree.AllNodes)
        {
            ListItem_PetTreeNode item = UI.CreateListItem<ListItem_PetTreeNode>(grid.transform);
            item.Init(node.Value, isPlayEff);
        }
        grid.Reposition();
    }
}
