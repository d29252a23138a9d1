/*
 * Standalone demo that steps a grenade count and a gun number up and down through public methods,
 * showing each value in its text. Play loads build-index scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class demo : MonoBehaviour
{
    private int grenades = 0; 
    private int selectedGun = 1;
    
    public Text grenadeText; 
    public Text gunText;
    
    // Start is called before the first frame update
    void Start()
    {
        grenadeText.text = grenades.ToString();
        gunText.text = selectedGun.ToString();
    }

    public void nextGrenade()
    {
        grenades++;
        grenadeText.text = grenades.ToString();
    }
    
    public void prevGrenade()
    {
        // Counts are clamped from below only: grenades stop at 0 and the gun number at 1, with no
        // upper limit on either.
        if(grenades>0)
            grenades--;
        
        grenadeText.text = grenades.ToString();
    }
    
    public void nextGun()
    {
        selectedGun++;
        gunText.text = selectedGun.ToString();
    }
    
    public void prevGun()
    {
        if(selectedGun>1)
            selectedGun--;
        
        gunText.text = selectedGun.ToString();
    }

    public void Play()
    {
        // Loads by build index rather than name, so the result depends on the scene order in the
        // build settings.
        SceneManager.LoadScene(1);
    }
    
}
