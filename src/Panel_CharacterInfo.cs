// Stands in for the missing Panel_CharacterInfo: the character sheet's attribute page.
using UnityEngine;

public class Panel_CharacterInfo : IPanel
{
}
