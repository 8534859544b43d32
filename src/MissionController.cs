/*
 * Empty MonoBehaviour: it declares no fields or methods and adds no behaviour when attached.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionController : MonoBehaviour
{
}
