// Stand-in for the car-controller asset: an empty behaviour, since GameMaster only holds one.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
}
