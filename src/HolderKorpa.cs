/*
 * Holds the bought items. It destroys all of them when enabled, and on each DodataHrana message it
 * removes one child once there are more than 50 and then spaces the children along z.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour
{

	void OnEnable ()
	{
		if(transform.childCount > 0)
		{
			for(int i = transform.childCount - 1; i > -1; i--)
			{
				Destroy(transform.GetChild(i).gameObject);
			}
		}
	}

	public void DodataHrana()
	{	
		if(transform.childCount > 50)
		{
			// Destroy takes effect at the end of the frame, so the loop below still sees this
			// child. Because the caller adds items as the first sibling, this last child is the
			// oldest.
			Destroy(transform.GetChild(transform.childCount - 1).gameObject);
		}

		for(int i = 0; i < transform.childCount; i++)
		{
			Transform tr = transform.GetChild(i);
			// Depth follows sibling order, so the child at index 3 gets z 0.09.
			tr.localPosition = new Vector3(tr.localPosition.x, tr.localPosition.y, i * .03f);
		}


	}
}
