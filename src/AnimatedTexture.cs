using UnityEngine;
 
// Animates a material by looping through an array of textures.
public class AnimatedTexture : MonoBehaviour {

	public Texture2D[] frames; // The texture sequence to be looped through.
    public float fps = 30; // Frames per Second

    private int frameIndex; // The index of the current frame.
    private MeshRenderer rendererMy; // Reference to the attached MeshRenderer Component



	// Use this for initialization
	void Start () {
        // Shows the first frame at once instead of waiting one interval.
        rendererMy = GetComponent<MeshRenderer>();
        NextFrame();

		InvokeRepeating("NextFrame", 1 / fps, 1 / fps);
	}

    /// <summary>
    /// Writes to the shared material, so every renderer using this material animates in step.
    /// </summary>
    void NextFrame () {
		// this applies the current texture to the shared material.
		rendererMy.sharedMaterial.SetTexture("_MainTex", frames[frameIndex]);

        // Advances the texture sequence.  Uses modulus to allow overflow from last texture to first.
        frameIndex = (frameIndex + 1) % frames.Length;
    }
}
