/*
 * Counts shield power down from a maximum of three, fading the shield on each hit and destroying
 * it when power is used up. Dropping below zero also sends a death message to the current target
 * and shows the lose panel. ResetShieldPower refills the count and either attaches a new shield or
 * makes the existing one visible again.
 */
using UnityEngine;

public class ShieldPower : MonoBehaviour
{
    public GameObject shield;
    /// <summary>
    /// Stays 0 until ResetShieldPower sets it to shieldPowerMax.
    /// </summary>
    int shieldPower;
    int shieldPowerMax = 3;

    void Update()
    {
    
    }

    public int GetShieldPower()
    {
        return shieldPower;
    }

    void DamageShield(int damagePower)
    {
        shieldPower -= damagePower;
        if (shieldPower < 0)
        {
            if (shield) Destroy(shield, 0.2f);
            if (GlobalManager.curTarget){
                GlobalManager.curTarget.gameObject.SendMessage("DidDeadInElectricOrLaser");
                //show Lose panel
                GUICtrl.instance.ShowLosePanel();
            }
        }
        else {
            // This branch also runs when power reaches exactly 0, so the shield fades before the
            // destroy below.
            shield.SendMessage("DecreaseAlpha", damagePower);
        }
        // Example: at power 3, damage 3 leaves 0, so the shield fades and is destroyed after 0.6
        // s.
        if (shieldPower == 0 && shield)
        {
            Destroy(shield, 0.6f);
        }
    }

    //reset shield power
    public void ResetShieldPower(GameObject s)
    {
        shieldPower = shieldPowerMax;
        if (s) {
            shield = s;
        }else if(shield){
            shield.SendMessage("IncreaseAlpha");
            shield.SendMessage("ScaleShowUp");
        }
    }

    //check if has shield
    public bool IsAttactedShield() {
        if(shield) return true;
        return false;
    }
}
