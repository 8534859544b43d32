using UnityEngine;

/// <summary>
/// The robot movement component. monstertarget and MonsterAItarget switch it off on the parent
/// when the robot dies.
/// </summary>
public class ROBOAI : MonoBehaviour
{
}
