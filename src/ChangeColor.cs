/*
 * Sets one colour channel on the object's renderer material, or on its light when there is no
 * renderer, and picks a random opaque colour on a pointer click. SetRed, SetGreen and SetBlue pass
 * channel 0, 1 or 2 to OnValueChanged, which reads the current colour, replaces that channel and
 * writes the colour back.
 */
using UnityEngine;

/// <summary>
/// Handles change color of Leaves in scene
/// </summary>
public class ChangeColor : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {

	void OnEnable()
	{
	}

	public void SetRed(float value)
	{
		OnValueChanged(value, 0);
	}

	public void SetGreen(float value)
	{
		OnValueChanged(value, 1);
	}

	public void SetBlue(float value)
	{
		OnValueChanged(value, 2);
	}

	public void OnValueChanged(float value, int channel)
	{
		// White is used when neither component is present, and in that case nothing is written
		// back.
		Color colour = Color.white;

		if(GetComponent<Renderer>() != null)
		{
			colour = GetComponent<Renderer>().material.color;
		}
		else if (GetComponent<Light>() != null)
		{
			colour = GetComponent<Light>().color;
		}

		// Color's indexer accepts 0 to 3 for r, g, b and a, and throws for any other channel.
		colour[channel] = value;

		if(GetComponent<Renderer>() != null)
		{
			GetComponent<Renderer>().material.color = colour;
		}
		else if (GetComponent<Light>() != null)
		{
			GetComponent<Light>().color = colour;
		}
	}

	public void OnPointerClick (UnityEngine.EventSystems.PointerEventData data)
	{
		if(GetComponent<Renderer>() != null)
		{
			GetComponent<Renderer>().material.color = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value, 1);
		}
		else if (GetComponent<Light>() != null)
		{
			GetComponent<Light>().color = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value, 1);
		}
	}
}
