/*
 * Draws the camp scene and, in endless mode, the endless score. OnEnable picks the campfire
 * animation from the holiday and city flags and sets each companion's animation from their
 * condition in Stats. EndlessScore adds up the five party slots' distances, scales the total by
 * the active endless modifiers, an optional baby bonus and a time penalty, and clamps the result
 * at zero.
 */
using UnityEngine;

public class PartyMenu : MonoBehaviour {
	public PackedSprite mainPlayer;
	public PackedSprite[] campPartyMembers;
	public PackedSprite campfire;
	public SpriteText endlessScore;
	
	void OnDestroy()
	{
		this.mainPlayer = null;
		this.campPartyMembers = null;
		this.campfire = null;
		this.endlessScore = null;
	}
	
	void OnEnable() {
		// The campfire reference gates all the sprite updates. Halloween takes precedence over the
		// city check.
		if ( campfire != null ) {
			if ( Stats.Halloween ) {
				campfire.PlayAnim( "Halloween" );
			}
			else if ( GameManager.AtCity ) {
				campfire.PlayAnim( "City" );
			}
			else {
				campfire.PlayAnim( "Road" );
			}
			mainPlayer.PlayAnim( 0 );
			// campPartyMembers[i] shows Stats.players[i + 1] because slot 0 is the main player.
			// Empty slots are skipped and keep their last animation.
			for ( int i = 0; i < campPartyMembers.Length; i++ ) {
				if ( Stats.players[ i + 1 ] != null ) {
					if ( Stats.players[ i + 1 ].condition == eCondition.Dead ) {
						campPartyMembers[ i ].PlayAnim( "Dead" );
					}
					else if ( Stats.players[ i + 1 ].condition == eCondition.PassedOut ) {
						campPartyMembers[ i ].PlayAnim( "Incap" );
					}
					else {
						campPartyMembers[ i ].PlayAnim( "Healthy" );
					}
				}
			}
		}
		if ( Stats.Endless ) {
			endlessScore.Text = "Endless Score: " + EndlessScore();
		}
		else {
			endlessScore.Text = string.Empty;
		}
	}
	
	public int EndlessScore() {
		int score = 0;
		// Each slot adds a tenth of its distance, truncated. For example, five living members at
		// distance 1234 give 123 each, for 615.
		score += (int)( GetEndlessPlayerDistance( 0 ) * 0.1f );
		score += (int)( GetEndlessPlayerDistance( 1 ) * 0.1f );
		score += (int)( GetEndlessPlayerDistance( 2 ) * 0.1f );
		score += (int)( GetEndlessPlayerDistance( 3 ) * 0.1f );
		score += (int)( GetEndlessPlayerDistance( 4 ) * 0.1f );
		
		int pos = 0;
		int neg = 0;
		float positiveMod = 0;
		float negativeMod = 0;
		// Enabled modifiers other than Baby On Board are summed as percentages. Positive and
		// negative modifiers go into separate totals.
		foreach ( Modifier m in EndlessModifiers.Instance.List ) {
			if ( m.bOn && m.name != "Baby On Board" ) {
				if ( m.scoreMod > 0.0f ) {
					positiveMod += m.scoreMod;
				}
				else {
					negativeMod += m.scoreMod;
				}
			}
		}
		// Both adjustments use the base score from before the baby bonus. With a score of 615, +20
		// and -10 give pos 123 and neg -61, because the cast truncates toward zero.
		pos = (int)( score * ( positiveMod / 100.0f ) );
		neg = (int)( score * ( negativeMod / 100.0f ) );
		
		if ( Stats.Baby ) {
			float mod = EndlessModifiers.Instance.FindModifier( "Baby On Board" ).scoreMod;
			score += (int)( score * ( mod / 100.0f ) );
		}
		
		score += pos;
		score += neg;
		
		// Each unit of TimeTaken costs 5 points. The final max stops the score from going below
		// zero.
		score -= Stats.TimeTaken * 5;
		score = (int)Mathf.Max( 0.0f, score );
		return score;
	}
	
	public int GetEndlessPlayerDistance( int i ) {
		// Anyone who is not Dead, including PassedOut members, counts the current distance. Dead
		// members use the value stored for their slot in EndlessDeaths.
		if ( Stats.players[ i ].condition != eCondition.Dead ) {
			return Stats.Distance;
		}
		return Stats.EndlessDeaths[ i ];
	}
}
