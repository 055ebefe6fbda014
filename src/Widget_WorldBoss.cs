// The world boss countdown; a panel that shows the time sets OnRefreshTimer.
using System;
using UnityEngine;

public class Widget_WorldBoss : MonoBehaviour
{
    public static Action<string> OnRefreshTimer;
}
