// Stand-in for the car controller asset on the Player. The car is not simulated: BustedIMage only turns
// it off and on, and the example host moves the Player by hand.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
}
