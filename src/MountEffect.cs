// A mount model's effects, shown in the preview.
using UnityEngine;

public class MountEffect : MonoBehaviour
{
    public void ShowPreviewEffect()
    {
        foreach (Transform child in transform)
            child.gameObject.SetActive(true);
    }
}
