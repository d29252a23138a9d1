/*
 * Fills the game-over panel each time it is enabled. The three objective texts come from
 * LevelManager. Each objective's icon gets a completed or failed sprite and a green or red tint
 * from the matching LevelManager check. Objectives 2 and 3 are hidden when their requirement is
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameoverPanel : MonoBehaviour
{
    public Text objective1Text;
    public Text objective2Text;
    public Text objective3Text;

    public Image objective1Image;
    public Image objective2Image;
    public Image objective3Image;

    public Sprite objCompletedImage;
    public Sprite objFailedImage;

    private LevelManager levelManager;


    private void Start () {
        levelManager = LevelManager.Instance;
    }

    private void OnEnable () {
        // The instance is fetched again here because OnEnable runs before Start on the first
        // activation, when levelManager would still be null.
        levelManager = LevelManager.Instance;
        objective1Text.text = levelManager.objective1;
        objective2Text.text = levelManager.objective2;
        objective3Text.text = levelManager.objective3;
        objective1Image.sprite = levelManager.IsObjective1Completed() ? objCompletedImage : objFailedImage;
        if (levelManager.numOfHeadshotsRequired != 0)
        {
            objective2Image.sprite = levelManager.IsObjective2Completed() ? objCompletedImage : objFailedImage;
        }
        else
        {
            // A zero headshot requirement means this objective does not apply, so its icon fades
            // to transparent almost at once, ignoring time scale.
            objective2Image.CrossFadeAlpha(0, 0.01f, true);
        }

        if (levelManager.minHealthRequired != 0)
        {
            objective3Image.sprite = levelManager.IsObjective3Completed() ? objCompletedImage : objFailedImage;
        }
        else
        {
            objective3Image.CrossFadeAlpha(0, 0.01f, true);
        }
        // The tint is applied to all three icons. A hidden icon stays invisible because the fade
        // acts on its renderer alpha, not on its color.
        objective1Image.color = levelManager.IsObjective1Completed() ? Color.green : Color.red;
        objective2Image.color = levelManager.IsObjective2Completed() ? Color.green : Color.red;
        objective3Image.color = levelManager.IsObjective3Completed() ? Color.green : Color.red;

    }
}
