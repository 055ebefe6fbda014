/*
 * Pet kinds start at 1, so the default value 0 matches none of them.
 */
namespace ServerBattle
{
    public enum PetType
    {
        //出战宠物
        Fighting = 1,
        //碎片宠
        Fragment = 2,
        //坐骑
        Mounts = 3,
    }

}
