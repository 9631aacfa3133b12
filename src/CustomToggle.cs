/*
 * A sliding on/off switch built from three UI images that also runs in edit mode. The circle's x
 * position holds the real state. Update recolours the images from isEnabled, then syncs isEnabled
 * to the circle's side (positive x means on) and raises OnToggleEnabled or OnToggleDisabled when
 * it flips. A button click slides the circle to the mirrored x. SetDefault places the circle on
 * the chosen side and matches isEnabled, so no event fires.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CustomToggle:MonoBehaviour {

    public Image toggleBackground;
    public Image toggleBorder;
    public Image toggleCircle;

    public Color toggleBackgroundEnabled;
    public Color toggleBackgroundDisabled;

    public Color toggleBorderEnabled;
    public Color toggleBorderDisabled;

    public Color toggleCircleEnabled;
    public Color toggleCircledDisabled;

    public bool isEnabled;
	public event Action OnToggleDisabled;
	public event Action OnToggleEnabled;

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(Switch);    
	}
	
	// Update is called once per frame
	void Update () {
        
        if (isEnabled)
        {
            toggleBackground.color = toggleBackgroundEnabled;
            toggleBorder.color = toggleBorderEnabled;
            toggleCircle.color = toggleCircleEnabled;
        }
        else
        {
            toggleBackground.color = toggleBackgroundDisabled;
            toggleBorder.color = toggleBorderDisabled;
            toggleCircle.color = toggleCircledDisabled;
        }

        // An x of exactly 0 counts as off.
        if (toggleCircle.GetComponent<RectTransform>().localPosition.x > 0)
        {
            if (!isEnabled)
            {
                isEnabled = true;
                if(OnToggleEnabled!=null) OnToggleEnabled();
            }
        }
        else
        {
            if (isEnabled)
            {
                isEnabled = false;
                if (OnToggleDisabled != null) OnToggleDisabled();
            }
        }
    }

    private void Switch() {
		// Removing the listener ignores further clicks until the slide finishes and adds it back.
		GetComponent<Button>().onClick.RemoveAllListeners();
		StartCoroutine(CircleTranslation());
    }

	public void SetDefault(bool isEnabledDefault) {
		isEnabled = isEnabledDefault;

		if (isEnabledDefault)
		{
			Vector3 localPosition = toggleCircle.GetComponent<RectTransform>().localPosition;
			// Only the sign of x changes, so the circle keeps its distance from the centre on
			// either side.
			localPosition.x = Mathf.Abs(localPosition.x);
			toggleCircle.GetComponent<RectTransform>().localPosition = localPosition;
		}
		else
		{
			Vector3 localPosition = toggleCircle.GetComponent<RectTransform>().localPosition;
			localPosition.x = -Mathf.Abs(localPosition.x);
			toggleCircle.GetComponent<RectTransform>().localPosition = localPosition;
		}
	}
	 

    IEnumerator CircleTranslation()
    {
        gameObject.SetActive(true);
        float elapsedTime = 0f;

        float min = toggleCircle.GetComponent<RectTransform>().localPosition.x;
        // The slide targets the mirrored position; from x -20, for example, it moves to 20 over
        // 0.4 seconds.
        float max = - toggleCircle.GetComponent<RectTransform>().localPosition.x;

        Vector3 v3Clone = toggleCircle.GetComponent<RectTransform>().localPosition;
        while (v3Clone.x != max)
        {
            // Lerp clamps its fraction at 1, so x lands exactly on max and the loop can end.
            v3Clone.x = Mathf.Lerp(min, max, elapsedTime / 0.4f);
			toggleCircle.GetComponent<RectTransform>().localPosition = v3Clone;
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            if (v3Clone.x == max)
            {
               
				GetComponent<Button>().onClick.AddListener(Switch);
            }
        }
        


    }
}
