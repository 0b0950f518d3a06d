using UnityEngine;

// Scrolls the textures on a given material.

public class ScrollingUVs : MonoBehaviour {

// The index of the material to scroll uvs on.

public int materialIndex = 0;

// The speed to scroll the material.

public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );

// The name of the shader texture parameter to scroll.

public string textureName = "_MainTex";


Vector2 uvOffset = Vector2.zero;


void LateUpdate()

{

// The offset keeps growing while the renderer is disabled, so scrolling resumes at the advanced
// position.
uvOffset += ( uvAnimationRate * Time.deltaTime );

if( GetComponent <Renderer>().enabled )

{

GetComponent <Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );

}

}

}
