/*
 * Makes a portal pulse and spin. It moves a colliding object tagged Player whose name contains
 * Robot to the position Portal.instance gives for this portal's name, but only once at least two
 * portals exist. One flag gates both the spin and the teleport: DisablePortal clears it and
 * ResetFlag sets it again two seconds later.
 */
using UnityEngine;

public class PortalSwitchPosition : MonoBehaviour
{
    private Transform selfTransform;
    public GameObject fxPortal;
    private bool canSwitchPosition = true;

    private void Start()
    {
        selfTransform = transform;
        // With pingPong, the scale is multiplied by 1.2 over one second, eased back, and this
        // repeats indefinitely.
        iTween.ScaleBy(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "time", 1f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
    }

    void Update()
    {
        if (canSwitchPosition) selfTransform.Rotate(Vector3.up * 0.5f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && other.gameObject.name.Contains("Robot")) {
            if (canSwitchPosition) {
                // With fewer than two portals there is no target, so the object stays put and no
                // sound plays.
                if (Portal.instance.GetPortalsCount() < 2) return;
                SoundController.instance.PlaySound((int)SoundController.InGameSound.Portal);
                other.gameObject.transform.position = Portal.instance.GetTargetPortalPosition(gameObject.name);
            }
        }
    }

    void ResetFlag()
    {
        canSwitchPosition = true;
    }

    private void DisablePortal()
    {
        canSwitchPosition = false;
        // Invoke finds ResetFlag by its name string, so renaming that method stops the flag from
        // ever coming back.
        Invoke("ResetFlag", 2f);
    }

    public void SetFXOff()
    {
        fxPortal.gameObject.SetActive(false);
    }
}
