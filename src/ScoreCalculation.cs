/*
 * Splits a "prefix_number" string and returns the score, the multiplier, or the plain number,
 * chosen by valueToBeReturned (1, 2, anything else). For example, "T_20" gives 60, 3 or 20.
 */
using UnityEngine;

public class ScoreCalculation : MonoBehaviour
{
	private int scoreValue;
	private string[] tempValue;
	private int score_single;
	private int mul_factor;
	public int ScoreValue(string score_transform, int valueToBeReturned)
	{
		tempValue = score_transform.Split('_');
		// Input without an underscore, or with a non-numeric part after it, throws here.
		score_single = int.Parse(tempValue[1]);
		switch(tempValue [0])
		{
		case "z":
			scoreValue = 0;
			score_single = 0;
			mul_factor = 0;
			break;
		case "S":
			scoreValue = int.Parse(tempValue[1]);
			mul_factor = 1;
			break;
		case "D":
			scoreValue = 2*int.Parse(tempValue[1]);
			mul_factor = 2;
			break;
		case "T":
			scoreValue = 3*int.Parse(tempValue[1]);
			mul_factor = 3;
			break;
		case "Bull":
			scoreValue = (int.Parse(tempValue[1]));
			mul_factor = 1;
			break;
		case "Bull'sEye":
			scoreValue = (2*int.Parse(tempValue[1]));
			mul_factor = 2;
			break;
		// An unrecognised prefix keeps the score and multiplier from the previous call.
		default:
			break;
			
		}
		if(valueToBeReturned == 1)
		return scoreValue;
		else
			if(valueToBeReturned == 2)
		return mul_factor;
		else
			return score_single;
	}
}
