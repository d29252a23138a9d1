/*
 * In-game button that, on click, either switches LevelManager to a chosen game state or loads a
 * scene, as picked by buttonType. Only the field under the header matching that type is read. The
 * button sound plays after either action, and only when a SoundManager instance exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class GameMenuButton : MonoBehaviour
{
    public enum MenuButtonType
    {
        ChangeState,
        ChangeScene
    }

    public enum GoToScene
    {
        CurrentScene,
        Home,
        LevelSelect
    }

    public MenuButtonType buttonType;

    [Header("If Change State Type")]
    public LevelManager.GameState goToState;

    [Header("If Change Scene Type")]
    public GoToScene scene;

    private Button button;

    private void Start () {
        button = GetComponent<Button>();
        button.onClick.AddListener(()=>
        {
            OnClick();
        });
    }

    private void OnClick()
    {
        if (buttonType == MenuButtonType.ChangeScene)
        {
            switch(scene)
            {
                case GoToScene.CurrentScene:
                    // Reloading the active scene by its name restarts the current level from its
                    // initial state.
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                    break;
                case GoToScene.Home:
                    SceneManager.LoadScene("2 Home");
                    break;
                case GoToScene.LevelSelect:
                    // Home opens on level selection instead of its main panel.
                    MenuManager.openOnLevelSelection = true;
                    SceneManager.LoadScene("2 Home");
                    break;
            }
        }
        else
        {
            // Any buttonType other than ChangeScene ends up here, so goToState is used even if it
            // was left at its default.
            LevelManager.Instance.UpdateState(goToState);
        }

        if(SoundManager.instance)
            SoundManager.instance.PlayButtonSound();
    }
}
