/*
 * Fades a mesh out by lowering the shader's global alpha from 1 to 0 over alphaAnimPlayTime
 * seconds, starting from Start.
 */
using UnityEngine;

public class CsFadeOut : MonoBehaviour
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

        // Alpha is the remaining fraction. With a 2 second play time and 1.5 seconds left, 0.5 *
        // 1.5 = 0.75, and once the countdown reaches 0 it holds at 0.
        alpha =(1 / alphaAnimPlayTime) * curPlayTime;
        if (isAnim)
            curPlayTime -= Time.deltaTime;

        transform.GetComponent<MeshRenderer>().material.SetFloat(ShaderPropertyIDs._GlobalAlpha, alpha);
    }
}
