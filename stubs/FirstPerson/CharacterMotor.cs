// Stand-in for the engine's standard first-person controller script CharacterMotor: the campus
// scripts only switch it on and off, so it is a MonoBehaviour and nothing more.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
}
