// Stand-in for the radar asset on the Player. Nothing is drawn: BustedIMage only turns it off and on.
using UnityEngine;

public class Radar : MonoBehaviour {
}
