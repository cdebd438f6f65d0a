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
			// A new material copy is made from the shared material every frame to apply
			// renderQueue. The previous copy is not destroyed; only the last one is destroyed in
			// OnDestroy.
			mMat = new Material (ren.sharedMaterial);
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
		}
	}

	void OnDestroy ()
	{
		if (mMat != null) {
			Destroy (mMat);
		}
	}
}
