/*
 * Integer health counter with a death flag that stays set once raised; Player creates it with 20
 * points.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth
{
    private int currentHealth;
    private int totalhealth;
    private bool isDead;

    public PlayerHealth(int totalhealth)
    {
        this.totalhealth = totalhealth;
        this.currentHealth = totalhealth;
        this.isDead = false;
    }

    public int getTotalHealth()
    {
        return this.totalhealth;
    }

    public int getCurrentHealth()
    {
        return currentHealth;
    }

    public void setCurrentHealth(int health)
    {
        this.currentHealth = health;
    }

    /// <summary>
    /// Subtracts only while health is above zero, and the result can go below zero: 3 minus 5
    /// leaves -2 and sets isDead. isDead is recomputed only here, so setCurrentHealth and
    /// regenerateHealth never clear it.
    /// </summary>
    public void reduceHealth(int healthDecrement)
    {
        if (this.currentHealth > 0)
        {
            this.currentHealth -= healthDecrement;
            this.isDead = checkDeathStatus();
        }
    }

	public void regenerateHealth()
	{
		// Adds one point per call up to a fixed 20, not up to totalhealth.
		if (this.currentHealth < 20) {
			this.currentHealth +=1;
		}
	}

    public bool getDeathStatus()
    {
        return isDead;
    }

    bool checkDeathStatus()
    {
        if (this.currentHealth <= 0)
        {
            return true;
        }
        return false;
    }
}
