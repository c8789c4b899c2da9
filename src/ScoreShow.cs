/*
 * Mirrors the game score into three digit sprites, redrawing only when the value from
 * Manager.current rises above the one last drawn. Update splits the score into decimal digits with
 * IntToIntArray and looks up each digit's sprite in number, with score1 holding the ones digit.
 */
using UnityEngine;

public class ScoreShow : MonoBehaviour {

    public Sprite[] number;
    public SpriteRenderer score1;
    public SpriteRenderer score2;
    public SpriteRenderer score3;
    int score = 0;
    int targetScore = 0;
	

	// Update is called once per frame
	void Update () {
        // With no sprites assigned nothing is read or drawn; number is indexed directly by digit,
        // so it needs entries 0 to 9.
        if (number.Length > 0)
        {
            targetScore = Manager.current.getScore();
            if (score < targetScore)
            {
                score = targetScore;

                // Digits come back most significant first, so 47 gives {4, 7}.
                int[] DigitList = IntToIntArray(score);

                int digitCount = DigitList.Length;
                
                if (digitCount == 0)
                {
                    score1.sprite = null;
                    score2.sprite = null;
                    score3.sprite = null;
                }
                if (digitCount == 1)
                {
                    score1.sprite = number[DigitList[0]];
                    score2.sprite = null;
                    score3.sprite = null;
                }
                if (digitCount == 2)
                {
                    // For 47, score1 shows 7 and score2 shows 4, so the ones digit sits in score1.
                    score1.sprite = number[DigitList[1]];
                    score2.sprite = number[DigitList[0]];
                    score3.sprite = null;
                }
                if (digitCount == 3)
                {
                    score1.sprite = number[DigitList[2]];
                    score2.sprite = number[DigitList[1]];
                    score3.sprite = number[DigitList[0]];
                }
            }
            
        }
	}

    public int[] IntToIntArray(int num)
    {
        // Zero yields the single digit 0, since the loop below would add none.
        if (num == 0)
            return new int[1];

        System.Collections.Generic.List<int> digits = new System.Collections.Generic.List<int>();

        for (; num != 0; num /= 10)
            digits.Add(num % 10);

        int[] arr = digits.ToArray();
        System.Array.Reverse(arr);
        return arr;
    }
}
