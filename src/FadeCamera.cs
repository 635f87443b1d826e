using UnityEngine;

public class FadeCamera : MonoBehaviour
{
	Texture2D m_FadeTexture;		
	GUIStyle m_BackgroundStyle = new GUIStyle();
	Color m_CurrentScreenOverlayColor = new Color(0, 0, 0, 0);
	Color m_TargetScreenOverlayColor = new Color(0, 0, 0, 0);
	Color m_DeltaColor = new Color(0, 0, 0, 0);
	int m_FadeGUIDepth = -1000;
	private bool mod;
	
	void Awake()
	{
		// The overlay colour lives in this single pixel, which the style stretches across the
		// screen.
		m_FadeTexture = new Texture2D(1, 1);
		m_BackgroundStyle.normal.background = m_FadeTexture;
		SetScreenOverlayColor(m_CurrentScreenOverlayColor);
		mod = false;
	}
	
	void OnGUI()
	{	
		// OnGUI runs for every GUI event, so the fade steps only in the frame's Repaint pass.
		if (m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor && Event.current.type == EventType.Repaint)
		{
			// Only alpha is compared. The colour snaps to the target once the remaining gap is
			// smaller than one frame's step, so it does not overshoot.
			if (Mathf.Abs(m_CurrentScreenOverlayColor.a - m_TargetScreenOverlayColor.a) 
			    < Mathf.Abs(m_DeltaColor.a) * Time.deltaTime)
			{
				m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
				SetScreenOverlayColor(m_CurrentScreenOverlayColor);	
				m_DeltaColor = new Color(0, 0, 0, 0);
			}
			else
			{
				SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime);
			}
		}
		
		if (m_CurrentScreenOverlayColor.a > 0)
		{
			GUI.depth = m_FadeGUIDepth;
			// The rect reaches 10 pixels past the top-left corner, so that edge is covered
			// completely.
			GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), m_FadeTexture, m_BackgroundStyle);
		}
	}
	
	public void SetScreenOverlayColor(Color newScreenOverlayColor)
	{
		m_CurrentScreenOverlayColor = newScreenOverlayColor;
		m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
		m_FadeTexture.Apply();
	}
	
	public void StartFade(Color newScreenOverlayColor, float fadeDuration)
	{
		// A new fade ends a reverse fade still running.
		mod = false;
		// A duration of zero or less applies the colour at once.
		if (fadeDuration <= 0.0f)
		{
			SetScreenOverlayColor(newScreenOverlayColor);
		}
		else
		{
			// Fades always start from transparent black. Fading to alpha 1 over 2 s gives a step
			// of 0.5 per second.
			m_CurrentScreenOverlayColor = new Color(0, 0, 0, 0);
			m_TargetScreenOverlayColor = newScreenOverlayColor;
			m_DeltaColor = (m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration;
		}
	}
	
	public void ReversFade(Color newScreenOverlayColor, float fadeDuration)
	{
		m_CurrentScreenOverlayColor = newScreenOverlayColor;
		mod = true;
	}

	void Update(){
		if (mod){
			// Drops alpha by 0.65 per second and stops at 0.1 or below, where the colour becomes the
			// target so OnGUI stops rewriting it. The texture itself only changes through
			// SetScreenOverlayColor.
			m_CurrentScreenOverlayColor.a -= 0.65f * Time.deltaTime;
			if (m_CurrentScreenOverlayColor.a <= 0.1f){
			 mod = false;
			 m_TargetScreenOverlayColor = m_CurrentScreenOverlayColor;
			 SetScreenOverlayColor(m_CurrentScreenOverlayColor);
			} 
		}
	}
}
