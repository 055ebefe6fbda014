// Stands in for the missing Panel_Title: the title tab of the character sheet.
using UnityEngine;

public class Panel_Title : IPanel
{
}
