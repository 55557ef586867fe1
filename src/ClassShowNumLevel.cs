/*
 * Shows the current level number with an L- prefix in both the main text and its black copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassShowNumLevel : MonoBehaviour
{
	private void Start()
	{
		string numLevel = ClassLevelController.NumLevel.ToString();
		this.textLevel.text = "L-" + numLevel;
		this.textLevelBlack.text = "L-" + numLevel;
	}

	private void Update()
	{
	}

	public Text textLevel;

	public Text textLevelBlack;
}
