// Stand-in for the waypoint mover plug-in: an empty behaviour.
using UnityEngine;

public class hoMove : MonoBehaviour { }
