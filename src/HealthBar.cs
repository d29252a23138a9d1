/*
 * Mirrors the player's health in a slider and an optional "HP: current/max" text. Init reads
 * QUALENIA_Player.Instance at Start and again when OnPlayerReady fires, which covers a player
 * created after the bar. Health-change events then move the slider to the value each event
 * carries.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class HealthBar : MonoBehaviour
{
    Slider slider;
    QUALENIA_Player player;

    public Text hpText;
    private void Start () {
        Init();
    }

    private void Init()
    {
        slider = GetComponent<Slider>();
        player = QUALENIA_Player.Instance;

        if (player == null) return;

        slider.maxValue = player.MaxHealth;
        slider.value = player.Health;

        if(hpText)
        {
            hpText.text = "HP: " + player.Health + "/" + player.MaxHealth;
        }
    }

    private void OnEnable()
    {
        QUALENIA_Player.OnPlayerReady += Init;
        QUALENIA_Player.OnPlayerHealthChange += OnDamageToPlayer;
    }

    private void OnDisable()
    {
        QUALENIA_Player.OnPlayerReady -= Init;
        // Unsubscribing here keeps the static events from calling into a disabled or destroyed
        // bar.
        QUALENIA_Player.OnPlayerHealthChange -= OnDamageToPlayer;
    }

    private void OnDamageToPlayer(int newHealth)
    {
        slider.value = newHealth;

        if(hpText)
        {
            hpText.text = "HP: " + player.Health + "/" + player.MaxHealth;
        }
    }
}
