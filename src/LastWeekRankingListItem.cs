using UnityEngine;

/// <summary>
/// One row of last week's friend ranking: medal or rank, nickname, score and photo. LobbyControl
/// starts the photo download after SetInfo, unless the row hides its photo.
/// </summary>
public class LastWeekRankingListItem : UIListItemContainer
{
	public Sprite _profile;
	public SpriteText _nickname;
	public SpriteText _score;
	public PackedSprite _medal;
	public SpriteText _rank;

	public long _userNo;

	public void SetInfo(XXP_LINEDASH_FriendRankingInfo info)
	{
		_userNo = info.userNo;
		_nickname.Text = info.nick;
		_score.Text = info.rankingScore.ToString("N0");

		// Ranks 1-3 show a medal (anim rank-1), any other rank its number.
		bool medal = info.rank > 0 && info.rank <= 3;
		_medal.gameObject.SetActive(medal);
		_rank.gameObject.SetActive(!medal);
		if (medal)
			_medal.PlayAnim(info.rank - 1);
		else
			_rank.Text = info.rank.ToString();
	}
}
