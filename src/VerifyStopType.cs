// Limit ids of the pet money functions.
public enum VerifyStopType
{
    PetGetMoney_xiaoyaoguSweep = 97,
    PetGetMoney_GiveMoney = 98,
}
