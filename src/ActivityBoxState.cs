// The project's ActivityBoxState enum (missing from the tree).
public enum ActivityBoxState
{
    None,
    Unlock,
    UnActive,
    Active,
    Received,
}
