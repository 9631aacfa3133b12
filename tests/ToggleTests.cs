/*
 * Drives the custom toggle through its button and checks the knob position, colour and event
 * counts, including a click made mid-slide.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameTests;

public class ToggleTests {

	[Fact]
	public void AClickSlidesTheToggleOverAndAClickDuringTheSlideIsIgnored() {
		CustomToggle toggle = Scene.Build (1).toggle;
		int enabled = 0, disabled = 0;
		toggle.OnToggleEnabled += () => enabled++;
		toggle.OnToggleDisabled += () => disabled++;
		Button button = toggle.GetComponent<Button> ();
		RectTransform knob = toggle.toggleCircle.GetComponent<RectTransform> ();
		Run (0.1f);

		button.onClick.Invoke ();
		Run (0.2f);
		// Still inside the slide started 0.2 seconds earlier, so this click must change nothing.
		button.onClick.Invoke ();
		Run (0.3f);
		Assert.Equal (20, knob.localPosition.x);
		Assert.Equal ((1, 0), (enabled, disabled));
		Assert.Equal (toggle.toggleBackgroundEnabled, toggle.toggleBackground.color);

		button.onClick.Invoke ();
		Run (0.5f);
		Assert.Equal (-20, knob.localPosition.x);
		Assert.Equal ((1, 1), (enabled, disabled));

		// Checked with no frames run, so SetDefault moves the knob at once.
		toggle.SetDefault (true);
		Assert.Equal (20, knob.localPosition.x);
		Assert.True (toggle.isEnabled);
	}
}
