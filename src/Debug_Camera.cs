/*
 * Provides a debug panel for tuning the game camera, using one script on several UI objects whose
 * GameObject name selects the behaviour. Dragging on "CameraDebug" moves a cursor, and its local
 * position sets the camera's height offset and distance. "CamRotate" maps a slider to the X angle,
 * and labels show live values. Save buttons store the current values in PlayerPrefs under main or
 * sub keys, and "Btn_Default" resets the camera mode.
 */
using UnityEngine;

public class Debug_Camera : MonoBehaviour {

	Vector3 pos;
	public Camera ui_Camera;
	public GameObject cur;
	bool press;

	void Start() {
		SetCur();
	}

	void Update() {

		// The press flag is set only on the "CameraDebug" object, so only that object follows the
		// mouse.
		if (press)
			UpdateCamera();

		if (name == "Label_Dist") {
			GetComponent<UILabel>().text = Singleton<ZooGameCamera>.inst.distance.ToString();
		}
		else if (name == "Label_Height") {
			GetComponent<UILabel>().text = Singleton<ZooGameCamera>.inst.heightOffset.ToString();
		}
		else if (name == "Label_Rotate") {
			GetComponent<UILabel>().text = ((int)Singleton<ZooGameCamera>.inst.angle_x).ToString();
		}
		else if (name == "CamRotate") {
			// The slider's 0 to 1 range is scaled to 0 to 89 degrees each frame; for example, a
			// slider value of 0.5 gives an angle of 44.5.
			Singleton<ZooGameCamera>.inst.angle_x = transform.Find("Slider").GetComponent<UISlider>().value * 89;
		}

	}

	void OnPress(bool isPressed) {
		if (name == "CameraDebug") {
			if (isPressed)
				press = true;
			else
				press = false;
		}
		if (name == "Thumb") {
			// While the thumb is held, smoothing is raised to 1000 and then returned to 5 on
			// release.
			if (isPressed)
				Singleton<ZooGameCamera>.inst.smooth = 1000;
			else
				Singleton<ZooGameCamera>.inst.smooth = 5;
		}
	}

	void OnClick() {
		if (name == "Btn_SaveMain") {
			// Values are saved as strings with ToString, so reading them back needs a float parse.
			PlayerPrefs.SetString("Camera_HeightOffset", Singleton<ZooGameCamera>.inst.heightOffset.ToString());
			PlayerPrefs.SetString("Camera_Dist", Singleton<ZooGameCamera>.inst.distance.ToString());
			PlayerPrefs.SetString("Camera_AngleX", Singleton<ZooGameCamera>.inst.angle_x.ToString());
		}
		else if (name == "Btn_SaveSub") {
			PlayerPrefs.SetString("SubCamera_HeightOffset", Singleton<ZooGameCamera>.inst.heightOffset.ToString());
			PlayerPrefs.SetString("SubCamera_Dist", Singleton<ZooGameCamera>.inst.distance.ToString());
			PlayerPrefs.SetString("SubCamera_AngleX", Singleton<ZooGameCamera>.inst.angle_x.ToString());
		}
		else if (name == "Btn_Default") {
			Singleton<ZooGameCamera>.inst.cameraMode = ZooGameCamera.CameraMode.Default;
		}
	}
	
	void SetCur() {
		if (name == "CameraDebug") {
			// Places the cursor from the current camera values; for example, a height offset of
			// 0.5 gives x = 25, and a distance of 20 gives y = 60.
			float x = (0.75f - Singleton<ZooGameCamera>.inst.heightOffset) * 100;
			float y = (26 - Singleton<ZooGameCamera>.inst.distance) * 10;
			cur.transform.localPosition = new Vector3(x, y, 0);
		}
		if (name == "CamRotate") {
			// Dividing by 89 turns the camera angle back into the slider's 0 to 1 range.
			transform.Find("Slider").GetComponent<UISlider>().value = Singleton<ZooGameCamera>.inst.angle_x / 89;
		}
	}

	void UpdateCamera() {
		pos = Input.mousePosition;
		// The screen-space z is zeroed before the UI camera converts the point to world space, and
		// the cursor is then placed at that world point.
		pos.z = 0;

		pos = ui_Camera.camera.ScreenToWorldPoint(pos);

		cur.transform.position = pos;

		// The values are read back from the cursor's local position; for example, a local x of 50
		// gives a height offset of 0.5, and a local y of -40 gives a distance of 22.
		Singleton<ZooGameCamera>.inst.heightOffset = (cur.transform.localPosition.x / 100);
		Singleton<ZooGameCamera>.inst.distance = 26 + (cur.transform.localPosition.y / 10);
	}

}
