/*
 * Scrolls the main texture of this object's own material instance by uvAnimationRate per second.
 */
using UnityEngine;

public class animacijaMaterijala : MonoBehaviour {


    public Vector2 uvAnimationRate = new Vector2( 1.0f, 1.0f );
    Material mat=null;
    MeshRenderer MeshRenderer;
    Vector2 uvOffset = Vector2.zero;

    void Start()
    {
        MeshRenderer = GetComponent<MeshRenderer>();
        mat = MeshRenderer.material;
         
		
		
	}


	void Update () 
    {
        if( mat != null ) 
        {
                // Only x wraps. With rate (1, 1), x returns to 0 about once a second while y keeps
                // growing.
                if(uvOffset.x>=1f)
                {
                    uvOffset.x=0;
                }
                uvOffset += ( uvAnimationRate * Time.deltaTime );
                mat.mainTextureOffset = uvOffset;
            
        }
        
	}


}
