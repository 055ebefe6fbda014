// The project's ActivityBoxState enum (missing from the tree).
public enum ActivityBoxState
{
    Unlock,
    UnActive,
    Active,
    Received,
}
