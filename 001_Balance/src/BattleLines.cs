/*
 * Maps battlefield grid coordinates to world positions inside 85% of the main camera's width and
 * 75% of its height. Awake derives the world size of one grid unit per axis. For example, camera x
 * bounds of -10 to 10 with a battlefield width of 17 give lineWidth (8.5 + 8.5) / 17 = 1.
 */
using UnityEngine;

public class BattleLines : MonoBehaviour {
	private float leftLineXPos;
	private float rightLineXPos;

	private float upYPos;
	private float downYPos;

	private float lineWidth;
	private float lineHeight;

	public float cardHeight = 2;
	public float heightOffset = 10;
	
	[SerializeField]
	protected float yToZ = 3;

	[SerializeField]
	protected float yToX = 0.1f;

	[SerializeField]
	protected float yOffset = -2;

	private void Awake() {
		var xBorderRatio = 0.85f;
		leftLineXPos = CameraExtensions.BoundsMin(Camera.main).x * xBorderRatio;
		rightLineXPos = CameraExtensions.BoundsMax(Camera.main).x * xBorderRatio;

		var yBorderRatio = 0.75f;
		downYPos = CameraExtensions.BoundsMin(Camera.main).y * yBorderRatio;
		upYPos = CameraExtensions.BoundsMax(Camera.main).y * yBorderRatio;

		lineWidth = (rightLineXPos - leftLineXPos) / B.battleSettings.battleFieldWidth;
		lineHeight = (upYPos - downYPos) / B.battleSettings.battleFieldHeight;
	}

	public Vector3 GetPosition(Vector position) {
		// x is skewed left by y·yToX, y is shifted by yOffset, and z grows with y·yToZ, so higher
		// rows sit further back.
		return new Vector3(lineWidth * (float)(position.x - position.y * yToX), yOffset + lineHeight * (float)position.y, (float)(position.y * yToZ));
	}

	public float GetWidth(Vector position, double width)
	{
		return (float)(lineWidth * width);
	}

	public float GetMoveSpeed(double speed) {
		return (float)(lineWidth * speed);
	}

	public float GetXPositionForLine(int line) {
		return lineWidth * line;
	}

	public float GetLineWidth() {
		return lineWidth;
	}

}
