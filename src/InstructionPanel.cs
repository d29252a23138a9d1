/*
 * Lists the level's three objectives, separated by blank lines. It starts gameplay through the
 * start button, or after startTime seconds when useStartButton is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionPanel : MonoBehaviour
{
    private LevelManager levelManager;
    public Text objectiveText;
    public bool useStartButton;
    public GameObject startButton;
    public float startTime;

    void Start()
    {
        levelManager = LevelManager.Instance;
        objectiveText.text = levelManager.objective1 + "\n\n" + levelManager.objective2 + "\n\n" + levelManager.objective3;
        startButton.SetActive(useStartButton);
        if (!useStartButton)
        {
            // Invoke finds StartGame by its name, so renaming the method stops the automatic start
            // without a compile error.
            Invoke("StartGame", startTime);
        }
    }
    
    void StartGame()
    {
        levelManager.UpdateState(LevelManager.GameState.GamePlay);
    }
}
