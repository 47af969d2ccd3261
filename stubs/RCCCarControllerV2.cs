// Stand-in for the car-controller asset's RCCCarControllerV2: gamecntroler only names the type.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
}
