/*
 * Fills one quest row of a ranking list. SetInfo uses npcType to pick the NPC animation and a
 * quest banner for the current language, and fills in the goal score, the reward coins and the
 * lobby's reset text. When the row is re-enabled, UpdateAni replays the current animations and
 * reassigns the time label.
 */
using UnityEngine;

public class RankingListItem_Quest : UIListItemContainer
{
    public SpriteText	_rewardCoin;
	public SpriteText	_goalScore;	
    public GlobalText _leftTime;
    public PackedSprite _npc;

    public PackedSprite _quest_en;
    public PackedSprite _quest_jp;

    public PackedSprite _coinBlock;
	
    public override void Start()
    {
        base.Start();
    }

    
    public override void OnDestroy()
    {
        base.OnDestroy();

        _rewardCoin = null;
        _goalScore = null;
        _leftTime = null;
        _npc = null;

        _quest_en = null;
        _quest_jp = null;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // An Invoke with zero delay runs UpdateAni on a later update instead of inside OnEnable.
        Invoke("UpdateAni", 0.0f);
    }

    void UpdateAni()
    {
        if (_npc)
        {
            _npc.PlayAnim(_npc.CurAnimIndex);
        }

        if (_coinBlock)
        {
            _coinBlock.PlayAnim(0);
        }

        PackedSprite bottomBlock = LPUIManager.language == SystemLanguage.Japanese ? _quest_jp : _quest_en;
        if (bottomBlock)
        {
            bottomBlock.PlayAnim(bottomBlock.CurAnimIndex);
        }

        // Gives the label its own text again, so the value goes back through the Text setter.
        _leftTime.Text = _leftTime.Text;
    }

    public void SetInfo(XXP_LINEDASH_V6_NPCOvertakingInfoToC info)
    {
        Logger.Log("NPC Info type = " + info.npcType + " goalScore = " + info.goalScore + " rewardCoin = " + info.rewardCoin);

        // npcType is the animation index for both the NPC sprite and the banner, so their
        // animation lists must be in the same order.
        _npc.CurAnimIndex = (int)info.npcType;
        _npc.PlayAnim(_npc.CurAnimIndex);

        bool isJapan = LPUIManager.language == SystemLanguage.Japanese;
        _quest_jp.gameObject.SetActive(isJapan);
        _quest_en.gameObject.SetActive(!isJapan);

        PackedSprite bottomBlock = isJapan ? _quest_jp : _quest_en;
        bottomBlock.CurAnimIndex = (int)info.npcType;
        bottomBlock.PlayAnim(bottomBlock.CurAnimIndex);

        // "N0" groups thousands with no decimals in the current culture; for example, 1234567
        // shows as 1,234,567 in English.
        _goalScore.Text = info.goalScore.ToString("N0");
        _rewardCoin.Text = "*" + info.rewardCoin.ToString();

        Logger.Log("LobbyControl.instance._resetGuide.Text = " + LobbyControl.instance._resetGuide.Text);
        // The text is copied once and does not follow later changes to the lobby label.
        _leftTime.Text = LobbyControl.instance._resetGuide.Text;
    }
}
