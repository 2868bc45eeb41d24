// Stand-in for the AntiRollBar script of Unity's standard assets: its roll forces are physics, which the engine stand-in doesn't simulate, so it has no members.
using UnityEngine;

public class AntiRollBar : MonoBehaviour { }
