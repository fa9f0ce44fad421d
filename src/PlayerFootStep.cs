/*
 * Places footprints where the player steps and plays a footstep sound. Footprints come from a
 * pool, and one counts as free while it is hidden.
 */
using UnityEngine;

public class PlayerFootStep : MonoBehaviour, ItemPool<FootStep>.IsItemAvailable
{
    [SerializeField]
    private AudioClip footstepAudioEffect;
    [SerializeField]
    private GameObject footStepPrefab;

    private ItemPool<FootStep> footsteps;

    public bool IsItemAvailable(FootStep item)
    {
        // Footprints hide themselves on OnStageWillDisappear, which returns them to the pool.
        return !item.IsVisible;
    }

    void Awake()
    {
        this.footsteps = new ItemPool<FootStep>(1, 10, this);
    }

    public void SetFootStepOn(Transform place, Vector3 stepPoint)
    {
        // A hidden footprint is reused first. Otherwise a new one is instantiated and registered
        // with the pool.
        var footstep = this.footsteps.GetAvailableItem(0);
        if (footstep == null)
        {
            footstep = Instantiate(footStepPrefab, place).AddComponent<FootStep>();
            this.footsteps.PushNewItemInstance(0, footstep);
        }

        // Height snaps to the integer part plus 0.5. For example, 3.8 gives 3.5, and -1.2 gives
        // -0.5 because the cast truncates toward zero.
        stepPoint.y = (int)stepPoint.y + 0.5f;

        // Reparenting under the stepped-on object moves the footprint with it and lets that
        // object's OnStageWillDisappear broadcast reach it.
        footstep.transform.parent = place;
        footstep.IsVisible = true;
        footstep.transform.position = stepPoint;

        AudioManager.PlayEffect(this.footstepAudioEffect, 1f);
    }
}
