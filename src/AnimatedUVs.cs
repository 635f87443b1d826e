using UnityEngine;
 
// Animates a material's UV coordinates along each frame
public class AnimatedUVs : MonoBehaviour {
 
    public int materialIndex = 0; // The material whose UVs are being changed
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f ); // The UV change per second
    public string textureName = "_MainTex";  // The texture's ID in the shader
 
    Vector2 uvOffset = Vector2.zero; // The current UV offset over time
 
    void LateUpdate()
    {
        // The offset keeps growing: a rate of (1, 0) gives an offset of (2, 0) after two seconds.
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        if(renderer.enabled)
        {
            // materialIndex must be below the renderer's material count.
            renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
        }


    }
}
