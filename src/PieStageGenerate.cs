/*
 * Fills one stage with pie slices. It reuses a fixed set of slices from PieSpline, gives them HP
 * drawn by roulette over prize weights and matching colours, sometimes places a coin, and spins
 * the stage. The prize list and its cursor are static, so weights carry over from stage to stage
 * until the next first stage resets them.
 */
using System;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using UnityEngine;
using DG.Tweening;

public class PieStageGenerate : StageGenerate
{
    /// <summary>
    /// ResetPrizes, called on the first stage, creates this list before AddPrizeRoll or SetPies
    /// read it.
    /// </summary>
    private static List<Prize> prizes;
    private static int prizingIndex;

    [SerializeField]
    private GameObject coinPrefab;
    [SerializeField]
    private Material pieMat;
    [SerializeField]
    private string pieMatColorName;
    [SerializeField]
    private Material pieDisappearingMat;
    [SerializeField]
    private string pieDisappearingMatColorName;

    public Material PieDisappearingMat
    {
        get
        {
            return this.pieDisappearingMat;
        }
    }

    public string PieDisappearingMatColorName
    {
        get
        {
            return this.pieDisappearingMatColorName;
        }
    }

    [SerializeField]
    private Color[] pieMatColors;
    [SerializeField]
    private int[] pieLifes;

    [SerializeField]
    private int maxPieExtrusion = 3;

    private PieSpline pieSpline;
    private Coin coin;
    private void Awake()
    {
        this.pieSpline = this.GetComponent<PieSpline>();
    }

    protected override void Generate(bool firstStage)
    {
        this.InitPies();

        if (firstStage)
        {
            ResetPrizes();

            this.SetPies(1, firstStage);
            // The first stage shows one slice from 0.6 to 0.9 whose HP is -1, so standing on it
            // never removes it.
            this.pieSpline.Pies[0].SetRange(0.6f, 0.3f);
        }
        else
        {
            var pieExtrusions = this.RandomRange(1, 4); // 1 ~ 3
            // Weights are raised before SetPies draws HP, so the raise affects this stage's roll.
            AddPrizeRoll(2);
            this.SetPies(pieExtrusions, firstStage);

            this.ShowCoin(pieExtrusions, !firstStage && this.RandomRange(1, 100) > 70);

            // rotate randomly
            this.pieSpline.transform.DOLocalRotate(Vector3.up * this.RandomRange(360f, 720f), 1);
		}
    }

    /// <summary>
    /// Adds weight to the current prize, then moves the cursor across indices 1 to Count - 1,
    /// skipping 0. For example, with 4 prizes a cursor at 3 wraps to (3 + 1) % 4 = 0, which
    /// Math.Max turns into 1.
    /// </summary>
    private void AddPrizeRoll(int poll)
    {
        prizes[prizingIndex].Poll += poll;
        prizingIndex = Math.Max(1, (prizingIndex + 1) % prizes.Count); // 奖品横移，但是不包括第一个0奖品
        // Only prize 1 is checked. Once its weight passes 80, every weight goes back to 10.
        if (prizes[1].Poll > 80)
        {
            // welfare! giving the most opportunity
            ResetPrizes();
        }
    }

    private void ResetPrizes()
    {
        prizes = new List<Prize>(this.pieLifes.Length);
        prizingIndex = 1;
        // Each prize starts at weight 10 with a key from "0" up to the life count minus one.
        for (var i = 0; i < this.pieLifes.Length; i++)
        {
            prizes.Add(new Prize() { Key = i.ToString(), Poll = 10 });
        }
    }

    private void ShowCoin(int pieExtrusions, bool show)
    {
        // A coin appears only for two or three slices. Other counts and show false hide any
        // existing coin.
        if (show)
        {
            if (pieExtrusions == 2 || pieExtrusions == 3)
            {
                if (this.coin == null)
                {
                    this.coin = Instantiate(this.coinPrefab, this.transform).GetComponent<Coin>();
                }
                this.coin.gameObject.SetActive(true);
                // The local position is reset before rotating so the angles don't add up across
                // stages. The coin starts 6 units along -x and then swings about the stage centre.
                this.coin.transform.localPosition = -Vector3.right * 6;

                if (pieExtrusions == 2)
                {
                    this.coin.transform.RotateAround(this.transform.position, Vector3.up, 72 /* 360 / 5 */);
                }
                else if (pieExtrusions == 3)
                {
                    this.coin.transform.RotateAround(this.transform.position, Vector3.up, 102);
                }
                return;
            }

        }

        if (this.coin != null)
        {
            this.coin.gameObject.SetActive(false);
        }
    }

    private void InitPies()
    {
        // Slices are created only on the first Generate for this spline and are reused after that.
        if (pieSpline.PiesCount == 0)
        {
            for (int i = 0; i < this.maxPieExtrusion; i++)
            {
                pieSpline.CreatePieExtrusion(this.pieMat, this.pieMatColorName).SetRange(0, 0.1f);
            }
        }
    }

    public Color GetColorOfLife(int life)
    {
        // The first entry matching the life wins. A life not in the table, such as -1, gets colour
        // 0.
        for (var i = 0; i < this.pieLifes.Length; i++)
        {
            if (this.pieLifes[i] == life)
            {
                return this.pieMatColors[i];
            }
        }
        return this.pieMatColors[0];
    }

    private void SetPies(int count, bool firstStage)
    {
        var pies = this.pieSpline.Pies;
        for (var i = 0; i < pies.Length; i++)
        {
            if (i < count)
            {
                var gap = 0.1f;
                // For example, with count 3: length is (1 - 0.3) / 3 ≈ 0.233, so the starts are 0,
                // 0.333 and 0.667.
                var extrusionLength = (1f - count * gap) / count;
                var from = i * (extrusionLength + gap);

                // Reapplying the normal material undoes the swap that StartDisappear made on a
                // reused slice.
                pies[i].SetMat(this.pieMat, this.pieMatColorName);
                pies[i].SetRange(from, extrusionLength);

                // Roulette returns a prize key, which is a life index. The draw also runs on the
                // first stage, where its result goes unused.
                var lifeIndex = int.Parse(Prize.Roulette(prizes));
                pies[i].EnableColliders();
                // HP is set after SetMat because the HP setter tweens the colour of the slice's
                // current material.
                pies[i].HP = firstStage ? -1 : this.pieLifes[lifeIndex];
                pies[i].SetShow(true);
            }
            else
            {
                // Slices beyond the requested count are deactivated rather than destroyed, so the
                // next Generate can reuse them.
                pies[i].gameObject.SetActive(false);
            }
        }
    }
}
