using UnityEngine;

public class CreateAdMob : MonoBehaviour
{

	public GameObject instAdMobAdd;

	// Use this for initialization
	void Start()
	{

		// Looks up by the prefab's name so only one ad object exists across scenes; the clone is
		// renamed to match for the same reason.
		GameObject admob = GameObject.Find( this.instAdMobAdd.name );
		if ( admob == null )
		{
			GameObject gob = Instantiate( this.instAdMobAdd );
			gob.name = this.instAdMobAdd.name;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
