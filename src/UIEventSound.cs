/*
 * Plays the configured clip through AudioPlayerController when the UI event chosen by trigger
 * arrives, after a delay of up to five seconds. canPlay blocks sound when this component, or a
 * UIButton on the same object, is disabled.
 */
using UnityEngine;

public class UIEventSound : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		Custom,
	}
	public Audio.AudioClips.AudioClipRef audioClipRef;
	public Trigger trigger = Trigger.OnClick;

	/// <summary>
	/// Last hover or press state. For OnMouseOver and OnPress, a repeated event with the same state
	/// is ignored.
	/// </summary>
	bool mIsOver = false;
	[Range(0f, 5f)]
	public float Delay;

	bool canPlay
	{
		get
		{
			if (!enabled) return false;
			UIButton btn = GetComponent<UIButton>();
			return (btn == null || btn.isEnabled);
		}
	}

	// Use this for initialization
	void Start()
	{
		
	}

	void OnHover(bool isOver)
	{
		if (trigger == Trigger.OnMouseOver)
		{
			if (mIsOver == isOver) return;
			mIsOver = isOver;
		}
		if (canPlay && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)))
            PlaySound();
	}

	void OnPress(bool isPressed)
	{
		if (trigger == Trigger.OnPress)
		{
			if (mIsOver == isPressed) return;
			mIsOver = isPressed;
		}
		if (canPlay && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
            PlaySound();
	}

	void OnClick()
	{
		if (canPlay && trigger == Trigger.OnClick)
            PlaySound();
	}

	/// <summary>
	/// Deselection, or selection under controller input, is passed on as hover out or hover in.
	/// </summary>
	void OnSelect(bool isSelected)
	{
		if (canPlay && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	public void PlaySound()
	{
        AudioPlayerController.Instance.PlayClip(audioClipRef,Delay,false);
	}
}
