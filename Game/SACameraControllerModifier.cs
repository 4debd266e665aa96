/*
 * Applies an SA value to a CameraController. Each flag set in mode runs its change, in the order
 * position, target, speed.
 */
using UnityEngine;

public class SACameraControllerModifier : SABaseModifier
{
    [Mask]
	public Mode mode;
	public float threshold = 1f;
	public float minimumTime = 0.5f;
	
	public enum Mode
	{
		/// <summary>
		/// The values are separate bits, so several modes can be combined in mode.
		/// </summary>
		PositionFinished = (1 << 0),
		TargetFinished   = (1 << 1),
		Speed              = (1 << 2),
	}
	
	public override void SAPerformAction(GameObject go, float value)
	{
        CameraController controller = go.GetComponent<CameraController>(); 
       
        if (controller != null)
		{
            if ((mode & Mode.PositionFinished) != 0) {
                ChangePositionFinished(controller, value);
            }
            if ((mode & Mode.TargetFinished) != 0) {
                ChangeTargetFinished(controller, value);
            }
            if ((mode & Mode.Speed) != 0) {
                ChangeSpeed(controller, value);
            }
		}
	}

    private void ChangePositionFinished(CameraController controller, float value) {
        // The flag is latched: once true it stays true. It is only set when value reaches
        // threshold and the controller's time has reached minimumTime. Speed runs after this
        // check, so its addition to time only affects later calls.
        controller.isPositionFinished = (controller.isPositionFinished || (value >= threshold && controller.time >= minimumTime));
    }

    private void ChangeTargetFinished(CameraController controller, float value) {
        controller.isTargetFinished = (controller.isTargetFinished || (value >= threshold && controller.time >= minimumTime));
    }

    private void ChangeSpeed(CameraController controller, float value) {
        controller.time += value;
    }
}
