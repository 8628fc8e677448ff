using UnityEngine;

public class Push : MonoBehaviour
{
    public GameObject frontLeg;
    Vector3 frontLegRotationAngle;

    public GameObject backLeg;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(Input.GetMouseButton(0))
        {
            gameObject.GetComponent<Rigidbody2D>().velocity  = new Vector2(0,25);
            Debug.Log("Force Added");
        }

	}


    void HandleFrontLeg()
    {

    }

    void HandleBackLeg()
    {

    }
}
