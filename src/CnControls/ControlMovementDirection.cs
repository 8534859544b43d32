using UnityEngine;

namespace CnControls {
	/// <summary>Defines which axis can be affected by the movement controls</summary>
	[System.FlagsAttribute]
	public enum ControlMovementDirection {
		/// <summary>movement controls affect horizontal axis</summary>
		Horizontal = 0x1,
		/// <summary>movement controls affect vertical axis</summary>
		Vertical = 0x2,
		/// <summary>movement controls affect both axises</summary>
		Both = Horizontal | Vertical
	}
	
}
