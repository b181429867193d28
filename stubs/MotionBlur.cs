// Stand-in for the motion blur image effect: an empty behaviour that SimpleGUI switches on and off.
using UnityEngine;

public class MotionBlur : MonoBehaviour { }
