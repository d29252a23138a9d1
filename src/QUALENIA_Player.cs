/*
 * Keeps the player's health, starting it at MaxHealth on Awake and never letting damage push it
 * below zero, and raises static events for any subscribers: one once Start runs, and one with the
 * new value after each hit.
 */
using System;
using UnityEngine;

public class QUALENIA_Player : MonoBehaviour
{
    public delegate void PlayerReady ();
    public static event PlayerReady OnPlayerReady;
    public delegate void PlayerHealthChange (int newHealth);
    public static event PlayerHealthChange OnPlayerHealthChange;

    public static QUALENIA_Player Instance;
    public int MaxHealth = 100;
    public int Health { get; private set; }

    private void Awake () {
        Instance = this;
        Health = MaxHealth;
    }

    private void Start () {
        if (OnPlayerReady != null)
        {
            OnPlayerReady.Invoke();
        }
    }

    public void TakeDamage (int damage) {
        // Damage past what remains stops at 0: with 30 health, 50 damage gives 0, not -20.
        Health = Math.Max(Health - damage, 0);
        if (OnPlayerHealthChange != null)
        {
            OnPlayerHealthChange.Invoke(Health);
        }
    }
}
