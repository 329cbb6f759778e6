using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform Bike;
	
	private RMCRealisticMotorcycleController MotorController;
	
	// The target we are following
	[SerializeField]
	private Transform target;
	// The distance in the x-z plane to the target
	[SerializeField]
	private float distance = 10.0f;
	// the height we want the camera to be above the target
	[SerializeField]
	private float height = 5.0f;
	[SerializeField]
	private float rotationDamping;
	[SerializeField]
	private float heightDamping;

	void Start ()
	{
		// Relies on the bike's child order. This throws if no controller exists or a child index
		// is missing.
		target = GameObject.FindObjectOfType<RMCRealisticMotorcycleController>().transform.GetChild (1).transform.GetChild (4).transform;
		Bike = GameObject.FindObjectOfType<RMCRealisticMotorcycleController> ().transform.GetChild (1).transform.GetChild (4).transform.GetChild (21).transform;
		// PlayerPrefs persist between runs, so the shared controls are cleared at start.
		PlayerPrefs.SetFloat ("steer", 0f);
		PlayerPrefs.SetFloat ("race", 0f);
		PlayerPrefs.SetInt ("cam",0);
		MotorController = GameObject.FindObjectOfType<RMCRealisticMotorcycleController> ();
	}

	void LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target) return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw sets the offset, so pitch and roll never tilt it. With distance 10 and yaw 90°,
		// the camera sits 10 m along -x.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		// Always look at the target
		transform.LookAt(target);
	}

	public void PointrRace_up()
	{	
		MotorController.IdleState = true;
		MotorController.RaceState = false;
		PlayerPrefs.SetFloat ("race", 0f);
	}

	public void PointrRace_Down()
	{
		MotorController.IdleState = false;
		MotorController.RaceState = true;
		PlayerPrefs.SetFloat ("race", 1f);
	}

	public void Pointrbreak_up()
	{	
		PlayerPrefs.SetFloat ("race", 0f);
		MotorController.ReverseState = false;
		MotorController.IdleState = true;
	}

	public void Pointrbreak_Down()
	{	
		// "race" is 1 for throttle, -1 for brake or reverse, and 0 when released.
		PlayerPrefs.SetFloat ("race", -1f);
		MotorController.ReverseState = true;
		MotorController.IdleState = false;
	}

	public void PointrRight_up()
	{	
		Bike.GetComponent<Animation> ().CrossFade ("RTCenter", 1f);
		PlayerPrefs.SetFloat ("steer", 0f);
	}

	public void PointrRight_Down()
	{		
		Bike.GetComponent<Animation> ().CrossFade ("CTRight", 1f);
		print ("Rightanim");
		PlayerPrefs.SetFloat ("steer", 0.4f);
	}

	public void PointrLeft_up()
	{	
		Bike.GetComponent<Animation> ().CrossFade ("LTCenter", 1f);
		PlayerPrefs.SetFloat ("steer", 0f);
	}

	public void PointrLeft_Down()
	{		
		Bike.GetComponent<Animation> ().CrossFade ("CTLeft", 1f);
		PlayerPrefs.SetFloat ("steer", -0.4f);
	}

	public void camchange()
	{
		print ("Cam");
		PlayerPrefs.SetInt ("cam", 1);
		// "cam" stays 1 only until resetcam runs about 0.01 s later, so it acts as a one-shot
		// signal. Invoke finds resetcam by its name string, so renaming that method silently
		// breaks the reset.
		Invoke ("resetcam", 0.01f);
	}

	void resetcam()
	{
		PlayerPrefs.SetInt ("cam", 0);
	}
}
