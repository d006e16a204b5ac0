/*
 * Toggles a depth-of-field image effect from a UI button. The label shows its state as "DepthTrue"
 * or "DepthFalse".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class ceshi : MonoBehaviour
{
    public DepthOfFieldDeprecated theDeph;
    public Text blurText, blurmovieText, depthText;

    void Start()
    {
        depthText.text = "Depth" + theDeph.enabled.ToString();
    }

    public void OnUpdateDepth()
    {
        theDeph.enabled = !theDeph.enabled;
        depthText.text = "Depth" + theDeph.enabled.ToString();
    }
}
