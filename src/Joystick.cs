/*
 * Declares enums for pressed movement keys, menu orientation and gun firing mode; key codes count
 * up from 0.
 */
using UnityEngine;

public enum PressedKeyCode
{
	SpeedUpPressed=0,SpeedDownPressed, ForwardPressed, BackPressed, LeftPressed, RightPressed, 
	TurnLeftPressed, TurnRightPressed
}
public enum MenuStyle
{
	horizontal, vertical
}

public enum GunStyles
{
	nonautomatic, automatic
}
