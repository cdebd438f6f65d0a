using UnityEngine;

/** 
 * UI Items are rendererd put in to "UI" Sorting Layer. That's why we cannot set Order In Layer, It will be always 0. 
 * So we need to use render queue to set order of UI items, Particles also. 
 * This component is used to set render queue of UI item.
 * */
public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue;

	Material mMat;
	Renderer ren;

	void Start ()
	{
		ren = GetComponent<Renderer> ();
		if (ren == null) {
			// Falls back to the Renderer on the ParticleSystem's GameObject so particles can also
			// be ordered.
			ParticleSystem ps = GetComponent<ParticleSystem> ();
			if (ps != null) {
				ren = ps.GetComponent<Renderer> ();
			}
		}
	}

	void Update ()
	{
		if (ren != null) {
			// The shared material is copied once; renderQueue is applied to that copy every frame,
			// and the copy is destroyed in OnDestroy.
			if (mMat == null) {
				mMat = new Material (ren.sharedMaterial);
				ren.material = mMat;
			}
			mMat.renderQueue = renderQueue;
		}
	}

	void OnDestroy ()
	{
		if (mMat != null) {
			Destroy (mMat);
		}
	}
}
