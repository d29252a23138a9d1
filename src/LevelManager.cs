using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public enum GameState
    {
        Instructions,
        GamePlay,
        Pause,
        GameOver
    }

    public static LevelManager Instance;

    /// <summary>
    /// One panel per GameState, in the order of the enum.
    /// </summary>
    public GameObject[] panels;

    public string objective1;
    public string objective2;
    public string objective3;
    public int numOfHeadshotsRequired;
    public int minHealthRequired;
    public int headshots;

    private void Awake () {
        Instance = this;
    }

    private void Start () {
        UpdateState(GameState.Instructions);
    }

    public void UpdateState (GameState state) {
        // A game over with the player alive is a win, and it opens the next level.
        if (state == GameState.GameOver && IsObjective1Completed())
        {
            PlayerData.Set_Level_Completed(GameManager.Instance.SelectedLevelIndex);
        }

        for (int i = 0; i < panels.Length; i++)
        {
            if (i != (int)state)
                panels[i].SetActive(false);
        }
        panels[(int)state].SetActive(true);
    }

    public bool IsObjective1Completed () {
        return QUALENIA_Player.Instance.Health > 0;
    }

    public bool IsObjective2Completed () {
        return headshots >= numOfHeadshotsRequired;
    }

    public bool IsObjective3Completed () {
        return QUALENIA_Player.Instance.Health >= minHealthRequired;
    }
}
