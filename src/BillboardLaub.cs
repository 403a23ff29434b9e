using UnityEngine;

public class BillboardLaub : MonoBehaviour
{
	//cache reference to main camera's transform
	Transform mainCamTransform;
	//cache my own transform
	Transform cachedTransform;
	// Use this for initialization
	void Start()
	{
		// cache non-static types of object transform
		
		mainCamTransform = Camera.main.transform;
		cachedTransform = transform;
	}
	
	// Update is called once per frame
	void Update()
	{
		Vector3 laubFacing = mainCamTransform.position - cachedTransform.position;
		
		//remove blad rotation
		laubFacing.x =laubFacing.z = 0f;
		
		// Aims at the camera's x and z at this object's own height, so it turns only about the
		// vertical axis.
		cachedTransform.LookAt(mainCamTransform.position - laubFacing);
		
	}
}
