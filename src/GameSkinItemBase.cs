/*
 * Runs one skin entry in a skin shop: a lock state plus JSON lock info decide which child label
 * shows. Refresh broadcasts OnRefresh to this object and its descendants. Its own handler then
 * shows the child named "LockLabel" plus the state, or a generic "LockLabelLocked". Label
 * components such as LockLabelShareToSns and SkinItemPreview react to the same broadcast. A locked
 * item whose value task the checker reports finished gets a border that Update flashes. A click on
 * an unlocked item selects it, and a click on a locked one raises onLockedSkinItemClick. Unlock
 * switches the state and raises onSkinItemUnlocked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using DG.Tweening;

public class GameSkinItemBase : MonoBehaviour
{
    public delegate void OnLockedSkinItemClick(GameSkinItemBase skinItem);
    public delegate void OnSkinItemUnlocked(GameSkinItemBase skinItem);

    public event OnLockedSkinItemClick onLockedSkinItemClick;
    public event OnSkinItemUnlocked onSkinItemUnlocked;

    /// <summary>
    /// Child labels are matched by these names through ToString, so renaming a member also requires
    /// renaming its "LockLabel" child.
    /// </summary>
    public enum LockState
    {
        Unlocked,

        /* modes contains most scores per round in single mode */
        RoundTopScore,

        VideoAd,

        Money,

        /* modes contains most scores in all played games */
        TotalScore,

        DownloadGame,

        TotalRounds,

        AppLaunchedDays,
        
        AppContinuousLaunchDays,
        
        AgeOfPlayerDays,
        ShareToSns,

        UnlockSkinItems
    }

    private GameObject skinPrefab;

    [SerializeField]
    private string skinPrefabResPath;
    [SerializeField]
    private Color borderNormalColor;
    [SerializeField]
    private Color borderFlashingColor;

    [SerializeField]
    protected LockState lockState;
    [SerializeField]
    protected string lockInfo;

    /// <summary>
    /// isFlashingBorder says the border should flash. flashingBorder says a colour tween is
    /// running, so at most one tween is started at a time.
    /// </summary>
    private bool isFlashingBorder = false;
    private bool flashingBorder = false;

    public string SkinName
    {
        get
        {
            return this.SkinPrefab == null ? null : this.SkinPrefab.name;
        }
    }

    public GameObject SkinPrefab
    {
        get
        {
            // A null path leaves the prefab null. A failed load is retried on the next access
            // because the field stays null.
            if (this.skinPrefab == null && this.skinPrefabResPath != null)
            {
                this.skinPrefab = Resources.Load<GameObject>(this.skinPrefabResPath);
            }
            return this.skinPrefab;
        }
    }

    public LockState SkinLockState
    {
        get { return this.lockState; }
        set
        {
            this.lockState = value;
            this.Refresh();
        }
    }

	public string SkinLockInfo
	{
		get { return this.lockInfo; }
	}

	public T GetSkinLockInfoObject<T>()
    {
        // Parses lockInfo again on each call. Nothing is cached.
        return BTJsonUtil.DeserializeAs<T>(this.lockInfo);
    }
    
    public void Refresh()
    {
        if (this.lockState == LockState.DownloadGame)
        {
            var downloadGameLockInfo = this.GetSkinLockInfoObject<DownloadGameLockInfo>();
            var noDownloadUrl = string.IsNullOrEmpty(downloadGameLockInfo.tapUrl);
            // A download lock without a tap URL becomes a video-ad lock. This overwrites the
            // stored state, so it persists after this Refresh.
            this.lockState = noDownloadUrl ? LockState.VideoAd : this.lockState;
        }

        // BroadcastMessage reaches OnRefresh on every component of this object and its
        // descendants, including this class's own handler.
        this.BroadcastMessage("OnRefresh", this, SendMessageOptions.DontRequireReceiver);
    }

    void OnRefresh(GameSkinItemBase skinItem)
    {
        GameObject shownLockLabelPrefab = null;
        for (var i = 0; i < this.transform.childCount; i++)
        {
            var lockLabelPrefab = this.transform.GetChild(i).gameObject;
            if (lockLabelPrefab.name.StartsWith("LockLabel"))
            {
                // For example, a child named "LockLabelMoney" yields "Money", which matches
                // LockState.Money. Children without the prefix are left untouched.
                var prefabAskedLockState = lockLabelPrefab.name.Replace("LockLabel", string.Empty);

                if (prefabAskedLockState == this.lockState.ToString())
                {
                    lockLabelPrefab.SetActive(true);
                    shownLockLabelPrefab = lockLabelPrefab;
                }
                else
                {
                    lockLabelPrefab.SetActive(false);
                }
            }
        }

        this.isFlashingBorder = false;
        // The border is reset on every refresh and only flashes again if the checks below ask for
        // it.
        this.GetComponent<Image>().color = this.borderNormalColor;

        if (this.lockState != LockState.Unlocked && shownLockLabelPrefab == null)
        {
            // The fallback is used when no child matches a locked state, so every item needs a
            // "LockLabelLocked" child, or Find returns null and this line throws.
            shownLockLabelPrefab = this.transform.Find("LockLabelLocked").gameObject;
            shownLockLabelPrefab.SetActive(true);

            if (SkinValueTaskFinishedChecker.IsSkinItemValueTaskFinished(this))
            {
                this.isFlashingBorder = true;
                // Clearing flashingBorder lets the next Update start the first tween.
                this.flashingBorder = false;
            }
        }
    }

    // The lock state that the scene sets shows from the start.
    void Start()
    {
        this.Refresh();
    }

    void Update()
    {
        this.FlashingBorder();
    }

    private void FlashingBorder()
    {
        // Each tween moves the border to the other colour over 0.5 seconds. Its completion clears
        // flashingBorder, so the next frame starts the reverse tween. The loop runs until Refresh
        // clears isFlashingBorder.
        if (this.isFlashingBorder && !this.flashingBorder)
        {
            this.flashingBorder = true;
            var image = this.GetComponent<Image>();
            image.DOColor(image.color == this.borderNormalColor ? this.borderFlashingColor : this.borderNormalColor, 0.5f).onComplete = () =>
            {
                this.flashingBorder = false;
            };
        }
    }

    public SkinItemPreview GetSkinItemPreview()
    {
        return this.GetComponentInChildren<SkinItemPreview>(false);
    }

    /// <summary>
    /// This is reached through SkinItem's SendMessage on the same GameObject.
    /// </summary>
    protected void OnClickSkinItem(SkinItem item)
    {
        if (this.lockState == LockState.Unlocked)
        {
            item.Selected = true;
        }
        else
        {
            var preview = this.GetSkinItemPreview();

            if (preview == null)
            {
                // The warning is only logged. The locked-click event is still raised.
                Debug.LogWarning("Need to add component SkinItemPreview to the preview object");
            }

            if (this.onLockedSkinItemClick != null)
            {
                this.onLockedSkinItemClick(this);
            }
        }
    }

    public void Unlock()
    {
        // This goes through the property so Refresh updates the labels before listeners hear of
        // the unlock.
        this.SkinLockState = LockState.Unlocked;

        if (this.onSkinItemUnlocked != null)
        {
            this.onSkinItemUnlocked(this);
        }
    }
}
