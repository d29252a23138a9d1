/*
 * Level-select button that sets GameManager's selected level index on click. It then raises a
 * static event so every button with useSelectedColor recolors itself: the chosen one gets
 * selectedImageColor and the rest their original color. Buttons for levels that PlayerData does
 * not report as completed are made non-interactable and get no click handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class LevelButton : MonoBehaviour
{

	public delegate void LevelButtonClicked ();
	public static event LevelButtonClicked OnLevelButtonClicked;
	public int levelNumber;
	public bool useSelectedColor = false;
	public Color selectedImageColor;

	private Button button;
	private Image image;
	private Color originalColor;

	private void Awake () {
	button = GetComponent<Button>();
	image = GetComponent<Image>();
	}
	private void Start () {
	// The original color is captured before any recoloring so SetColor can restore it later.
	originalColor = image.color;
	if (useSelectedColor)
	{
		// Called once here so a button matching the already selected index starts highlighted.
		SetColor ();
	}
	if (!PlayerData.Is_Level_Completed(levelNumber))
	{
	button.interactable = false;
	}
	else
	{
	button.onClick.AddListener(() => {
		OnClick();
	});
	}
	}

	private void OnEnable () {
	if (useSelectedColor)
	{
		OnLevelButtonClicked += SetColor;
	}
	}
	private void OnDisable () {
	if (useSelectedColor)
	{
		OnLevelButtonClicked -= SetColor;
	}
	}

	private void OnClick () {
	GameManager.Instance.SelectedLevelIndex = levelNumber;
	if (OnLevelButtonClicked != null)
	{
		OnLevelButtonClicked.Invoke ();
	}
	}

	private void SetColor () {
	if (GameManager.Instance.SelectedLevelIndex == levelNumber)
	{
		image.color = selectedImageColor;
	} else {
		image.color = originalColor;

	}
	}
}
