using UnityEngine;

public class AnimClipPath : MonoBehaviour
{
    public AnimationClip[] anims;
    public bool is_legacy;

    /// <summary>
    /// 애니메이션을 가져온다.
    /// </summary>
    /// <param name="name">애니메이션 클립 이름</param>
    /// <returns>애니메이션 클립</returns>
    public AnimationClip GetAnimClip(string name)
    {
        // Linear search by name; the first match wins and null is returned when no clip matches.
        for (int i = 0, length = this.anims.Length; i < length; ++i)
        {
            if (this.anims[i].name == name)
            {
                return this.anims[i];
            }
        }
        return null;
    }
}
