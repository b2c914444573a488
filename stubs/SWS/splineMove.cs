// Stand-in for the waypoint mover SWS.splineMove, outside code that isn't here: GamePlayGUI only stops it.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public bool moving = true;
		public void Stop () => moving = false;
	}
}
