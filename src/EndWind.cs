/*
 * Sets up the end-of-run window whenever it is enabled. It adds the run's gold to saved cash, then
 * chooses between the gift, rate and next-gift countdown panels by comparing the current UTC time
 * with the stored laikas time. It also picks continue or retry. returnAnim repeats this refresh
 * and restarts the window animation. The laikas pref must hold a string that DateTime.Parse
 * accepts.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;


public class EndWind : MonoBehaviour {
	
	public GameObject cont;
	public GameObject retr;
	public GameObject rate;
	public GameObject gift;
	public GameObject share;
	public GameObject nextGift;
	
	/// <summary>
	/// When true, the next refresh shows retry instead of continue; refreshEnd then clears the
	/// flag.
	/// </summary>
	public bool retry;
	
	void OnEnable()
	{	
		refreshEnd();
	}
	
	void calcTime()
	{
		// kiek laiko liko iki naujo reward popup
		TimeSpan timeLeft = DateTime.Parse ( PlayerPrefs.GetString ("laikas") ) - DateTime.UtcNow;
		
		// Only the Hours and Minutes parts are shown, each padded to two digits. For example, 1
		// hour 5 minutes becomes 01:05, and whole days are not shown.
		string hours = string.Empty;
		string minutes = string.Empty;
		if ( timeLeft.Minutes < 10 )
		{
			minutes = "0" + timeLeft.Minutes.ToString();
		}
		else
		{
			minutes = timeLeft.Minutes.ToString();
		}
		
		if ( timeLeft.Hours < 10 )
		{
			hours = "0" + timeLeft.Hours.ToString();
		}
		else
		{
			hours = timeLeft.Hours.ToString();
		}
		
		if ( timeLeft.Minutes <= 0 && timeLeft.Hours <= 0 )
		{
			nextGift.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = hours + ":" + minutes;
		}
		else
		{
			nextGift.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = hours + ":" + minutes;
		}
		
	}
	
	public void refreshEnd()
	{
		// The run's gold is added to saved cash and then set to zero, so a second refresh does not
		// add it twice.
		PlayerPrefs.SetInt ("cash" , PlayerPrefs.GetInt("cash") + ScoreManager.gold);
		PlayerPrefs.Save ();
		ScoreManager.gold = 0;

		// The gift shows once the stored time is 60 seconds away or less, or has already passed.
		if ( DateTime.UtcNow.AddSeconds( 60 ).CompareTo ( DateTime.Parse ( PlayerPrefs.GetString ("laikas") ) ) >= 0 )
		{
			nextGift.SetActive(false);
			rate.SetActive(false);
			gift.SetActive(true);
			// Share moves to x -22 when the gift or rate panel is shown, and to 57 when the
			// countdown is shown.
			share.GetComponent<RectTransform>().anchoredPosition = new Vector2(-22,0);
		}
		else
		{
			gift.SetActive(false);
			if ( PlayerPrefs.GetInt ("rate") >= 1 )
			{
				rate.SetActive(false);
				calcTime();
				nextGift.SetActive(true);
				share.GetComponent<RectTransform>().anchoredPosition = new Vector2(57,0);
			}
			else
			{
				// While the game is unrated, rt flips between 0 and 1 on each refresh, so the rate
				// prompt shows on every other end screen.
				if ( (PlayerPrefs.GetInt("rt") <= 0) )
				{
					rate.SetActive(true);
					nextGift.SetActive(false);
					PlayerPrefs.SetInt("rt" , 1);
					share.GetComponent<RectTransform>().anchoredPosition = new Vector2(-22,0);
				}
				else
				{
					share.GetComponent<RectTransform>().anchoredPosition = new Vector2(57,0);
					calcTime();
					rate.SetActive(false);
					nextGift.SetActive(true);
					PlayerPrefs.SetInt("rt" , 0);

				}
				
				PlayerPrefs.Save ();
			}
		}

		// Continue is offered for a score of 50 or more when the player has at least 50 cash or a
		// rewarded video is ready, unless retry is set.
		if ( ScoreManager.score >= 50 && ( ( PlayerPrefs.GetInt ("cash") >= 50 ) || ( Advertisement.isReady ("rewardedVideoZone") ) ) && retry == false )
		{
			retr.SetActive ( false );
			cont.SetActive ( true );
		}
		else
		{
			retry = false;
			cont.SetActive( false );
			retr.SetActive( true );
		}
		
		
	}
	
	
	public void returnAnim()
	{
		refreshEnd();
		
		GetComponent<Animator>().speed = 1;
		// Playing from normalized time 0 restarts the animation at its first frame, even if it is
		// already playing.
		GetComponent<Animator>().Play("endwindow_animation",-1,0f);
	}
	
}
