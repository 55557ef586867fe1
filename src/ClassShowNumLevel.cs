using UnityEngine;
using UnityEngine.UI;

public class ClassShowNumLevel : MonoBehaviour
{
	private void Start()
	{
		string text = ClassLevelController.NumLevel.ToString();
		// Both the main text and its dark copy show the same label.
		this.textLevel.text = "L-" + text;
		this.textLevelBlack.text = "L-" + text;
	}

	private void Update()
	{
	}

	public Text textLevel;

	public Text textLevelBlack;
}
