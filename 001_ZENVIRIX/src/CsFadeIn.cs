/*
 * Fades a mesh in by raising the shader's global alpha from 0 to 1 over alphaAnimPlayTime seconds,
 * starting when the component starts.
 */
using UnityEngine;


public class CsFadeIn : MonoBehaviour
{
    public float alphaAnimPlayTime;
    private float curPlayTime;
    private bool isAnim;
    private float alpha;

    // Use this for initialization
    void Start()
    {
        ResetFade();
    }

    void ResetFade()
    {
        curPlayTime = alphaAnimPlayTime;
        isAnim = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (curPlayTime <= 0.0f)
        {
            curPlayTime = 0.0f;
            isAnim = false;
        }

        // Alpha is the elapsed fraction. With a 2 second play time and 1.5 seconds left, 1 - 0.5 *
        // 1.5 = 0.25, and at 0 left it stays at 1.
        alpha = 1 - ((1 / alphaAnimPlayTime) * curPlayTime);
        if (isAnim)
            curPlayTime -= Time.deltaTime;

        transform.GetComponent<MeshRenderer>().material.SetFloat(ShaderPropertyIDs._GlobalAlpha, alpha);
    }
}
