/*
 * Shows this object's own label for English and, for any other language, switches to newLabel
 * filled from WordResources by key; it can then shrink that label for Russian.
 */
using UnityEngine;

public class LocalizationLabel : MonoBehaviour 
{
    public string key = string.Empty;
    public UILabel newLabel;
    public string suffix = string.Empty;
    public bool isUpper = false;
    public bool specScale = true;

    private Vector3 originalScale = Vector3.one;
    private bool isScaleSeted = false;

	// Use this for initialization
	void Awake () 
    {
        // The unscaled size is captured once, so repeated ResetLanguage calls scale from the
        // original and the Russian shrink does not compound.
        if (!isScaleSeted)
        {
            originalScale = newLabel.transform.localScale;
            isScaleSeted = true;
        }
        ResetLanguage();
            
	}
	
    public void ResetLanguage()
    {
        if (!isScaleSeted)
        {
            if (newLabel == null)
            {
                Debug.Log(gameObject.transform.parent.name + "/" + gameObject.transform.name);
            }
            originalScale = newLabel.transform.localScale;
            isScaleSeted = true;
        }
        
        // For English this object stays shown and the translated label is hidden; otherwise the
        // reverse holds, and the text can be upper-cased before suffix is appended.
        if (Profile.Language.Equals("English"))
        {
            this.gameObject.SetActive(true);
            newLabel.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(false);
            newLabel.gameObject.SetActive(true);

            if (isUpper)
            {
                newLabel.text = WordResources.GetWord(key, Profile.Language).ToUpper() + suffix;
            }
            else
            {
                newLabel.text = WordResources.GetWord(key, Profile.Language) + suffix;
            }
        }

        if (specScale)
        {
            if (Profile.Language.Equals("Russian"))
            {
                // Russian text gets 70% width and 85% height, and z is set to 1.
                newLabel.transform.localScale = new Vector3(originalScale.x * 0.7f, originalScale.y * 0.85f, 1);
            }
            else
            {
                newLabel.transform.localScale = originalScale;
            }
        }
    }
}
