using UnityEngine;
 
// Animates a projector by looping through an array of textures.
public class AnimatedProjector : MonoBehaviour {

    public Texture2D[] frames;	// The texture sequence for the animation.
    public float fps = 30;	// The number of frames played per second.
 
    private int frameIndex;	// The index of the current frame.
    private Projector projector;	// A reference to attached Projector.
 
    void Start () {
        projector = GetComponent<Projector>();
        // Shows the first frame immediately; otherwise nothing is projected until the first
        // interval passes.
        NextFrame();	// Kickstart this animation sequence.
 
        // Repeats every 1/fps seconds (fps 30 gives about 0.033 s). fps must be above zero and
        // frames must not be empty.
        InvokeRepeating("NextFrame", 1 / fps, 1 / fps);
    }
 
    void NextFrame () {
        // This applies the current texture to the cookie (shadow) channel of this material.
        projector.material.SetTexture("_ShadowTex", frames[frameIndex]);
 
        // Progresses the texture sequence.
        frameIndex = (frameIndex + 1) % frames.Length;
    }
}
