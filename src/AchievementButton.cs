/*
 * On touch, opens the achievements group that matches type through the assigned
 * AchievementsController: penalty, challenge or, for any other value, the other group, each with
 * its own icon. It answers the OnTouchDown message that STouchSCamController sends.
 */
using UnityEngine;


public class AchievementButton : MonoBehaviour
{
	public AchievementsController control;

	public TypeOfAchievement type;

	private void OnTouchDown()
	{
		if (this.type == TypeOfAchievement.Penalty)
		{
			this.control.ShowAchievementsGroup(AchievementsController.penalty, this.control.penaltyIcon);
		}
		else if (this.type == TypeOfAchievement.Challenge)
		{
			this.control.ShowAchievementsGroup(AchievementsController.challenge, this.control.challengeIcon);
		}
		else
		{
			this.control.ShowAchievementsGroup(AchievementsController.other, this.control.otherIcon);
		}
	}
}
