/*
 * Egg part animated under the name "ochki". Incoming frame numbers are folded into a smaller range
 * before reaching the base class.
 */
using UnityEngine;

public class ClassEggOchki : ClassPartEgg {
	
	// Use this for initialization
	public override void Start () {
		nameAnim = "ochki";
		base.Start ();
	}

	public override void gotoAndStopNumFrame(int numFrame) {
		// The chained checks fold frames: 11, 21, 26, 31 and 36 become 6, and so on up to 15, 25,
		// 30, 35 and 40 becoming 10. Each result is 6 to 10, which no later check matches, so each
		// input is remapped at most once. For example, 23 becomes 8, and 5 passes unchanged.
		switch (numFrame) {
		case 11:
		case 21:
		case 26:
		case 31:
		case 36:
			{
				numFrame = 6;
				break;
			}
		}

		switch (numFrame) {
		case 12:
		case 22:
		case 27:
		case 32:
		case 37:
			{
				numFrame = 7;
				break;
			}
		}

		switch (numFrame) {
		case 13:
		case 23:
		case 28:
		case 33:
		case 38:
			{
				numFrame = 8;
				break;
			}
		}

		switch (numFrame) {
		case 14:
		case 24:
		case 29:
		case 34:
		case 39:
			{
				numFrame = 9;
				break;
			}
		}

		switch (numFrame) {
		case 15:
		case 25:
		case 30:
		case 35:
		case 40:
			{
				numFrame = 10;
				break;
			}
		}
		// Frames 16 to 20 shift down by 5; for example, 18 becomes 13.
		if (numFrame == 16) {
			numFrame = 11;
		}
		if (numFrame == 17) {
			numFrame = 12;
		}
		if (numFrame == 18) {
			numFrame = 13;
		}
		if (numFrame == 19) {
			numFrame = 14;
		}
		if (numFrame == 20) {
			numFrame = 15;
		}

		base.gotoAndStopNumFrame (numFrame);
	}
}
